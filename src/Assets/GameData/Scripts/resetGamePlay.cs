/*
 * Runs a confirm-to-reset screen. Clicking the swine box hands pointer input to the check button,
 * which then follows the mouse while OnGUI reveals up to three option line sprites as the cursor
 * moves right across them. Releasing while the third line is shown walks the box along four
 * waypoints and fades each line it passes; at the last waypoint the game data is reset and the
 * options scene loads. Releasing earlier hides the lines and lets the box be clicked again.
 * blhKlik is true while waiting for the box click and false while dragging.
 */
using UnityEngine;
using System.Collections;

public class resetGamePlay : MonoBehaviour {

	public UIButtonMaxi check;
	public Camera cam;
	public PackedSprite[] optionLine = new PackedSprite[3];
	private exSprite optionBG;
	private UIButtonMaxi blur;
	private UIButtonMaxi swine_box;
	private UIButtonMaxi back;
	private AnimatePosition animSwine_Box;
	private Vector3 kursorPos;
	private int idxJalurPos;
	private float[] jalurPos = new float[4];
	private int[] idxFrame = new int[3];
	private bool blhKlik;

	
	// Use this for initialization
	void Start () {
		Input.multiTouchEnabled = false;
		CustomCursor.HideCursor(false);
		blhKlik = true;
		// When no save file name is set yet, the global settings are loaded and the file name is
		// built from the last user before new save values are created.
		if(userDataSaveLoad.FILENAME == string.Empty){
			SaveValue.Instance.loadGlobalSetting();
			userDataSaveLoad.FILENAME = "GameData - " + gameDataSaveLoad._DataGame.lastUser + ".txt";
			SaveValue.Instance.newGame();
		}
		
		// Every line starts hidden on frame 0, and OnGUI reveals them during the drag.
		idxFrame[0] = 0; idxFrame[1] = 0; idxFrame[2] = 0;
		optionLine[0].Hide(true);
		optionLine[1].Hide(true);
		optionLine[2].Hide(true);
		
		// Waypoints sit 64 units left of each line, plus one 64 units right of the third line; for
		// example, a line at x=100 gives a stop at 36.
		jalurPos[0] = optionLine[0].transform.position.x - 64f;
		jalurPos[1] = optionLine[1].transform.position.x - 64f;
		jalurPos[2] = optionLine[2].transform.position.x - 64f;
		jalurPos[3] = optionLine[2].transform.position.x + 64f;
		
		idxJalurPos = 0;
		
		getReady();
	}
	
	void OnGUI(){
		// Tracking runs only while dragging and before the walk begins; idxJalurPos becomes 1 once
		// the box starts moving.
		if(!blhKlik){
			if(idxJalurPos==0){
				kursorPos = cam.ScreenToWorldPoint(Input.mousePosition);
			
				check.transform.position = new Vector3(kursorPos.x, kursorPos.y, 750f);
				
				// When the cursor is left of the first line but within its vertical band, every
				// line is hidden, so the drag has to be swept again from the start.
				if(kursorPos.x<optionLine[0].transform.position.x-64f){
					if(kursorPos.y>optionLine[0].transform.position.y-64f){
						if(kursorPos.y<optionLine[0].transform.position.y+64f){
							optionLine[0].Hide(true);
							optionLine[1].Hide(true);
							optionLine[2].Hide(true);
							
							return;
						}
					}
				}
				if(kursorPos.x>optionLine[0].transform.position.x-64f){
					if(kursorPos.x<optionLine[0].transform.position.x+64f){
						if(kursorPos.y>optionLine[0].transform.position.y-64f){
							if(kursorPos.y<optionLine[0].transform.position.y+64f){
								// The sprite is redrawn only on first entry or when it is hidden,
								// so hovering does not reset the frame on each GUI event.
								if(idxFrame[0]==0||optionLine[0].IsHidden()){
									optionLine[0].PlayAnim(0);
									optionLine[0].StopAnim();
									optionLine[0].SetCurFrame(1);
									idxFrame[0] = 1;
									optionLine[0].Hide(false);
									optionLine[1].Hide(true);
									optionLine[2].Hide(true);
								}
								return;
							}
						}
					}
				}
				// Over the second line, the first line shows frame 0, the second shows highlight
				// frame 1, and the third is hidden.
				if(kursorPos.x>optionLine[1].transform.position.x-64f){
					if(kursorPos.x<optionLine[1].transform.position.x+64f){
						if(kursorPos.y>optionLine[1].transform.position.y-64f){
							if(kursorPos.y<optionLine[1].transform.position.y+64f){
								if(idxFrame[1]==0||optionLine[1].IsHidden()){
									optionLine[0].PlayAnim(0);
									optionLine[0].StopAnim();
									optionLine[0].SetCurFrame(0);
									idxFrame[0] = 0;
									optionLine[0].Hide(false);
									optionLine[1].PlayAnim(0);
									optionLine[1].StopAnim();
									optionLine[1].SetCurFrame(1);
									idxFrame[1] = 1;
									optionLine[1].Hide(false);
									optionLine[2].Hide(true);
								}
								return;
							}
						}
					}
				}
				// Anywhere right of the third line's left edge within its band shows all three
				// lines with the third highlighted; no right bound is checked.
				if(kursorPos.x>optionLine[2].transform.position.x-64f){
					if(kursorPos.y>optionLine[2].transform.position.y-64f){
						if(kursorPos.y<optionLine[2].transform.position.y+64f){
							if(optionLine[2].IsHidden()){
								optionLine[0].PlayAnim(0);
								optionLine[0].StopAnim();
								optionLine[0].SetCurFrame(0);
								idxFrame[0] = 0;
								optionLine[0].Hide(false);
								optionLine[1].PlayAnim(0);
								optionLine[1].StopAnim();
								optionLine[1].SetCurFrame(0);
								idxFrame[1] = 0;
								optionLine[1].Hide(false);
								optionLine[2].PlayAnim(0);
								optionLine[2].StopAnim();
								optionLine[2].SetCurFrame(1);
								idxFrame[2] = 1;
								optionLine[2].Hide(false);
							}
						}
					}
				}
			}
		}
	}
	
