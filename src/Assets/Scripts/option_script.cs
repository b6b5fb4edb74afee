/*
 * Builds an options menu from Resources prefabs and keeps music, sound, volume and fullscreen
 * settings in SaveValue, saving after each change. Each button disconnects its own click delegate
 * while its animation plays. Music and sound reconnect it when the animation completes; back,
 * credit and achievement change scene instead. The sliders and the fullscreen toggle call this
 * script's methods by name. isFullScreen and idxState record the toggle's state, shared by Update
 * and SetScreenMode so that the two do not flip it against each other.
 */
using UnityEngine;
using System.Collections;

public class option_script : MonoBehaviour {


	private exSprite optionBG;
	private UIButtonMaxi back;
	private UIButtonMaxi progress;
	private UIButtonMaxi credit;
	private UIButtonMaxi ach;
	private UIButtonMaxi music;
	private UIButtonMaxi sound;
	private UIButton warning;
	private UIStateToggleBtn boxFullScreen;
	private UISlider musicBar, sfxBar;
	/// <summary>
	/// Mirrors the toggle: true and 1 when "On", false and 0 otherwise; both start at their
	/// defaults unless the screen is already fullscreen in getReady.
	/// </summary>
	private bool isFullScreen;
	private int idxState;

	// Use this for initialization
	void Start () {
		CustomCursor.HideCursor (false);
		getReady ();
	}

	/// <summary>
	/// Catches fullscreen changes made outside the toggle. For example, if Screen.fullScreen turns
	/// true while isFullScreen is false and idxState is 0, the box is flipped once, idxState takes
	/// the value ToggleState returns, and the new mode is saved.
	/// </summary>
	void Update() {
		if (Screen.fullScreen == true) {
			if (isFullScreen == false && idxState == 0) {
				idxState = boxFullScreen.ToggleState();
				isFullScreen = !isFullScreen;
				SaveValue.Instance.FULLSCREEEN = true;
				SaveValue.Instance.saveGlobalVariable();
			}
		} else {
			if (isFullScreen == true && idxState == 1) {
				idxState = boxFullScreen.ToggleState();
				isFullScreen = !isFullScreen;
				SaveValue.Instance.FULLSCREEEN = false;
				SaveValue.Instance.saveGlobalVariable();
			}
		}
	}

	private void getReady(){
		optionBG = Instantiate (Resources.Load ("option/Option-BG", typeof(exSprite)), new Vector3 (0, 0, 900), Quaternion.identity) as exSprite;
		back = Instantiate (Resources.Load ("option/back", typeof(UIButtonMaxi)), new Vector3 (-400, 300, 850), Quaternion.identity) as UIButtonMaxi;
		credit = Instantiate (Resources.Load ("option/credit", typeof(UIButtonMaxi)), new Vector3 (0, -120, 1000), Quaternion.identity) as UIButtonMaxi;
			credit.SetValueChangedDelegate (klikCredit);
		ach = Instantiate (Resources.Load ("option/achievement", typeof(UIButtonMaxi)), new Vector3 (0, -20, 1000), Quaternion.identity) as UIButtonMaxi;
			ach.SetValueChangedDelegate (klikAch);
		if (SaveValue.Instance.GotNewAch) {
			warning = Instantiate (Resources.Load("option/gotNew", typeof(UIButton)), new Vector3(170, 15, 800), Quaternion.identity) as UIButton;
		}


		music = Instantiate (Resources.Load ("option/music", typeof(UIButtonMaxi)), new Vector3 (-150, 185, 1000), Quaternion.identity) as UIButtonMaxi;
		music.SetValueChangedDelegate (setMusic);
		// Unlike sfxBar, this slider is created with no position argument.
		musicBar = Instantiate (Resources.Load ("option/slideBar", typeof(UISlider))) as UISlider;
		musicBar.scriptWithMethodToInvoke = gameObject.GetComponent<MonoBehaviour> ();
		// These strings must match the private method names below, since the slider calls them by
		// name.
		musicBar.methodToInvoke = "checkMusicBar";
		musicBar.Value = SaveValue.Instance.MusicVolume;
		musicBar.defaultValue = SaveValue.Instance.MusicVolume;
		// Frame 2 is the muted look; setMusic treats frame 0 as on and frame 2 as off.
		if (SaveValue.Instance.MUSIC == false) {
			music.gotoAndStop(2);
		}
		sound = Instantiate (Resources.Load ("option/sound", typeof(UIButtonMaxi)), new Vector3 (-150, 105, 1000), Quaternion.identity) as UIButtonMaxi;
		sound.SetValueChangedDelegate (setSound);
		sfxBar = Instantiate (Resources.Load ("option/slideBar", typeof(UISlider)), new Vector3 (60, 105, 850), Quaternion.identity) as UISlider;
		sfxBar.scriptWithMethodToInvoke = gameObject.GetComponent<MonoBehaviour> ();
		sfxBar.methodToInvoke = "checkSoundBar";
		sfxBar.Value = SaveValue.Instance.SoundVolume;
		sfxBar.defaultValue = SaveValue.Instance.SoundVolume;
		if (SaveValue.Instance.SOUND == false) {
			sound.gotoAndStop(2);
		}

		boxFullScreen = Instantiate (Resources.Load ("option/boxFullScreen", typeof(UIStateToggleBtn))) as UIStateToggleBtn;
		if (Screen.fullScreen == true) {
			idxState = 1;
			isFullScreen = true;
			boxFullScreen.SetToggleState("On");
		}
		boxFullScreen.scriptWithMethodToInvoke = gameObject.GetComponent<MonoBehaviour> ();
		boxFullScreen.methodToInvoke = "SetScreenMode";
		if (this != null) {
			StartCoroutine (delayDisplay ());
		}
	}

