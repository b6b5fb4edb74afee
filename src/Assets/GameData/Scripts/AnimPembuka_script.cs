/*
 * Shows an opening screen that the player can skip with the space key or by clicking the blur
 * button. Either way, the blur sprite fades to opaque over 0.7 seconds, and when the fade
 * completes the level-select scene loads and the mode is set to 2. The blhKlik flag keeps a second
 * skip from starting another fade.
 */
using UnityEngine;

public class AnimPembuka_script : MonoBehaviour {
	
	public UIButtonMaxi blur;
	
	private bool blhKlik;

	// Use this for initialization
	void Start () {
		CustomCursor.HideCursor(false);
		FadeSprite.Do(blur, EZAnimation.ANIM_MODE.To, new Color(1f,1f,1f,0f), EZAnimation.linear, 0F);
		ReadyStartGame();
	}
	
	// Update is called once per frame
	void Update () {
		if(blhKlik){
			if(Input.GetKeyDown("space")){
				FadeSprite.Do(blur, EZAnimation.ANIM_MODE.To, new Color(1f,1f,1f,1f), EZAnimation.linear, 0.7F, 0f, null, StartingGame);
				blhKlik = false;
			}
		}
	}
	
	private void ReadyStartGame(){
		blur.SetValueChangedDelegate(klikToSkip);
		blhKlik = true;
	}
	
	private void klikToSkip(IUIObject obj){
		if(blhKlik){
			FadeSprite.Do(blur, EZAnimation.ANIM_MODE.To, new Color(1f,1f,1f,1f), EZAnimation.linear, 0.7F, 0f, null, StartingGame);
			blhKlik = false;
		}
	}
	
	private void StartingGame(EZAnimation anim){
		CustomCursor.HideCursor(true);
		GlobalInstance.Instance.ChangeScene("InLevelSelect");
		GlobalInstance.Instance.MODE = 2;
	}
}