	private void getReady(){
		optionBG = Instantiate(Resources.Load("option/Option-BG", typeof(exSprite)), new Vector3(0f,0f,900f), Quaternion.identity) as exSprite;
		blur = Instantiate(Resources.Load("option/blur", typeof(UIButtonMaxi)), new Vector3(0f,0f,750f), Quaternion.identity) as UIButtonMaxi;
		back = Instantiate(Resources.Load("option/back", typeof(UIButtonMaxi)), new Vector3(-400f,300f,800f), Quaternion.identity) as UIButtonMaxi;
		back.SetValueChangedDelegate(klikBack);
		swine_box = Instantiate(Resources.Load("option/Swine", typeof(UIButtonMaxi)), new Vector3(-325,-150f,800f), Quaternion.identity) as UIButtonMaxi;
		swine_box.transform.eulerAngles = new Vector3(0f,0f,90f);
		swine_box.SetValueChangedDelegate(klikSwine_Box);
		
		if(this!=null){
			StartCoroutine(delayDisplay());
		}
	}
	
	/// <summary>
	/// Waits until the end of the frame, then moves the blur to z 850 and sets it to half alpha at
	/// once, because the duration is 0.
	/// </summary>
	IEnumerator delayDisplay(){
		yield return new WaitForEndOfFrame();
		blur.transform.position = new Vector3(0f,0f,850f);
		FadeSprite.Do(blur, EZAnimation.ANIM_MODE.To, new Color(1f,1f,1f,0.5f), EZAnimation.linear, 0f);
	}
	
	private void klikSwine_Box(IUIObject obj){
		if(blhKlik){
			blhKlik = false;
			// check now receives pointer events, and checkInputEvent removes itself after one tap
			// or release.
			check.SetInputDelegate(checkInputEvent);
		}
	}
	
	private void checkInputEvent(ref POINTER_INFO ptr){
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP || ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE || ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF){
			// A hidden third line means the drag never reached the end, so the lines are cleared
			// and the box can be clicked again.
			if(optionLine[2].IsHidden()){
				optionLine[0].Hide(true);
				optionLine[1].Hide(true);
				blhKlik = true;
			}else{
				// Starts the first leg to jalurPos[0] and advances the index; OnTheWay chains the
				// remaining legs.
				if(!swine_box.IsAnimating()){
					swine_box.playAnimCode("jalan");
					animSwine_Box = AnimatePosition.Do(swine_box.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(jalurPos[idxJalurPos],-150f,800f), EZAnimation.linear, 0.7f, 0f, null, OnTheWay);
					idxJalurPos++;
				}
			}
			check.RemoveInputDelegate(checkInputEvent);
			// check goes back to z 850, the same depth as the blur.
			check.transform.position = new Vector3(check.transform.position.x, check.transform.position.y, 850f);
		}
	}
	
	private void OnTheWay(EZAnimation anim){
		if(idxJalurPos<4){
			if(this!=null){
				animSwine_Box = AnimatePosition.Do(swine_box.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(jalurPos[idxJalurPos],-150f,800f), EZAnimation.linear, 0.7f, 0f, null, OnTheWay);
				FadeSprite.Do(optionLine[idxJalurPos-1], EZAnimation.ANIM_MODE.To, new Color(1f,1f,1f,0f), EZAnimation.linear, 0.6f);
				idxJalurPos++;
			}
		}else{
			if(this!=null){
				// Stops the movement and the walk animation, flags the reset, clears the user data
				// and returns to options.
				animSwine_Box.End();
				swine_box.StopAnim();
				SaveValue.Instance.RESETGAME = true;
				userDataSaveLoad.resetGameData();
				CustomCursor.HideCursor(true);
				GlobalInstance.Instance.ChangeScene("Option - Screen");
			}
		}
	}
	
	private void klikBack(IUIObject obj){
		// The click sound plays only when sound is on, and leaving waits for the back button's
		// animation to finish.
		if (SaveValue.Instance.SOUND) {
			GlobalInstance.Instance.KLIKBUTTON.Play();
		}
		back.SetAnimCompleteDelegate(delayBack);
		back.playAnimCode(0);
	}
	
	private void delayBack(SpriteBase spr){
		// The delegate is cleared so this completion handler does not run again.
		back.SetAnimCompleteDelegate(null);
		CustomCursor.HideCursor(true);
		GlobalInstance.Instance.ChangeScene("Option - Screen");
	}
	
}