	private IEnumerator delayDisplay(){
		yield return new WaitForEndOfFrame();
		// Buttons are created at depth 1000 and moved to 850, the depth used by back and the
		// slider, after the first frame ends.
		credit.transform.position = new Vector3(credit.transform.position.x, credit.transform.position.y, 850);
		ach.transform.position = new Vector3(ach.transform.position.x, ach.transform.position.y, 850);

		music.transform.position = new Vector3(music.transform.position.x, music.transform.position.y, 850);
		sound.transform.position = new Vector3(sound.transform.position.x, sound.transform.position.y, 850);
		StartCoroutine (delayDelegate ());
	}

	/// <summary>
	/// Back gets its click delegate only after a further frame end, so it cannot react during the
	/// opening frames.
	/// </summary>
	private IEnumerator delayDelegate(){
		yield return new WaitForEndOfFrame();
		back.SetValueChangedDelegate (klikBack);
	}

	#region callDelegate
	/// <summary>
	/// Clearing the delegate first keeps repeated clicks from restarting the animation; delayBack
	/// runs when it finishes.
	/// </summary>
	private void klikBack(IUIObject obj){
		if (SaveValue.Instance.SOUND) {
			GlobalInstance.Instance.KLIKBUTTON.Play ();
		}
		back.SetValueChangedDelegate (null);
		back.SetAnimCompleteDelegate (delayBack);
		back.playAnimCode (0);
	}
	private void delayBack(SpriteBase spr){
		back.SetAnimCompleteDelegate (null);
		CustomCursor.HideCursor (true);
		// Records the options scene as the previous scene before returning to the main screen.
		GlobalInstance.Instance.SCENEBEFORE = Application.loadedLevelName;
		GlobalInstance.Instance.ChangeScene("Main - Screen");
	}

	private void klikCredit(IUIObject obj){
		if (SaveValue.Instance.SOUND) {
			GlobalInstance.Instance.KLIKBUTTON.Play ();
		}
		credit.SetValueChangedDelegate (null);
		credit.SetAnimCompleteDelegate (delayCredit);
		credit.playAnimCode (0);
	}
	private void delayCredit(SpriteBase spr){
		credit.SetAnimCompleteDelegate (null);
		CustomCursor.HideCursor (true);
		GlobalInstance.Instance.ChangeScene ("Credit - Screen");
	}

