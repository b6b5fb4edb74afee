/*
 * Builds and runs the in-game pause menu, plus the options and achievements panels that open from
 * it, as part of Main_Script. klikMenuAtGame freezes time, records a camera offset in
 * saveCamX/saveCamY and spawns every menu object under latarBata, so one Destroy clears the whole
 * menu. Continue, skip, level select and main menu each first set timeScale back to 1, play the
 * button's press animation and do their real work in its anim-complete callback. The options and
 * achievements buttons only record the pressed button and the real time in shared fields. Several
 * steps wait for the end of the frame in short coroutines.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class Main_Script : MonoBehaviour {
	
	/// <summary>
	/// Waits until the end of the current frame, then, only in the game scene, clears isStopped and
	/// calls gamePlayReady.
	/// </summary>
	IEnumerator delayReady()
	{
		yield return new WaitForEndOfFrame();
		if(Application.loadedLevelName == "PushTheBox - Game")
		{
			if(isStopped)
			{
				isStopped = false;
			}
			gamePlayReady();
		}
	}
	/// <summary>
	/// In mode 2 it centres the camera on swine at z 0 and re-arms Camera_script before calling
	/// checkToMove. The blur2 fade to alpha 0 over 1.3 seconds runs whatever the scene is, and
	/// overBlur is called when it ends.
	/// </summary>
	IEnumerator delayCheckCam()
	{
		yield return new WaitForEndOfFrame();
		if(Application.loadedLevelName == "PushTheBox - Game")
		{
			if(gameMode == 2)
			{
				cam.transform.position = new Vector3(swine.transform.position.x, swine.transform.position.y, 0);
				cam.GetComponent<Camera_script>().permission = true;
				cam.GetComponent<Camera_script>().once = true;
				cam.GetComponent<Camera_script>().checkToMove();
			}
			// The call with no argument is used as a query, and the call with false is made only
			// when it returns true.
			if(CustomCursor.HideCursor())
			{
				CustomCursor.HideCursor(false);
			}
		}
		
		FadeSprite.Do (blur2, EZAnimation.ANIM_MODE.To, 
				new Color(1, 1, 1, 0), new EZAnimation.Interpolator (EZAnimation.linear), 1.3f, 0,
				null, overBlur);
		
	}
	
	/// <summary>
	/// Opens the pause menu. Nothing happens while next is true.
	/// </summary>
	void klikMenuAtGame(IUIObject obj)
	{
		if(!next)
		{
			onPlay=false;
			
			if(SaveValue.Instance.SOUND)
				GlobalInstance.Instance.KLIKBUTTON.Play();
			
			SC.PauseGame();
			// From here time is frozen, so the pause menu's own button handlers set timeScale back
			// to 1 before they animate.
			Time.timeScale = 0.0f;
			
			// Moves the UI camera far off to the side while the menu is shown; delayContinue and
			// delaySkipLevel move it back to the origin.
			UIcam.transform.position = new Vector3(-3000,0,0);
			// Every menu object below is placed relative to this offset. Mode 1 uses the origin;
			// mode 2 uses the current camera position, so the menu appears where the player is
			// looking.
			if(gameMode == 1){
				saveCamX = 0;
				saveCamY = 0;
			}
			else if(gameMode == 2){
				saveCamX = cam.transform.position.x;
				saveCamY = cam.transform.position.y;
			}
			blur1.transform.position = new Vector3(0, 0, 500);

			// A duration of 0 makes blur2 fully opaque at once.
			FadeSprite.Do (blur2, EZAnimation.ANIM_MODE.To, 
				new Color(1, 1, 1, 1), new EZAnimation.Interpolator (EZAnimation.linear), 0, 0,
				null, null);
			
			// Chooses the background sprite from gameMode and jenisLatar, for example mode 2 with
			// jenisLatar 2 loads "select-level/Set5".
			if(gameMode == 1){
				if(jenisLatar==1)
					tmpTeks = "Set1";
				else if(jenisLatar==2)
					tmpTeks = "Set2";
				else if(jenisLatar==3)
					tmpTeks = "Set3";
			}
			else if(gameMode == 2){
				if(jenisLatar==1)
					tmpTeks = "Set4";
				else if(jenisLatar==2)
					tmpTeks = "Set5";
			}
			
			//load latar menu
			latarBata = Instantiate(Resources.Load("select-level/"+tmpTeks, typeof(exSprite)), new Vector3(saveCamX, saveCamY, 490), Quaternion.identity) as exSprite;
			// Each text and button below is parented to latarBata, so destroying latarBata removes
			// the whole menu in one call.
			bestScoreText = Instantiate(Resources.Load("other/text40", typeof(SpriteText)), new Vector3(-195+saveCamX, 250+saveCamY, 450), Quaternion.identity) as SpriteText;
			bestScoreText.Text = "Best Score :";
			bestScoreText.SetCharacterSize(40);
			bestScoreText.transform.parent = latarBata.transform;
			
			scoreTeks = Instantiate(Resources.Load("other/text70", typeof(SpriteText)), new Vector3(55+saveCamX, 250+saveCamY, 450), Quaternion.identity) as SpriteText;
			scoreTeks.SetCharacterSize(60);
			// level is 1-based, so level 1 reads Score[0].
			scoreTeks.Text = SaveValue.Instance.Score[level - 1].ToString();
			scoreTeks.transform.parent = latarBata.transform;
			
			// In mode 2 the side sprites are brought in to the menu's depth at normal scale;
			// delayContinue returns them to ±887, depth 750 and scale 1.5.
			if(gameMode == 2){
				addLeft.transform.position = new Vector3(-632+saveCamX, saveCamY, 450);
				addRight.transform.position = new Vector3(632+saveCamX, saveCamY, 450);
				addLeft.transform.localScale = new Vector3(1,1,1);
				addRight.transform.localScale = new Vector3(1,1,1);
			}
			
			// Buttons are stacked 100 units apart, from y +150 (continue) down to y -250 (main
			// menu), around the saved offset.
			continueBut = Instantiate(Resources.Load("other/continueBut", typeof(UIButtonMaxi)), new Vector3(0+saveCamX, 150+saveCamY, 450), Quaternion.identity) as UIButtonMaxi;
			continueBut.SetValueChangedDelegate(continueGame);
			continueBut.transform.parent = latarBata.transform;
			
			skipLevelBut = Instantiate(Resources.Load("other/skipLevelBut", typeof(UIButtonMaxi)), new Vector3(0+saveCamX, 50+saveCamY, 450), Quaternion.identity) as UIButtonMaxi;
			skipLevelBut.transform.parent = latarBata.transform;
			
			selectLevelBut = Instantiate(Resources.Load("other/selectLevelBut", typeof(UIButtonMaxi)), new Vector3(0+saveCamX, -50+saveCamY, 450), Quaternion.identity) as UIButtonMaxi;
			selectLevelBut.SetValueChangedDelegate(selectLevel);
			selectLevelBut.transform.parent = latarBata.transform;
			
			optionBut = Instantiate(Resources.Load("other/optionBut", typeof(UIButtonMaxi)), new Vector3(0+saveCamX, -150+saveCamY, 450), Quaternion.identity) as UIButtonMaxi;
			optionBut.SetValueChangedDelegate(option);
			optionBut.transform.parent = latarBata.transform;
			
			buttonMenu = Instantiate(Resources.Load("other/mainMenuBut", typeof(UIButtonMaxi)), new Vector3(0+saveCamX, -250+saveCamY, 450), Quaternion.identity) as UIButtonMaxi;
			buttonMenu.SetValueChangedDelegate(ToMainMenu);
			buttonMenu.transform.parent = latarBata.transform;
			
			// In demo mode skipping is allowed only while the next level is at most 15: from level
			// 14 it is enabled, from level 15 the button shows frame 2 with no handler. Outside
			// demo, level 100 gets the same treatment.
			if(SaveValue.Instance.IN_DEMO){
				if(level+1 <= 15)
					skipLevelBut.SetValueChangedDelegate(skipNowLevel);
				else
					skipLevelBut.gotoAndStop(2);
			}
			else if(level == 100)
				skipLevelBut.gotoAndStop(2);
			else
				skipLevelBut.SetValueChangedDelegate(skipNowLevel);
			
			// Runs after the branch above, so with TimeBombActive from level 37 on it overrides an
			// enabled skip button by showing frame 2 and removing the handler.
			if(GlobalInstance.Instance.TimeBombActive && level >= 37)
			{	
				skipLevelBut.gotoAndStop(2);
				skipLevelBut.RemoveValueChangedDelegate(skipNowLevel);
			}
			
			// hold play Enemy alert
			if(Enemy_Alert != null && SaveValue.Instance.MUSIC && Enemy_Alert.isPlaying && Enemy_Alert.volume > 0.0f )
			{
				// Records that the alert was playing so delayContinue can restart it. The music
				// volume goes back to MusicVolume / 1.67, for example 1.0 gives about 0.6.
				holdEnemyAlert = true;
				Enemy_Alert.Pause();
				BGM_Game.volume = SaveValue.Instance.MusicVolume / 1.67f;
			}
		}
	}
	/// <summary>
	/// Clears the value-changed delegate before the press animation so a second click cannot start
	/// it again; delayContinue runs when the animation finishes.
	/// </summary>
	void continueGame(IUIObject obj)
	{
		if(SaveValue.Instance.SOUND)
			GlobalInstance.Instance.KLIKBUTTON.Play();
		
		Time.timeScale = 1.0f;
		continueBut.SetValueChangedDelegate(null);
		continueBut.SetAnimCompleteDelegate(delayContinue);
		continueBut.playAnimCode (0);
	}
	/// <summary>
	/// Reverses what klikMenuAtGame did: it destroys latarBata and its children, parks blur1 at x
	/// 2500, puts the side sprites and the UI camera back and sets onPlay again.
	/// </summary>
	void delayContinue(SpriteBase spr)
	{
		onPlay=true;
		continueBut.SetAnimCompleteDelegate(null);
		Destroy(latarBata.gameObject);
		if(gameMode == 2){
			addLeft.transform.position = new Vector3(-887, 0, 750);
			addRight.transform.position = new Vector3(887, 0, 750);
			addLeft.transform.localScale = new Vector3(1.5f,1.5f,1);
			addRight.transform.localScale = new Vector3(1.5f,1.5f,1);
		}
		blur1.transform.position = new Vector3(2500,0,500);
		FadeSprite.Do (blur1, EZAnimation.ANIM_MODE.FromTo, 
				new Color(1, 1, 1, 1), new EZAnimation.Interpolator (EZAnimation.linear), 0, 0,
				null, null);
		
		UIcam.transform.position = new Vector3(0, 0, 0);
		SC.ContinueGame();
		// Restarts the alert paused by klikMenuAtGame, with BGM muted at 0, but only if music is
		// still enabled. Otherwise the flag is just cleared.
		if(holdEnemyAlert)
		{
			holdEnemyAlert = false;
			if(SaveValue.Instance.MUSIC)
			{
				BGM_Game.volume = 0;
				Enemy_Alert.Play();
			}
		}
	}
	void skipNowLevel(IUIObject obj)
	{
		if(SaveValue.Instance.SOUND)
			GlobalInstance.Instance.KLIKBUTTON.Play();
		
		Time.timeScale = 1.0f;
		skipLevelBut.SetValueChangedDelegate(null);
		skipLevelBut.SetAnimCompleteDelegate(delaySkipLevel);
		skipLevelBut.playAnimCode (0);
	}
	/// <summary>
	/// Leaves the current level for the next one. It moves swine, the door and the levers to x
	/// -2000 while keeping each one's z, stops the camera's pending checkToMove invokes, then
	/// increments level before reset.
	/// </summary>
	void delaySkipLevel(SpriteBase spr)
	{
		skipLevelBut.SetAnimCompleteDelegate(null);
		Destroy(latarBata.gameObject);
		
		if(animSwine != null)
			animSwine.End();
		
		swine.transform.position = new Vector3(-2000, 0, swine.transform.position.z);
		door.transform.position = new Vector3(-2000, 0, door.transform.position.z);
		doorLever.transform.position = new Vector3(-2000, 0, doorLever.transform.position.z);
		laserLever.transform.position = new Vector3(-2000, 0, laserLever.transform.position.z);
		
		blur1.transform.position = new Vector3(2500,0,500);
		FadeSprite.Do (blur1, EZAnimation.ANIM_MODE.FromTo, 
				new Color(1, 1, 1, 1), new EZAnimation.Interpolator (EZAnimation.linear), 0, 0,
				null, null);
		
		UIcam.transform.position = new Vector3(0, 0, 0);
		cam.GetComponent<Camera_script>().CancelInvoke("checkToMove");
		SC.StopGame();
		level++;
		
		/////Reset global variable
		CustomCursor.HideCursor(true);
		reset();
		
		Resources.UnloadUnusedAssets();
		// Unity reports a destroyed component as equal to null, so the coroutine is started only
		// while this script still exists.
		if(this!=null)
			StartCoroutine(delayCleanMemory());
		blhKlik=false;		
	}
	/// <summary>
	/// One frame after the reset, it leaves for level select once level passes 15 in demo mode or
	/// 100 otherwise, and otherwise calls loadGame for the new level.
	/// </summary>
	IEnumerator delayCleanMemory()
	{
		yield return new WaitForEndOfFrame();
		
		if((SaveValue.Instance.IN_DEMO && level > 15) || level > 100)
		{
			GlobalInstance.Instance.SCENEBEFORE = Application.loadedLevelName;
			GlobalInstance.Instance.ChangeScene ("InLevelSelect");
		}
		else
			loadGame();
	}
	
	
	void selectLevel(IUIObject obj)
	{
		if(SaveValue.Instance.SOUND)
			GlobalInstance.Instance.KLIKBUTTON.Play();
		
		Time.timeScale = 1.0f;
		selectLevelBut.SetValueChangedDelegate(null);
		selectLevelBut.SetAnimCompleteDelegate(delaySelectLevelGame);
		selectLevelBut.playAnimCode (0);
	}
	
	/// <summary>
	/// Stores the current scene and gameMode in GlobalInstance before changing scenes.
	/// </summary>
	void delaySelectLevelGame(SpriteBase spr)
	{
		CustomCursor.HideCursor(true);
		GlobalInstance.Instance.SCENEBEFORE = Application.loadedLevelName;
		GlobalInstance.Instance.MODE = gameMode;
		GlobalInstance.Instance.ChangeScene("InLevelSelect");
	}
	
	/// <summary>
	/// Does not act at once: it stores the button in clickedButton, the real time in
	/// befAnimatingTime and sets isAnimasi. realtimeSinceStartup keeps advancing while timeScale is
	/// still 0 from the pause.
	/// </summary>
	void option(IUIObject obj)
	{
		if(SaveValue.Instance.SOUND)
			GlobalInstance.Instance.KLIKBUTTON.Play();
		clickedButton = optionBut;
		befAnimatingTime = Time.realtimeSinceStartup;
		isAnimasi = true;
	}
	
	void ToMainMenu(IUIObject obj)
	{
		if(SaveValue.Instance.SOUND)
			GlobalInstance.Instance.KLIKBUTTON.Play();
		
		Time.timeScale = 1.0f;
		buttonMenu.SetValueChangedDelegate(null);
		buttonMenu.SetAnimCompleteDelegate(delayToMainMenu);
		buttonMenu.playAnimCode (0);
	}
	/// <summary>
	/// Shows the cursor again, records this scene as SCENEBEFORE and loads the main screen.
	/// </summary>
	void delayToMainMenu(SpriteBase spr)
	{
		CustomCursor.HideCursor(true);
		GlobalInstance.Instance.SCENEBEFORE = Application.loadedLevelName;
		GlobalInstance.Instance.ChangeScene ("Main - Screen");
	}
	
	//Option Parameter
	void getReadyOpt()
	{
		// All option objects go under this one parent and are offset by saveCamX/saveCamY from the
		// pause, so they line up with the pause menu.
		objOpt = new GameObject("Option Parent");
		
		optionBG = Instantiate(Resources.Load("option/Option-BG", typeof(exSprite)), new Vector3(0+saveCamX, 0+saveCamY, 410), Quaternion.identity) as exSprite;	
		optionBG.transform.parent = objOpt.transform;	
		
		backOpt = Instantiate(Resources.Load("option/back", typeof(UIButtonMaxi)), new Vector3(-400+saveCamX, 300+saveCamY, 400), Quaternion.identity) as UIButtonMaxi;
		backOpt.SetValueChangedDelegate(klikBackOption);	
		backOpt.transform.parent = objOpt.transform;
		
		// ach, music and sound are spawned at z 1000 and pulled forward to z 400 one frame later
		// by delayDisplayOpt.
		ach = Instantiate(Resources.Load("option/achievement", typeof(UIButtonMaxi)), new Vector3(0+saveCamX, -60+saveCamY, 1000), Quaternion.identity) as UIButtonMaxi;
		ach.SetValueChangedDelegate(klikAch);	
		ach.transform.parent = objOpt.transform;
		
		if(SaveValue.Instance.GotNewAch){
			// The new-achievement badge exists only while GotNewAch is set; getReadyAch clears the
			// flag and destroys the badge.
			warning = Instantiate(Resources.Load("option/gotNew", typeof(UIButton)), new Vector3(170+saveCamX, -25+saveCamY, 380), Quaternion.identity) as UIButton;
			warning.transform.parent = objOpt.transform;
		}
		
		music = Instantiate(Resources.Load("option/music", typeof(UIButtonMaxi)), new Vector3(-150+saveCamX, 170+saveCamY, 1000), Quaternion.identity) as UIButtonMaxi;
		music.SetValueChangedDelegate(setMusic);
		music.transform.parent = objOpt.transform;
		
		musicBar = Instantiate(Resources.Load("option/slideBar", typeof(UISlider)), new Vector3(60+saveCamX, 170+saveCamY, 400), Quaternion.identity) as UISlider;
		// The slider calls its method by name on this object, so renaming checkMusicBar or
		// checkSoundBar gets no compiler warning.
		musicBar.scriptWithMethodToInvoke = this.gameObject.GetComponent<MonoBehaviour>();
		musicBar.methodToInvoke = "checkMusicBar";
		// Value and defaultValue both start from the saved volume.
		musicBar.Value = SaveValue.Instance.MusicVolume;
		musicBar.defaultValue = SaveValue.Instance.MusicVolume;
		musicBar.transform.parent = objOpt.transform;
		
		if(!SaveValue.Instance.MUSIC){
			// Frame 0 means on and frame 2 means off; setMusic and setSound read and switch these
			// same frames.
			music.gotoAndStop (2);
		}
		
		sound = Instantiate(Resources.Load("option/sound", typeof(UIButtonMaxi)), new Vector3(-150+saveCamX, 85+saveCamY, 1000), Quaternion.identity) as UIButtonMaxi;
		sound.SetValueChangedDelegate(setSound);
		sound.transform.parent = objOpt.transform;
		
		sfxBar = Instantiate(Resources.Load("option/slideBar", typeof(UISlider)), new Vector3(60+saveCamX, 85+saveCamY, 400), Quaternion.identity) as UISlider;
		sfxBar.scriptWithMethodToInvoke = this.gameObject.GetComponent<MonoBehaviour>();
		sfxBar.methodToInvoke = "checkSoundBar";
		sfxBar.Value = SaveValue.Instance.SoundVolume;
		sfxBar.defaultValue = SaveValue.Instance.SoundVolume;
		sfxBar.transform.parent = objOpt.transform;
		
		if(!SaveValue.Instance.SOUND){
			sound.gotoAndStop (2);
		}
		
		boxFullScreen = Instantiate(Resources.Load("option/boxFullScreen", typeof(UIStateToggleBtn)), new Vector3(0+saveCamX, -170+saveCamY, 400), Quaternion.identity) as UIStateToggleBtn;
		boxFullScreen.transform.parent = objOpt.transform;
		// idxState is set to 1 and the toggle shown as "On" only when the window is already full
		// screen; otherwise both keep their current values.
		if(Screen.fullScreen)
		{
			idxState = 1;
			boxFullScreen.SetToggleState("On");
		}
		boxFullScreen.scriptWithMethodToInvoke = this.gameObject.GetComponent<MonoBehaviour>();
		// As with the sliders, SetScreenMode is found by name when the toggle changes.
		boxFullScreen.methodToInvoke = "SetScreenMode";
		
		if( this != null )
			StartCoroutine(delayDisplayOpt());
	}
	
	IEnumerator delayDisplayOpt()
	{
		yield return new WaitForEndOfFrame();
		ach.transform.position = new Vector3(ach.transform.position.x, ach.transform.position.y, 400);
		music.transform.position = new Vector3(music.transform.position.x, music.transform.position.y, 400);
		sound.transform.position = new Vector3(sound.transform.position.x, sound.transform.position.y, 400);
	}
	
	/// <summary>
	/// Like option, this only records backOpt and the real time for whatever watches isAnimasi.
	/// </summary>
	void klikBackOption(IUIObject obj)
	{
		if(SaveValue.Instance.SOUND)
			GlobalInstance.Instance.KLIKBUTTON.Play();
		
		clickedButton = backOpt;
		befAnimatingTime = Time.realtimeSinceStartup;
		isAnimasi = true;
	}
	
	void klikAch(IUIObject obj)
	{
		if(SaveValue.Instance.SOUND)
			GlobalInstance.Instance.KLIKBUTTON.Play();
		
		clickedButton = ach;
		befAnimatingTime = Time.realtimeSinceStartup;
		isAnimasi = true;
	}
	
	//Achievement
	void getReadyAch()
	{
		// judul holds titles and keterangan holds descriptions; both are filled for indices 0 to
		// 24 and matched to ACHIEVEMENT by the same index.
		judul[0] = "Meet Oin - Oink";
		judul[1] = "Save the hostages";
		judul[2] = "Trap the guard";
		judul[3] = "The expert";
		judul[4] = "Invisible Oin - Oink";
		judul[5] = "Best scorer";
		judul[6] = "30 minutes";
		judul[7] = "Clear all level";
		judul[8] = "One drag";
		judul[9] = "Barn";
		judul[10]= "warehouse";
		judul[11]= "Abandoned Warehouse";
		judul[12]= "Basement";
		judul[13]= "The Dungeon";
		judul[14]= "Caught in act";
		judul[15]= "Spike trap";
		judul[16]= "Bacon";
		judul[17]= "Left behind";
		judul[18]= "Teleport";
		judul[19]= "Hide and seek";
		judul[20]= "The camera";
		judul[21]= "Turn off the laser";
		judul[22]= "Treadmill";
		judul[23]= "Bomb box";
		judul[24]= "Push the box";
		
		keterangan[0] = "Play first level";
		keterangan[1] = "Save all hostages in 5 levels";
		keterangan[2] = "Block 5 guards with box";
		keterangan[3] = "Save all the hostages at all level";
		keterangan[4] = "Pass 5 levels without noticed by the guard";
		keterangan[5] = "Make a Highscore in 5 levels";
		keterangan[6] = "Play the game for 30 minutes";
		keterangan[7] = "Play all level";
		keterangan[8] = "Complete the game with one drag";
		keterangan[9] = "Clear level 1 - 12";
		keterangan[10]= "Clear level 13 - 36";
		keterangan[11]= "Clear level 37 - 60";
		keterangan[12]= "Clear level 61 - 80";
		keterangan[13]= "Clear level 81 - 100";
		keterangan[14]= "Caught by guard 5 times";
		keterangan[15]= "Stuck by spike trap 10 times";
		keterangan[16]= "Burnt by fire 5 times";
		keterangan[17]= "Do not save any prisoners";
		keterangan[18]= "First using teleport";
		keterangan[19]= "Hide in cardbox 20 times";
		keterangan[20]= "Do not caught by the camera in 5 levels";
		keterangan[21]= "Turn off the laser 10 times";
		keterangan[22]= "Walking against the direction on escalator 20 times";
		keterangan[23]= "Blow up 5 bomb box";
		keterangan[24]= "Push 200 wood box";
		
		// Opening this panel counts as seeing the new achievements, so the flag is cleared and the
		// badge, if one was spawned, is destroyed.
		if(SaveValue.Instance.GotNewAch){
			SaveValue.Instance.GotNewAch = false;
			if(warning != null){
				Destroy (warning.gameObject);
			}
		}
		
		
		ObjAch = new GameObject("Achievement Parent");
		
		scrollList = Instantiate(Resources.Load("Achievement/UIScrollList", typeof(UIScrollList)), new Vector3(0+saveCamX, 0+saveCamY, 1000), Quaternion.identity) as UIScrollList;
		scrollList.transform.parent = ObjAch.transform;
		
		AchBG = Instantiate(Resources.Load("Achievement/Ach-BG", typeof(exSprite)), new Vector3(0+saveCamX, 0+saveCamY, 350), Quaternion.identity) as exSprite;
		AchBG.transform.parent = ObjAch.transform;
		
		// listItem[0] is a header row, so the achievement rows use listItem[1] to listItem[25].
		// Every UIButton in it except the first gets alpha 0.55.
		listItem[0] = Instantiate(Resources.Load("Achievement/listItem1", typeof(UIListItem)), new Vector3(0+saveCamX, 0+saveCamY, 1000), Quaternion.identity) as UIListItem;
		listItem[0].name = "Achievement0";
		UIButton[] button = listItem[0].GetComponentsInChildren<UIButton>();
		for(int j = 1; j < button.Length; j++){
			button[j].Color = new Color(button[j].Color.r, button[j].Color.g, button[j].Color.b, 0.55f);
		}
		scrollList.AddItem(listItem[0]);
		
		backAch = Instantiate(Resources.Load("Achievement/back", typeof(UIButtonMaxi)), new Vector3(-400+saveCamX, 300+saveCamY, 280), Quaternion.identity) as UIButtonMaxi;
		backAch.SetValueChangedDelegate(klikBackAch);
		backAch.transform.parent = ObjAch.transform;
		
		// For each achievement i, row i+1 shows star frame i+1 when ACHIEVEMENT[i] is true, and
		// its third UIButton gets alpha 0.7 for even i and 0.55 for odd i, giving striped rows.
		for(int i = 0; i < 25; i++){
			listItem[i+1] = Instantiate(Resources.Load("Achievement/listItem2", typeof(UIListItem)), new Vector3(0, 0, 1000), Quaternion.identity) as UIListItem;	
			listItem[i+1].name = "Achievement"+(i+1);
			UIButtonMaxi[] star = listItem[i+1].GetComponentsInChildren<UIButtonMaxi>();
			if(SaveValue.Instance.ACHIEVEMENT[i]){	
				star[0].gotoAndStop(i+1);
			}
			
			UIButton[] ui = listItem[i+1].GetComponentsInChildren<UIButton>();
			if(i % 2 == 0){
				ui[2].Color = new Color(ui[2].color.r, ui[2].color.g, ui[2].color.b, 0.7f);
			}else{
				ui[2].Color = new Color(ui[2].color.r, ui[2].color.g, ui[2].color.b, 0.55f);
			}
			
			// In the row prefab the first SpriteText takes the description at size 25 and the
			// second takes the title.
			SpriteText[] txt = listItem[i+1].GetComponentsInChildren<SpriteText>();
			txt[0].SetCharacterSize(25);
			txt[0].Text = keterangan[i];
			txt[1].Text = judul[i];
			scrollList.AddItem(listItem[i+1]);
		}
		
		if( this != null )
			StartCoroutine(delayDisplayAch());
	}
	
	/// <summary>
	/// The list is created at z 1000 and moved forward to z 280 only after a frame has ended, like
	/// the option buttons.
	/// </summary>
	IEnumerator delayDisplayAch()
	{
		yield return new WaitForEndOfFrame();
		scrollList.transform.position = new Vector3(scrollList.transform.position.x, scrollList.transform.position.y, 280);
	}
	
	void klikBackAch(IUIObject obj)
	{
		if(SaveValue.Instance.SOUND)
			GlobalInstance.Instance.KLIKBUTTON.Play();
		
		clickedButton = backAch;
		befAnimatingTime = Time.realtimeSinceStartup;
		isAnimasi = true;
	}
	
	/// <summary>
	/// The handler removes itself until waitAnimMusic runs, so clicks during the button animation
	/// are ignored. The BGM source is looked up by its object name "BGM-Game(Clone)" each time.
	/// </summary>
	void setMusic(IUIObject obj)
	{
		music.RemoveValueChangedDelegate(setMusic);
		music.SetAnimCompleteDelegate(waitAnimMusic);
		
		// Frame 0 means on, so a press turns it off and mutes BGM. Frame 2 means off, so a press
		// turns it on at MusicVolume / 1.67. The new setting is saved right away.
		if(music.GetCurrentFrame()==0){
			music.gotoAndStop(2);
			GameObject.Find("BGM-Game(Clone)").GetComponent<AudioSource>().volume = 0;
			SaveValue.Instance.MUSIC = false;	
		}
		else if(music.GetCurrentFrame()==2){
			music.gotoAndStop(0);
			GameObject.Find("BGM-Game(Clone)").GetComponent<AudioSource>().volume = SaveValue.Instance.MusicVolume / 1.67f;
			SaveValue.Instance.MUSIC = true;
		}
		SaveValue.Instance.saveGlobalVariable();
	}
	/// <summary>
	/// Does the same frame-based on/off switch for sound effects. No audio source is changed here;
	/// only the SOUND flag is switched and saved.
	/// </summary>
	void setSound(IUIObject obj)
	{
		sound.RemoveValueChangedDelegate(setSound);
		sound.SetAnimCompleteDelegate(waitAnimSound);
		if(sound.GetCurrentFrame() == 0){
			sound.gotoAndStop(2);
			SaveValue.Instance.SOUND = false;
		}
		else if(sound.GetCurrentFrame() == 2){
			sound.gotoAndStop(0);
			SaveValue.Instance.SOUND = true;
		}
		SaveValue.Instance.saveGlobalVariable();
	}
	
	/// <summary>
	/// Runs when the toggle animation ends and puts the click handler back; waitAnimSound does the
	/// same for the sound button.
	/// </summary>
	void waitAnimMusic(SpriteBase spr)
	{
		music.SetAnimCompleteDelegate(null);
		music.SetValueChangedDelegate(setMusic);
	}
	void waitAnimSound(SpriteBase spr)
	{
		sound.SetAnimCompleteDelegate(null);
		sound.SetValueChangedDelegate(setSound);
	}
}
