/*
 * Runs the end of a level, won or lost, in the main game and level-editor scenes. endGame (win)
 * and levelFailed (loss) freeze the wolves and camera. Both then start delayNextLevel, which in
 * the game scene saves progress and checks achievements on a win, resets the board, and builds a
 * result panel parented to latarBata. On a win, Cleared animates a title and then GameOver counts
 * the score up through counting, reveals stars and ends in setbuttonScreen; on a loss GameOver
 * shows lose text and buttons at once. Each button clears its own click delegate, plays its press
 * animation and acts in an animation-complete callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class Main_Script : MonoBehaviour {

	/// <summary>
	/// Animation-complete callback: moves star getIdxStar1 down one tile and to z=1000, then fades
	/// it to full opacity with zero duration, so the colour changes at once.
	/// </summary>
	private void endFadeStar1(EZAnimation anim){
		star[getIdxStar1].StopAnim();
		star[getIdxStar1].transform.position = new Vector3(star[getIdxStar1].transform.position.x,star[getIdxStar1].transform.position.y - ConstantScript.tileSize,1000);
		FadeSprite.Do(star[getIdxStar1],EZAnimation.ANIM_MODE.OnceForward,new Color(1,1,1,1),EZAnimation.linear,0,0,null,null);
	}

	/// <summary>
	/// Same steps as endFadeStar1, applied to star getIdxStar2.
	/// </summary>
	private void endFadeStar2(EZAnimation anim){
		star[getIdxStar2].StopAnim();
		star[getIdxStar2].transform.position = new Vector3(star[getIdxStar2].transform.position.x,star[getIdxStar2].transform.position.y - ConstantScript.tileSize,1000);
		FadeSprite.Do(star[getIdxStar2],EZAnimation.ANIM_MODE.OnceForward,new Color(1,1,1,1),EZAnimation.linear,0,0,null,null);
	}

	/// <summary>
	/// Animation-complete callback: hides item getIdxItem and sets it back to frame 0 so it is
	/// ready if shown again.
	/// </summary>
	private void endFade2(EZAnimation anim){
		item[getIdxItem].transform.position = new Vector3(item[getIdxItem].transform.position.x,item[getIdxItem].transform.position.y,item[getIdxItem].transform.position.z);
		item[getIdxItem].Hide(true);
		item[getIdxItem].gotoAndStop(0);
	}

	/// <summary>
	/// Loss path. Its SpriteBase parameter matches an animation-complete delegate, and swine's
	/// delegate is cleared below so this cannot run a second time. cekBerhasil is not changed here;
	/// in this file only endGame sets it true, and delayNextLevel reads it to choose between the
	/// win and loss screens.
	/// </summary>
	public void levelFailed(SpriteBase spr)
	{
		SC.stopDiam();
		SC.stopDorong();
		swine.SetAnimCompleteDelegate(null);
		
		lose = true;
		blhReset = false;
		// Every active wolf is frozen on frame 0 and its coroutines and patrol, return and
		// discovered flags are cleared, so no wolf acts during the result screen.
		for (int l = 0; l < wolfInGame.Count; l++)
		{
			wolfInGame[l].StopAnim();
			wolfInGame[l].gotoAndStop(0);
			wolfInGame[l].gameObject.GetComponent<wolf_script>().StopAllCoroutines();
			wolfInGame[l].gameObject.GetComponent<wolf_script>().blhPatroli = false;
			wolfInGame[l].gameObject.GetComponent<wolf_script>().balikPos = false;
			wolfInGame[l].gameObject.GetComponent<wolf_script>().discovered = false;
		}
		// In gameMode 2 in the game scene, the camera's pending checkToMove invoke is cancelled
		// and its flags are cleared so it stops following.
		if(gameMode == 2 && Application.loadedLevelName=="PushTheBox - Game"){
			cam.GetComponent<Camera_script>().permission = false;
			cam.GetComponent<Camera_script>().once = false;
			cam.GetComponent<Camera_script>().CancelInvoke("checkToMove");
		}

		// The editor scene stops play at once. The game scene goes through the delayed result
		// sequence, and next=true lets that sequence reset the board. The this!=null test uses
		// Unity's overloaded check for a destroyed object.
		if(Application.loadedLevelName=="PushTheBox - LevelEditor"){
			gameStopped();
		}else if(Application.loadedLevelName=="PushTheBox - Game"){
			next = true;
			if(this!=null){StartCoroutine(delayNextLevel());}
		}
	}

	/// <summary>
	/// Win path, used as an animation-complete callback. It also freezes swine and stops all
	/// coroutines on this component before delayNextLevel starts, so no older coroutine keeps
	/// running into the result screen.
	/// </summary>
	private void endGame(EZAnimation anim){
		if(gameMode == 2 && Application.loadedLevelName=="PushTheBox - Game"){
			cam.GetComponent<Camera_script>().permission = false;
			cam.GetComponent<Camera_script>().once = false;
			cam.GetComponent<Camera_script>().CancelInvoke("checkToMove");
		}
		next = true; swine.StopAnim(); swine.gotoAndStop(0);
		for (int l = 0; l < wolfInGame.Count; l++)
		{
			wolfInGame[l].StopAnim();
			wolfInGame[l].gotoAndStop(0);
			wolfInGame[l].gameObject.GetComponent<wolf_script>().StopAllCoroutines();
			wolfInGame[l].gameObject.GetComponent<wolf_script>().blhPatroli = false;
			wolfInGame[l].gameObject.GetComponent<wolf_script>().balikPos = false;
			wolfInGame[l].gameObject.GetComponent<wolf_script>().discovered = false;
		}
		StopAllCoroutines();

		SC.playSuccess();
		cekBerhasil = true;


		playGame.gotoAndStop(0);

		// The stop button's delegate is removed so it cannot be pressed during the result
		// sequence.
		stopGame.SetValueChangedDelegate(null);
		
		if(this!=null){StartCoroutine(delayNextLevel());}
	}

	/// <summary>
	/// Coroutine shared by the win and loss paths. It ends play, saves results only for a won
	/// game-scene level, hides the in-level UI, waits 0.5 s and then either stops the editor or
	/// rebuilds the scene and shows the result panel. level is still the level just played here, so
	/// Score[level-1] and Star[level-1] index that level from a 1-based number.
	/// </summary>
	public IEnumerator delayNextLevel(){
		onPlay = false;
		stopcek = true;
		blhReset = false;

		CancelInvoke("quietSwine");
		// Elapsed play time is endTime-startTime in real seconds. currentValue runs first, and the
		// lines after it compare the stored Score and Star with LastScore and LastStar. The score
		// and star are only saved when the new value is higher, and only a higher score sets
		// newHighScore.
		if(next && cekBerhasil && Application.loadedLevelName=="PushTheBox - Game"){endTime = Time.realtimeSinceStartup;
			SaveValue.Instance.currentValue(level,releasedSwine,endTime-startTime);if(SaveValue.Instance.Score[level-1] < SaveValue.Instance.LastScore){newHighScore = true;	SaveValue.Instance.setValueScore(level,releasedSwine,endTime-startTime);if(SaveValue.Instance.LastScore == 6000){SaveValue.Instance.checkRequired(SaveValue.Instance.IDAch[6]);}
			}if(SaveValue.Instance.Star[level-1] < SaveValue.Instance.LastStar){	SaveValue.Instance.setValueStar(level,releasedSwine);
			}if(releasedSwine == 3){for(int i = 0; i < 100; i ++){if(SaveValue.Instance.Star[i] == 3 && i == 99){SaveValue.Instance.checkRequired(SaveValue.Instance.IDAch[4]);}else if(SaveValue.Instance.Star[i] < 3){break;}}
			}else if(releasedSwine == 0){SaveValue.Instance.checkRequired(SaveValue.Instance.IDAch[18]);}
			// Each loop below over Score or Star stops at the first entry that fails and reports
			// only when index 99 or level-1 is reached. For example, at level 36 the check for
			// IDAch[11] runs only if Score[0] to Score[35] are all above 0; one zero at index 10
			// breaks the loop early.
			if(invisibleSwine){SaveValue.Instance.checkRequired(SaveValue.Instance.IDAch[5]);
			}if(SaveValue.Instance.UnlockedLevel == 100){
				for(int i=0;i<100;i++){if(SaveValue.Instance.Score[i] > 0 && i == 99 ){SaveValue.Instance.checkRequired(SaveValue.Instance.IDAch[8]);}else if(SaveValue.Instance.Score[i] <= 0){break;}}
			}if(countMove == 1){SaveValue.Instance.checkRequired(SaveValue.Instance.IDAch[9]);
			}if(level == 12){for(int i=0;i<12;i++){if(SaveValue.Instance.Score[i] > 0 && i == level-1){SaveValue.Instance.checkRequired(SaveValue.Instance.IDAch[10]);}else if(SaveValue.Instance.Score[i] <= 0){break;}}
			}if(level == 36){for(int i=0;i<36;i++){if(SaveValue.Instance.Score[i] > 0 && i == level-1){SaveValue.Instance.checkRequired(SaveValue.Instance.IDAch[11]);}else if(SaveValue.Instance.Score[i] <= 0){break;}}
			}if(level == 60){for(int i=0;i<60;i++){if(SaveValue.Instance.Score[i] > 0 && i == level-1){SaveValue.Instance.checkRequired(SaveValue.Instance.IDAch[12]);}else if(SaveValue.Instance.Score[i] <= 0){break;}}
			}if(level == 80){for(int i=0;i<80;i++){if(SaveValue.Instance.Score[i] > 0 && i == level-1){SaveValue.Instance.checkRequired(SaveValue.Instance.IDAch[13]);}else if(SaveValue.Instance.Score[i] <= 0){break;}}
			}if(level == 100){for(int i=0;i<100;i++){if(SaveValue.Instance.Score[i] > 0 && i == level-1){SaveValue.Instance.checkRequired(SaveValue.Instance.IDAch[14]);}else if(SaveValue.Instance.Score[i] <= 0){break;}}
			}if(scoutInGame.Count > 0 && caughtUp == false){SaveValue.Instance.checkRequired(SaveValue.Instance.IDAch[21]);}
		}textLevel.Hide(true);
		// UIcam is moved to x=-3000 both here and at the end, so the in-level UI camera is pointed
		// away from the scene.
		numLevelNow.Hide(true);
		UIcam.transform.position = new Vector3(-3000,0,0);
		SC.stopJalan();
		// On a win the game music is muted here. delayReplay, delayNext or setbuttonScreen fade it
		// back in later.
		if(SaveValue.Instance.MUSIC && cekBerhasil){BGM_Game.volume = 0;}
		yield return new WaitForSeconds(0.5f);

		if(Application.loadedLevelName=="PushTheBox - LevelEditor"){
			gameStopped();
		}else if(Application.loadedLevelName=="PushTheBox - Game"){
		// The main camera is returned to the origin with orthographic size 384, so the result
		// panel spawned near the origin is framed.
		isZooming = false;
		saveCamX = saveCamY = 0;
		cam.transform.position = new Vector3(saveCamX,saveCamY,cam.transform.position.z);
		cam.orthographicSize = 384;
		if(next){
			// swine and door are moved to x=-2000, and both levers go back to fixed spots. Each
			// lever's angle comes from getDegree toward a point 10 units to its right, a
			// horizontal direction, before reset() runs.
			swine.transform.position = new Vector3(-2000,0,swine.transform.position.z);
			door.transform.position = new Vector3(-2000,0,door.transform.position.z);
			doorLever.transform.position = new Vector3(-950,-425,doorLever.transform.position.z);
			doorLever.transform.eulerAngles = new Vector3(0f,0f,getDegree(doorLever.transform.position.x,
			doorLever.transform.position.y,doorLever.transform.position.x+10,doorLever.transform.position.y));
			laserLever.transform.position = new Vector3(-870,-425,laserLever.transform.position.z);
			laserLever.transform.eulerAngles = new Vector3(0f,0f,getDegree(laserLever.transform.position.x,
			laserLever.transform.position.y,laserLever.transform.position.x+10,laserLever.transform.position.y));
			reset();
			SC.stopBom(0);SC.stopBom(1);
			SC.stopBom(2);
			// The background prefab is picked from gameMode and jenisLatar. A combination not
			// listed leaves tmpTeks at its previous value.
			if(gameMode==1){
				if(jenisLatar == 1){
					tmpTeks = "Set1";
				}else if(jenisLatar == 2){
					tmpTeks = "Set2";
				}else if(jenisLatar == 3){
					tmpTeks = "Set3";
				}
			}else if(gameMode==2){
				if(jenisLatar == 1){
					tmpTeks = "Set4";
				}else if(jenisLatar == 2){
					tmpTeks = "Set5";
				}
			}
			// latarBata parents all the result text, stars and buttons built later.
			latarBata = Instantiate(Resources.Load("other/"+tmpTeks, typeof(exSprite)),new Vector3(0,0,500),Quaternion.identity) as exSprite;

			// level is advanced before the panel is shown, so Next loads the following level and
			// klikReplay has to step back by one. The grid objects in emptyObj (l by p) and
			// secEmptyObj (l+2 by p+2) are destroyed only on a win.
			if(cekBerhasil){
				level++;
				for(int i=0;i<l;i++){
					for(int j=0;j<p;j++){
						if(emptyObj[i,j] != null){
							Destroy(emptyObj[i,j].gameObject);
						}
					}
				}
				for(int i=0;i<l+2;i++){
					for(int j=0;j<p+2;j++){
						if(secEmptyObj[i,j] != null){
							Destroy(secEmptyObj[i,j].gameObject);
						}
					}
				}
				
				Cleared();
			}else{
				GameOver();
			}
			// Resources.UnloadUnusedAssets frees assets that are no longer referenced once the old
			// board is gone.
			Resources.UnloadUnusedAssets();
		}
		
		UIcam.transform.position = new Vector3(-3000,0,0);
		
		}
	}
	/// <summary>
	/// Win title: it spawns at scale (3,2,1) and shrinks to (1,1,1) over 0.5 s. The score panel is
	/// built only when gameClear runs on completion.
	/// </summary>
	private void Cleared(){
		clearedText = Instantiate(Resources.Load("other/textClear-score", typeof(UIButtonMaxi)),new Vector3(0,250,450),Quaternion.identity) as UIButtonMaxi;
		clearedText.transform.parent = latarBata.transform;
		clearedText.transform.localScale = new Vector3(3,2,1);
		AnimateScale.Do(clearedText.gameObject,EZAnimation.ANIM_MODE.OnceForward,new Vector3(1,1,1),
		                EZAnimation.linear,0.5f, 0, null,gameClear);
	}
	private void gameClear(EZAnimation anim){
		SC.playCleared();
		GameOver();
	}
	/// <summary>
	/// myScore starts at 0 and counting runs after 0.1 s and then every 0.03 s. The loss branch
	/// builds its buttons and wires their delegates right away.
	/// </summary>
	private void GameOver(){ 
		if(cekBerhasil){
			myScore = 0;
			scoreText = Instantiate(Resources.Load("other/text40", typeof(SpriteText)),new Vector3(-50,65,450),Quaternion.identity) as SpriteText;
			scoreText.Text = "Score :"; scoreText.SetCharacterSize(30);
			scoreText.transform.parent = latarBata.transform;
			scoreTeks = Instantiate(Resources.Load("other/text70", typeof(SpriteText)),new Vector3(-85,20,450),Quaternion.identity) as SpriteText;
			scoreTeks.Text = myScore.ToString();
			scoreTeks.transform.parent = latarBata.transform;
			InvokeRepeating("counting",0.1f,0.03f);
		}else{
			loseText = Instantiate(Resources.Load("other/textlose-score", typeof(UIButtonMaxi)),new Vector3(0,100,450),Quaternion.identity) as UIButtonMaxi;
			loseText.transform.parent = latarBata.transform;
			replayBut = Instantiate(Resources.Load("other/replay-score", typeof(UIButtonMaxi)),new Vector3(0,-50,450),Quaternion.identity) as UIButtonMaxi;
			replayBut.SetValueChangedDelegate(klikReplay);
			replayBut.transform.parent = latarBata.transform;
			selectLevelBut = Instantiate(Resources.Load("other/selectLevelBut", typeof(UIButtonMaxi)),new Vector3(0,-150,450),Quaternion.identity) as UIButtonMaxi;
			selectLevelBut.SetValueChangedDelegate(klikSelectLevel);
			selectLevelBut.transform.parent = latarBata.transform;
		}
	}
	
	/// <summary>
	/// Each tick adds 50 until myScore reaches SaveValue.Instance.LastScore. Stars appear when
	/// myScore is exactly 1000, 2000 or 3000 and releasedSwine is above 0, 1 or 2. For example,
	/// with LastScore 2500 and releasedSwine 3 there are 50 ticks, stars show at 1000 and 2000, and
	/// 3000 is never reached.
	/// </summary>
	private void counting(){
		if(!SC.score_count.isPlaying){
			SC.playScoreCount();
		}
		if(myScore < SaveValue.Instance.LastScore){
			myScore += 50;
			scoreTeks.Text = myScore.ToString();
		if(myScore == 1000 && releasedSwine > 0){
			starCleared[0] = Instantiate(Resources.Load("other/star-score", typeof(UIButtonMaxi)),new Vector3(-150,150,450),Quaternion.identity) as UIButtonMaxi;
			starCleared[0].transform.parent = latarBata.transform;
			starCleared[0].transform.eulerAngles = new Vector3(0,180,0);
			starCleared[0].transform.localScale = new Vector3(0,0,1);
			AnimateScale.Do(starCleared[0].gameObject,EZAnimation.ANIM_MODE.OnceForward,new Vector3(1,1,1),
			                EZAnimation.linear,0.3f, 0, null,null);SC.playSaveFriend();
		}else if(myScore == 2000 && releasedSwine > 1){
			starCleared[1] = Instantiate(Resources.Load("other/star-score", typeof(UIButtonMaxi)),new Vector3(0,150,450),Quaternion.identity) as UIButtonMaxi;
			starCleared[1].transform.parent = latarBata.transform;
			starCleared[1].transform.eulerAngles = new Vector3(0,180,0);
			starCleared[1].transform.localScale = new Vector3(0,0,1);
			AnimateScale.Do(starCleared[1].gameObject,EZAnimation.ANIM_MODE.OnceForward,new Vector3(1,1,1),
			                EZAnimation.linear,0.3f, 0, null,null);SC.playSaveFriend2();
		}else if(myScore == 3000 && releasedSwine > 2){
			starCleared[2] = Instantiate(Resources.Load("other/star-score", typeof(UIButtonMaxi)),new Vector3(150,150,450),Quaternion.identity) as UIButtonMaxi;
			starCleared[2].transform.parent = latarBata.transform;
			starCleared[2].transform.eulerAngles = new Vector3(0,180,0);
			starCleared[2].transform.localScale = new Vector3(0,0,1);
			AnimateScale.Do(starCleared[2].gameObject,EZAnimation.ANIM_MODE.OnceForward,new Vector3(1,1,1),
			                EZAnimation.linear,0.3f, 0, null,null);SC.playSaveFriend3();
		}
		}else{
			SC.stopScoreCount();
			CancelInvoke("counting");
			// At the end of the count, the invoke and the counting sound are stopped. A new high
			// score shows its badge and then waits 0.5 s in delayHighScore before the buttons
			// appear.
			scoreTeks.transform.position = new Vector3(scoreTeks.transform.position.x,scoreTeks.transform.position.y,450);
			if(newHighScore){
				highScore = Instantiate(Resources.Load("other/highScore", typeof(UIButtonMaxi)),new Vector3(250,25,450),Quaternion.identity) as UIButtonMaxi;
				highScore.transform.parent = latarBata.transform;
				SC.playNewHighScore();
				if(this!=null){StartCoroutine(delayHighScore());}
			}else{
				setbuttonScreen();
			}
		}
	}

	private IEnumerator delayHighScore(){
		yield return new WaitForSeconds(0.5f);
		setbuttonScreen();
	}

	/// <summary>
	/// Replay, Next and Select Level are always created. Their click delegates are set only when
	/// level &lt;= 100 or ACHIEVEMENT[7] is false. Since level was already advanced, clearing level
	/// 100 with ACHIEVEMENT[7] true goes to the else branch instead. There the ending sprite rises
	/// from y=-1300 to 385 over 5 s after a 1 s delay, over a half-transparent blur2, and the music
	/// switches to the BGM-Main(Clone) source.
	/// </summary>
	private void setbuttonScreen(){
		replayBut = Instantiate(Resources.Load("other/replay-score", typeof(UIButtonMaxi)),new Vector3(-150,-95,450),Quaternion.identity) as UIButtonMaxi;
		replayBut.transform.parent = latarBata.transform;
		nextBut = Instantiate(Resources.Load("other/next-score", typeof(UIButtonMaxi)),new Vector3(150,-95,450),Quaternion.identity) as UIButtonMaxi;
		nextBut.transform.parent = latarBata.transform;
		selectLevelBut = Instantiate(Resources.Load("other/selectLevelBut", typeof(UIButtonMaxi)),new Vector3(0,-225,450),Quaternion.identity) as UIButtonMaxi;
		selectLevelBut.transform.parent = latarBata.transform;
		if(level <= 100 || SaveValue.Instance.ACHIEVEMENT[7] == false){
			replayBut.SetValueChangedDelegate(klikReplay);
			nextBut.SetValueChangedDelegate(klikNext);
			selectLevelBut.SetValueChangedDelegate(klikSelectLevel);
			if(SaveValue.Instance.MUSIC){
				// Game music fades to MusicVolume/1.67 over 2 s after being muted in
				// delayNextLevel.
				FadeAudio.Do(BGM_Game ,EZAnimation.ANIM_MODE.OnceForward, (SaveValue.Instance.MusicVolume/1.67f), EZAnimation.linear, 2, 0, null, null);
			}
		}else{
			FadeSprite.Do(blur2, EZAnimation.ANIM_MODE.OnceForward, new Color (1,1,1,0.5f), EZAnimation.linear, 0, 0, null, null);
			blur2.transform.position = new Vector3(0,0,400);
			ending = Instantiate(Resources.Load("other/ending", typeof(exSprite)),new Vector3(0,-1300,300),Quaternion.identity) as exSprite;
			AnimatePosition.Do(ending.gameObject, EZAnimation.ANIM_MODE.OnceForward,new Vector3(0, 385, 300), 
			                   EZAnimation.linear, 5f, 1f,null,endState);
			if(SaveValue.Instance.MUSIC){ 
				BGM_Game.volume = 0f;
				AudioSource BGM_game_end = GameObject.Find("BGM-Main(Clone)").GetComponent<AudioSource>();BGM_game_end.Play();
				BGM_game_end.volume = (SaveValue.Instance.MusicVolume/1.25f);
			}
		}
		// AchieveResult sets GotNewAch and shows the achievement notice below the buttons.
		if(SaveValue.Instance.AchieveResult){ 
			SaveValue.Instance.GotNewAch = true;
			newAch = Instantiate(Resources.Load("other/textAchievement-score", typeof(UIButtonMaxi)),new Vector3(0,-280,450),Quaternion.identity) as UIButtonMaxi;
			newAch.transform.parent = latarBata.transform;
			SC.playNewAch();
		}
	}

	/// <summary>
	/// Once the ending has finished moving, blur2 becomes transparent and moves to z=380, and
	/// clicking it calls skipEnding.
	/// </summary>
	private void endState(EZAnimation anim){
		FadeSprite.Do(blur2, EZAnimation.ANIM_MODE.OnceForward, new Color (1,1,1,0), EZAnimation.linear, 0, 0, null, null);
		blur2.transform.position = new Vector3(blur2.transform.position.x,blur2.transform.position.y,380);
		blur2.SetValueChangedDelegate(skipEnding);
	}

	/// <summary>
	/// SCENEBEFORE is set to the game scene name before the change to level select.
	/// </summary>
	private void skipEnding(IUIObject obj){
		CustomCursor.HideCursor(true);
		GlobalInstance.Instance.SCENEBEFORE = "PushTheBox - Game";
		GlobalInstance.Instance.ChangeScene("InLevelSelect");
	}

	/// <summary>
	/// Clicks all follow one pattern: play the click sound if SOUND is on, remove the click
	/// delegate so a second press does nothing, and run the action when press animation 0
	/// completes. On a win level is decremented to undo the increment in delayNextLevel, so
	/// loadGame replays the same level.
	/// </summary>
	private void klikReplay(IUIObject obj){
		if(SaveValue.Instance.SOUND){
			GlobalInstance.Instance.KLIKBUTTON.Play();
		}
		replayBut.SetValueChangedDelegate(null);
		replayBut.SetAnimCompleteDelegate(delayReplay);
		replayBut.playAnimCode(0);
		if(cekBerhasil)
		{
			level --;
		}
	}
	/// <summary>
	/// On a win the music fades to half of MusicVolume over 2 s before loadGame.
	/// </summary>
	private void delayReplay(SpriteBase spr){
		replayBut.SetAnimCompleteDelegate(null);
		if(SaveValue.Instance.MUSIC && cekBerhasil){
		FadeAudio.Do(BGM_Game ,EZAnimation.ANIM_MODE.OnceForward, SaveValue.Instance.MusicVolume/2, EZAnimation.linear, 2, 0, null, null);}
		loadGame();
	}
	
	
	private void klikNext(IUIObject obj){
		if(SaveValue.Instance.SOUND){
			GlobalInstance.Instance.KLIKBUTTON.Play();
		}
		nextBut.SetValueChangedDelegate(null);
		nextBut.SetAnimCompleteDelegate(delayNext);
		nextBut.playAnimCode(0);
	}
	/// <summary>
	/// After a win the level number is already the next one. In demo mode beyond level 12, or past
	/// level 100, the scene goes to level select instead of calling loadGame.
	/// </summary>
	private void delayNext(SpriteBase spr){
		nextBut.SetAnimCompleteDelegate(null);
		if(SaveValue.Instance.MUSIC && cekBerhasil){
		FadeAudio.Do(BGM_Game ,EZAnimation.ANIM_MODE.OnceForward, SaveValue.Instance.MusicVolume/2, EZAnimation.linear, 2, 0, null, null);}
		if((SaveValue.Instance.IN_DEMO && level > 12) || level > 100){ 
			CustomCursor.HideCursor(true);
			GlobalInstance.Instance.SCENEBEFORE = Application.loadedLevelName;
			GlobalInstance.Instance.ChangeScene("InLevelSelect");
		}else{
			loadGame();
		}
	}
	
	private void klikSelectLevel(IUIObject obj){
		if(SaveValue.Instance.SOUND){
			GlobalInstance.Instance.KLIKBUTTON.Play();
		}
		selectLevelBut.SetValueChangedDelegate(null);
		selectLevelBut.SetAnimCompleteDelegate(delaySelectLevel);
		selectLevelBut.playAnimCode(0);
	}
	/// <summary>
	/// MODE is set to 2 right after ChangeScene is requested, within the same callback.
	/// </summary>
	private void delaySelectLevel(SpriteBase spr){
		selectLevelBut.SetAnimCompleteDelegate(null);
		CustomCursor.HideCursor(true);
		GlobalInstance.Instance.SCENEBEFORE = Application.loadedLevelName;
		GlobalInstance.Instance.ChangeScene("InLevelSelect");GlobalInstance.Instance.MODE = 2;
	}
}