	private void klikAch(IUIObject obj){
		if (SaveValue.Instance.SOUND) {
			GlobalInstance.Instance.KLIKBUTTON.Play ();
		}
		ach.SetValueChangedDelegate (null);
		ach.SetAnimCompleteDelegate (delayAch);
		ach.playAnimCode (0);
	}
	private void delayAch(SpriteBase spr){
		ach.SetAnimCompleteDelegate (null);
		CustomCursor.HideCursor (true);
		GlobalInstance.Instance.ChangeScene ("Achievement - Screen");
	}

	/// <summary>
	/// Frame 0 (on) plays animation 0, mutes the background music and sets MUSIC false. Frame 2
	/// (off) plays animation 1 and restores volume as MusicVolume / 1.25, so 1.0 gives 0.8. The
	/// delegate returns in waitAnimMusic.
	/// </summary>
	private void setMusic(IUIObject obj){
		music.RemoveValueChangedDelegate (setMusic);
		music.SetAnimCompleteDelegate (waitAnimMusic);
		if (music.GetCurrentFrame () == 0) {
			music.playAnimCode(0);
			GameObject.Find ("BGM-Main(Clone)").GetComponent<AudioSource> ().volume = 0f;
			SaveValue.Instance.MUSIC = false;
		} else if (music.GetCurrentFrame () == 2) {
			music.playAnimCode(1);
			GameObject.Find ("BGM-Main(Clone)").GetComponent<AudioSource> ().volume = SaveValue.Instance.MusicVolume / 1.25f;
			SaveValue.Instance.MUSIC = true;
		}
		SaveValue.Instance.saveGlobalVariable ();
	}
	/// <summary>
	/// Same frame rule as setMusic, but only the SOUND flag changes; no audio source is touched
	/// here.
	/// </summary>
	private void setSound(IUIObject obj){
		sound.RemoveValueChangedDelegate (setSound);
		sound.SetAnimCompleteDelegate (waitAnimSound);
		if (sound.GetCurrentFrame () == 0) {
			sound.playAnimCode(0);
			SaveValue.Instance.SOUND = false;
		} else if (sound.GetCurrentFrame () == 2) {
			sound.playAnimCode(1);
			SaveValue.Instance.SOUND = true;
		}
		SaveValue.Instance.saveGlobalVariable ();
	}

	private void waitAnimMusic(SpriteBase spr){
		music.SetAnimCompleteDelegate (null);
		music.SetValueChangedDelegate (setMusic);
	}
	private void waitAnimSound(SpriteBase spr){
		sound.SetAnimCompleteDelegate (null);
		sound.SetValueChangedDelegate (setSound);
	}

	/// <summary>
	/// Ignored while music is off, so slider moves then are neither applied nor saved. A slider
	/// value of 0.5 sets the volume to 0.4 and stores 0.5.
	/// </summary>
	private void checkMusicBar(){
		if (SaveValue.Instance.MUSIC) {
			GameObject.Find ("BGM-Main(Clone)").GetComponent<AudioSource> ().volume = musicBar.Value / 1.25f;
			SaveValue.Instance.MusicVolume = musicBar.Value;
			SaveValue.Instance.saveGlobalVariable ();
		}
	}

	/// <summary>
	/// Stores the slider value only while sound is on.
	/// </summary>
	private void checkSoundBar(){
		if (SaveValue.Instance.SOUND) {
			SaveValue.Instance.SoundVolume = sfxBar.Value;
			SaveValue.Instance.saveGlobalVariable ();
		} 
	}

	/// <summary>
	/// Sets idxState and isFullScreen along with the screen mode, so the next Update finds them
	/// matching Screen.fullScreen and does not toggle the box back.
	/// </summary>
	private void SetScreenMode(){
		if (boxFullScreen.StateName == "On") {
			idxState = 1;
			Screen.fullScreen = true;
			isFullScreen = true;
			SaveValue.Instance.FULLSCREEEN = true;
			SaveValue.Instance.saveGlobalVariable ();
		} else {
			idxState = 0;
			Screen.fullScreen = false;
			isFullScreen = false;
			SaveValue.Instance.FULLSCREEEN = false;
			SaveValue.Instance.saveGlobalVariable ();
		}
	}
	#endregion
}
