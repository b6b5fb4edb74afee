/*
 * Shows a level's instruction pictures one after another. displayInstruction picks the next
 * picture through cekIdxIns, loads it from Resources and bounces it in. When that animation ends,
 * overDisplay enables input. A click or the space key then shrinks the picture through
 * instructionFrame, and overDisplay asks for the next one. When no picture is left, the object
 * destroys itself and calls main.endOfInstruction. idxIns is set to zero only in Start, so it
 * counts pictures across all calls for this object.
 */
using UnityEngine;

public class Instruction_script : MonoBehaviour
{
	Main_Script main;
	exSprite instructionPic;
	int idxIns, onLevel;
	string picNum;
	/// <summary>
	/// blhKlik is true only while a picture is fully shown; onDisplay tells overDisplay whether the
	/// finished animation was a shrink (true) or a grow (false).
	/// </summary>
	bool blhKlik,onPC, onDisplay;
	
	void Start () 
	{
		main = GameObject.Find ("Controller").GetComponent<Main_Script>();
		gameObject.GetComponent<UIButtonMaxi>().SetValueChangedDelegate(klikThis);

		instructionPic = gameObject.GetComponentInChildren<exSprite>();
		idxIns = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (blhKlik)
		{
			if(Input.GetKeyDown("space"))
			{
				instructionFrame();
			}
		}
	}
	bool cekInput()
	{
		// This always returns true, so level 1 always shows the "01pc" picture.
		onPC = true;
		return onPC;
	}
	public void displayInstruction(int level)
	{
		onDisplay = false;
		// Blocks clicks and space while the new picture is still scaling in.
		if (blhKlik) {
			blhKlik = false;
		}
		onLevel = level;
		cekIdxIns(onLevel);

		// An empty picNum means the current level has no picture at this idxIns.
		if (picNum != string.Empty) {
			Texture2D texs = Resources.Load ("Instruction-pic/instruction" + picNum) as Texture2D;
			// The picture starts at zero scale so the bounce grows it to full size over 0.6
			// seconds.
			instructionPic.transform.localScale = new Vector3(0,0,1);
			instructionPic.renderer.material.mainTexture = texs;
			AnimateScale.Do (instructionPic.gameObject, EZAnimation.ANIM_MODE.To, new Vector3 (1, 1, 1), EZAnimation.bounceOut, 0.6f,1, null, overDisplay);
		} 
		else {
			// Destroy is deferred to the end of the frame, so endOfInstruction still runs.
			Destroy (this.gameObject);
			main.endOfInstruction ();
		}
	}
	void klikThis(IUIObject obj)
	{
		instructionFrame ();
	}
	void instructionFrame()
	{
		// Input before a picture has finished growing, or during a shrink, is ignored.
		if (!blhKlik) {
		} 
		else {
			blhKlik = false;
			onDisplay = true;
			// With onDisplay set, overDisplay loads the next picture once this 0.3 second shrink
			// ends.
			AnimateScale.Do (instructionPic.gameObject, EZAnimation.ANIM_MODE.To, new Vector3 (0, 0, 1), EZAnimation.linear, 0.3f, 0, null, overDisplay);
		}
	}
	void cekIdxIns(int level)
	{
		// Incrementing first makes the first call look up index 1. Example: demo level 10 gives
		// "11", then "13", then "12", and the fourth call finds nothing and ends.
		idxIns ++;
		picNum = string.Empty;
		// Demo and full builds use different level numbers for the same picture names.
		if (SaveValue.Instance.IN_DEMO) {
			if (level == 1) {
				if (idxIns == 1) {
					if (cekInput()) {
						picNum = "01pc";
					} else {
						picNum = "01";
					}
				} else if (idxIns == 2) {
					picNum = "02";
				}
			} else if (level == 4) {
				if (idxIns == 1) {
					picNum = "03";
				}
			} else if (level == 5) {
				if (idxIns == 1) {
					picNum = "04";
				}
			} else if (level == 6) {
				if (idxIns == 1) {
					picNum = "05";
				}
			} else if (level == 7) {
				if (idxIns == 1) {
					picNum = "06";
				} else if (idxIns == 2) {
					picNum = "07";
				}
			} else if (level == 8) {
				if (idxIns == 1) {
					picNum = "15";
				}
			} else if (level == 9) {
				if (idxIns == 1) {
					picNum = "08b";
				} else if (idxIns == 2) {
					picNum = "09";
				}
			} else if (level == 10) {
				if (idxIns == 1) {
					picNum = "11";
				} else if (idxIns == 2) {
					picNum = "13";
				} else if (idxIns == 3) {
					picNum = "12";
				}
			} else if (level == 11) {
				if (idxIns == 1) {
					picNum = "10";
				}
			}
		} else {
			if (level == 1) {
				if (idxIns == 1) {
					if (cekInput ()) {
						picNum = "01pc";
					} else {
						picNum = "01";
					}
				} else if (idxIns == 2) {
					picNum = "02";
				}
			} else if (level == 13) {
				if (idxIns == 1) {
					picNum = "04";
				}
			} else if (level == 14) {
				if (idxIns == 1) {
					picNum = "05";
				}
			} else if (level == 18) {
				if (idxIns == 1) {
					picNum = "08b";
				}
			} else if (level == 22) {
				if (idxIns == 1) {
					picNum = "03";
				}
			} else if (level == 34) {
				if (idxIns == 1) {
					picNum = "09";
				}
			} else if (level == 37) {
				if (idxIns == 1) {
					picNum = "15";
				}
			} else if (level == 39) {
				if (idxIns == 1) {
					picNum = "06";
				}
			} else if (level == 41) {
				if (idxIns == 1) {
					picNum = "07";
				}
			} else if (level == 44) {
				if (idxIns == 1) {
					picNum = "08";
				}
			} else if (level == 61) {
				if (idxIns == 1) {
					picNum = "11";
				} else if (idxIns == 2) {
					picNum = "16";
				}
			} else if (level == 64) {
				if (idxIns == 1) {
					picNum = "12";
				}
			} else if (level == 65) {
				if (idxIns == 1) {
					picNum = "13";
				}
			} else if (level == 69) {
				if (idxIns == 1) {
					picNum = "14";
				}
			} else if (level == 81) {
				if (idxIns == 1) {
					picNum = "10";
				}
			} else if (level == 83) {
				if (idxIns == 1) {
					picNum = "17";
				}
			}
		}
		// "01pc" is 900 wide and every other picture is 480; the width is left unchanged when
		// picNum is empty.
		if (picNum == "01pc") {
			instructionPic.width = 900;
		} else if (picNum != string.Empty) {
			instructionPic.width = 480;
		}
	}
	/// <summary>
	/// Shared callback for both animations: after a shrink it shows the next picture, and after a
	/// grow it enables input.
	/// </summary>
	void overDisplay(EZAnimation anim)
	{
		if (onDisplay) {
			displayInstruction(onLevel);
		} 
		else {
			blhKlik = true;
		}
	}
}
