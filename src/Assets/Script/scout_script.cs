/*
 * Runs a rotating sentry on the tile grid. In the level editor a click either creates an item or
 * deletes this scout. In play it sweeps a two-cell window in front of itself and spawns a wolf
 * beside the swine when the swine stands inside it. saveScoutingPosition caches six cells of
 * main.emptyObj and starts checkScouting every 0.2 s. setScouting, the animation callbacks,
 * nextSet and delayChecking form a four-phase loop whose current phase is scoutingSet, and
 * checkScouting reads that phase to choose which cells to test. gotcha writes shared state on
 * main, freezes all scouts and wolves, and delaySetCollider finishes the capture 0.2 s later.
 */
using UnityEngine;
using System.Collections;

public class scout_script : MonoBehaviour
{
	
	/// <summary>
	/// Shared controller, found in Start. Every other method reads or writes it, so it must be set
	/// before any of them runs.
	/// </summary>
	private Main_Script main;
	
	/// <summary>
	/// Six cells in front of the scout, in two rows of three, named in the scout's own frame. The
	/// down row is the scout's own row, so downMid is its own cell. The up row lies one step in the
	/// facing direction. Left and right are mirrored or transposed per facing, so checkScouting can
	/// use the same names for all four facings.
	/// </summary>
	private UIButtonMaxi upLeft;
	private UIButtonMaxi downLeft;
	private UIButtonMaxi upMid;
	private UIButtonMaxi downMid;
	private UIButtonMaxi upRight;
	private UIButtonMaxi downRight;
	
	/// <summary>
	/// Direction string given to the wolf spawned in gotcha; delaySetCollider compares it with
	/// main.arahSwine.
	/// </summary>
	private string arahChaser;
	
	/// <summary>
	/// Object slid along the sweep by setScouting and its callbacks; gotcha freezes it where it
	/// stands.
	/// </summary>
	public UIButtonMaxi track;
	
	/// <summary>
	/// Latest rotation and track animations; gotcha calls End on both for every scout and then
	/// restores the transform.
	/// </summary>
	public AnimateRotation rotateScout;
	public AnimatePosition moveTrack;
	
	/// <summary>
	/// Item type passed to main.createItem when this object is clicked at x -925 in the editor.
	/// </summary>
	public int myType;
	/// <summary>
	/// Grid column and row of the scout, used as [scoutY, scoutX] into main.emptyObj;
	/// saveScoutingPosition also reads the cells one step beyond them on the sides it uses, so
	/// those indices must exist.
	/// </summary>
	public int scoutX;
	public int scoutY;
	/// <summary>
	/// Base facing angle in degrees, chosen from arahScout in saveScoutingPosition.
	/// </summary>
	public int normal;
	/// <summary>
	/// Sweep phase, 1 to 4. Callbacks advance it partway through a phase, so checkScouting sees the
	/// next phase's value during the second half of the animation and the 2 s pause.
	/// </summary>
	public int scoutingSet;
	/// <summary>
	/// Facing: "atas", "bawah", "kiri" or "kanan". Any other value leaves the six cells unset, so
	/// no branch of checkScouting or setScouting runs.
	/// </summary>
	public string arahScout;

	void Awake (){
		if(main == null){
		}
	}
	
	void Start () {
		// Requires a scene object named "Controller" carrying Main_Script.
		main = GameObject.Find("Controller").GetComponent<Main_Script>();
		
		// The click handler is attached only in the editor, so during play clicks on the scout are
		// not routed here.
		if(main.onLevelEditor){
			gameObject.GetComponent<UIButtonMaxi>().SetValueChangedDelegate(this.klikScout);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Acts only while editing and not in play, rotate or patrol mode.
	/// </summary>
	private void klikScout(IUIObject obj){
		if(main.onLevelEditor && !main.startPlay && !main.modeRotate && !main.modePatroli){
		
			// x is rounded before comparing so float drift still matches; at that exact x the
			// click asks main for a new item of myType instead of deleting this one.
			if(Mathf.Round(gameObject.transform.position.x) == -925){
				main.createItem(myType);
			}else{
				// Removes the first matching button from main.scoutInGame before destroying the
				// object, so gotcha's loop over scoutInGame does not reach this scout afterwards.
				for(int a = 0; a < main.scoutInGame.Count; a++){
					if(main.scoutInGame[a] == gameObject.GetComponent<UIButtonMaxi>()){
						main.scoutInGame.RemoveAt(a);
						break;
					}
				}
				Destroy(gameObject);
			}
		}
	}
	
	/// <summary>
	/// Caches the six cells and starts the 0.2 s checkScouting poll. It must run before
	/// checkScouting, because the cells start null, and calling it again adds another repeating
	/// invoke.
	/// </summary>
	public void saveScoutingPosition(){
		// Example for "atas" with scoutX 5 and scoutY 4: the up row is row 3 and the down row is
		// row 4, each over columns 4, 5 and 6, so downMid is [4,5], the scout's own cell.
		if(arahScout == "atas"){
			upLeft = main.emptyObj[scoutY-1,scoutX-1];	downLeft = main.emptyObj[scoutY,scoutX-1];
			upMid = main.emptyObj[scoutY-1,scoutX]; 	downMid = main.emptyObj[scoutY,scoutX];
			upRight = main.emptyObj[scoutY-1,scoutX+1]; downRight = main.emptyObj[scoutY,scoutX+1];
			normal = 0;
		}else if(arahScout == "bawah"){
			// "bawah" mirrors both axes: the up row is scoutY+1 and the left column is scoutX+1,
			// keeping left and right relative to the scout's facing.
			upLeft = main.emptyObj[scoutY+1,scoutX+1];	downLeft = main.emptyObj[scoutY,scoutX+1];
			upMid = main.emptyObj[scoutY+1,scoutX]; 	downMid = main.emptyObj[scoutY,scoutX];
			upRight = main.emptyObj[scoutY+1,scoutX-1]; downRight = main.emptyObj[scoutY,scoutX-1];
			normal = 180;
		}else if(arahScout == "kiri"){
			// Side facings transpose the block. For "kiri" the up cells are in column scoutX-1,
			// going from row scoutY+1 (left) to row scoutY-1 (right).
			upLeft = main.emptyObj[scoutY+1,scoutX-1];	downLeft = main.emptyObj[scoutY+1,scoutX];
			upMid = main.emptyObj[scoutY,scoutX-1]; 	downMid = main.emptyObj[scoutY,scoutX];
			upRight = main.emptyObj[scoutY-1,scoutX-1]; downRight = main.emptyObj[scoutY-1,scoutX];
			normal = 90;
		}else if(arahScout == "kanan"){
			upLeft = main.emptyObj[scoutY-1,scoutX+1];	downLeft = main.emptyObj[scoutY-1,scoutX];
			upMid = main.emptyObj[scoutY,scoutX+1]; 	downMid = main.emptyObj[scoutY,scoutX];
			upRight = main.emptyObj[scoutY+1,scoutX+1]; downRight = main.emptyObj[scoutY+1,scoutX];
			normal = 270;
		}
		
		// The starting angle is the base facing plus 20 degrees, before any sweep rotation runs.
		gameObject.transform.eulerAngles = new Vector3(0,0,normal+20);
		
		// Polls from now every 0.2 s until gotcha calls CancelInvoke on each scout in
		// main.scoutInGame.
		InvokeRepeating("checkScouting",0,.2f);
	}
	
	/// <summary>
	/// Starts one sweep phase chosen by scoutingSet. Phases 1 and 3 run a 0.35 s rotation and a 0.7
	/// s track move together; phases 2 and 4 run a 0.35 s track move. The rotation or first move
	/// ends in a callback that starts a second 0.35 s step and advances scoutingSet. The phase's
	/// track motion ends in nextSet, which waits 2 s and calls this again. Any value other than 1
	/// to 4 starts nothing, and the loop stops.
	/// </summary>
	public void setScouting(){
		if(scoutingSet == 1){
			// Uses ANIM_MODE.By with a vector built from the current angle minus 20. GoToRight,
			// its completion callback, adds a second turn and sets scoutingSet to 2.
			rotateScout = AnimateRotation.Do(gameObject,EZAnimation.ANIM_MODE.By,new Vector3(0,0,gameObject.transform.eulerAngles.z-20),EZAnimation.linear,0.35f,0,null,GoToRight);
			rotateScout.pingPong = false;
			if(arahScout == "atas"){
				// Phase 1 first places the track 64 to the scout's left and one tileSize ahead of
				// it, at z 790, so every loop restarts from the same spot whatever the earlier
				// phases did.
				track.transform.position = new Vector3(gameObject.transform.position.x-64,gameObject.transform.position.y+ConstantScript.tileSize,790);
				moveTrack = AnimatePosition.Do(track.gameObject,EZAnimation.ANIM_MODE.By,new Vector3(track.transform.position.x+ConstantScript.tileSize,track.transform.position.y,track.transform.position.z),EZAnimation.linear,0.700f,0,null,nextSet);
			}else if(arahScout == "bawah"){
				track.transform.position = new Vector3(gameObject.transform.position.x+64,gameObject.transform.position.y-ConstantScript.tileSize,790);
				moveTrack = AnimatePosition.Do(track.gameObject,EZAnimation.ANIM_MODE.By,new Vector3(track.transform.position.x-ConstantScript.tileSize,track.transform.position.y,track.transform.position.z),EZAnimation.linear,0.7f,0,null,nextSet);
			}else if(arahScout == "kiri"){
				track.transform.position = new Vector3(gameObject.transform.position.x-ConstantScript.tileSize,gameObject.transform.position.y-64,790);
				moveTrack = AnimatePosition.Do(track.gameObject,EZAnimation.ANIM_MODE.By,new Vector3(track.transform.position.x,track.transform.position.y+ConstantScript.tileSize,track.transform.position.z),EZAnimation.linear,0.7f,0,null,nextSet);
			}else if(arahScout == "kanan"){
				track.transform.position = new Vector3(gameObject.transform.position.x+ConstantScript.tileSize,gameObject.transform.position.y+64,790);
				moveTrack = AnimatePosition.Do(track.gameObject,EZAnimation.ANIM_MODE.By,new Vector3(track.transform.position.x,track.transform.position.y-ConstantScript.tileSize,track.transform.position.z),EZAnimation.linear,0.7f,0,null,nextSet);
			}
		}else if(scoutingSet == 2){
			// Phase 2 steps the track 64 in the facing direction; GoUp repeats the step and sets
			// scoutingSet to 3.
			if(arahScout == "atas"){
				moveTrack = AnimatePosition.Do(track.gameObject,EZAnimation.ANIM_MODE.By,new Vector3(track.transform.position.x,track.transform.position.y+64,track.transform.position.z),EZAnimation.linear,0.35f,0,null,GoUp);
			}else if(arahScout == "bawah"){
				moveTrack = AnimatePosition.Do(track.gameObject,EZAnimation.ANIM_MODE.By,new Vector3(track.transform.position.x,track.transform.position.y-64,track.transform.position.z),EZAnimation.linear,0.35f,0,null,GoUp);
			}else if(arahScout == "kiri"){
				moveTrack = AnimatePosition.Do(track.gameObject,EZAnimation.ANIM_MODE.By,new Vector3(track.transform.position.x-64,track.transform.position.y,track.transform.position.z),EZAnimation.linear,0.35f,0,null,GoUp);
			}else if(arahScout == "kanan"){
				moveTrack = AnimatePosition.Do(track.gameObject,EZAnimation.ANIM_MODE.By,new Vector3(track.transform.position.x+64,track.transform.position.y,track.transform.position.z),EZAnimation.linear,0.35f,0,null,GoUp);
			}
		}else if(scoutingSet == 3){
			// Phase 3 turns the other way (angle plus 20) and offsets the track by tileSize
			// opposite to phase 1. GoToLeft adds the second turn and sets scoutingSet to 4.
			rotateScout = AnimateRotation.Do(gameObject,EZAnimation.ANIM_MODE.By,new Vector3(0,0,gameObject.transform.eulerAngles.z+20),EZAnimation.linear,0.35f,0,null,GoToLeft);
			
			if(arahScout == "atas"){
				moveTrack = AnimatePosition.Do(track.gameObject,EZAnimation.ANIM_MODE.By,new Vector3(track.transform.position.x-ConstantScript.tileSize,track.transform.position.y,track.transform.position.z),EZAnimation.linear,0.7f,0,null,nextSet);
			}else if(arahScout == "bawah"){
				moveTrack = AnimatePosition.Do(track.gameObject,EZAnimation.ANIM_MODE.By,new Vector3(track.transform.position.x+ConstantScript.tileSize,track.transform.position.y,track.transform.position.z),EZAnimation.linear,0.7f,0,null,nextSet);
			}else if(arahScout == "kiri"){
				moveTrack = AnimatePosition.Do(track.gameObject,EZAnimation.ANIM_MODE.By,new Vector3(track.transform.position.x,track.transform.position.y-ConstantScript.tileSize,track.transform.position.z),EZAnimation.linear,0.7f,0,null,nextSet);
			}else if(arahScout == "kanan"){
				moveTrack = AnimatePosition.Do(track.gameObject,EZAnimation.ANIM_MODE.By,new Vector3(track.transform.position.x,track.transform.position.y+ConstantScript.tileSize,track.transform.position.z),EZAnimation.linear,0.7f,0,null,nextSet);
			}
		}else if(scoutingSet == 4){
			// Phase 4 steps 64 back against the facing direction, undoing phase 2; GoDown repeats
			// the step and resets scoutingSet to 1, closing the loop.
			if(arahScout == "atas"){
				moveTrack = AnimatePosition.Do(track.gameObject,EZAnimation.ANIM_MODE.By,new Vector3(track.transform.position.x,track.transform.position.y-64,track.transform.position.z),EZAnimation.linear,0.35f,0,null,GoDown);
			}else if(arahScout == "bawah"){
				moveTrack = AnimatePosition.Do(track.gameObject,EZAnimation.ANIM_MODE.By,new Vector3(track.transform.position.x,track.transform.position.y+64,track.transform.position.z),EZAnimation.linear,0.35f,0,null,GoDown);
			}else if(arahScout == "kiri"){
				moveTrack = AnimatePosition.Do(track.gameObject,EZAnimation.ANIM_MODE.By,new Vector3(track.transform.position.x+64,track.transform.position.y,track.transform.position.z),EZAnimation.linear,0.35f,0,null,GoDown);
			}else if(arahScout == "kanan"){
				moveTrack = AnimatePosition.Do(track.gameObject,EZAnimation.ANIM_MODE.By,new Vector3(track.transform.position.x-64,track.transform.position.y,track.transform.position.z),EZAnimation.linear,0.35f,0,null,GoDown);
			}
		}
		
	}
	
	/// <summary>
	/// Completion of phase 3's first rotation. It starts a second turn the same way with no
	/// callback, so only the track move's nextSet continues the loop. It moves to phase 4 while the
	/// scout and track are still moving.
	/// </summary>
	void GoToLeft(EZAnimation anim){
			rotateScout = AnimateRotation.Do(gameObject,EZAnimation.ANIM_MODE.By,new Vector3(0,0,gameObject.transform.eulerAngles.z+20),EZAnimation.linear,0.350f,0,null,null);
			rotateScout.pingPong = false;
			scoutingSet++;
	}
	
	/// <summary>
	/// Phase 1 counterpart of GoToLeft: a second turn of angle minus 20, then phase 2.
	/// </summary>
	void GoToRight(EZAnimation anim){
		rotateScout = AnimateRotation.Do(gameObject,EZAnimation.ANIM_MODE.By,new Vector3(0,0,gameObject.transform.eulerAngles.z-20),EZAnimation.linear,0.350f,0,null,null);
		rotateScout.pingPong = false;
		scoutingSet++;
	}
	
	/// <summary>
	/// Second half of phase 2: another 64 step the same way, ending in nextSet. scoutingSet becomes
	/// 3 at once, so checkScouting already tests phase 3's cells during this move.
	/// </summary>
	void  GoUp (EZAnimation anim){
			if(arahScout == "atas"){
				moveTrack = AnimatePosition.Do(track.gameObject,EZAnimation.ANIM_MODE.By,new Vector3(track.transform.position.x,track.transform.position.y+64,track.transform.position.z),EZAnimation.linear,0.35f,0,null,nextSet);
			}else if(arahScout == "bawah"){
				moveTrack = AnimatePosition.Do(track.gameObject,EZAnimation.ANIM_MODE.By,new Vector3(track.transform.position.x,track.transform.position.y-64,track.transform.position.z),EZAnimation.linear,0.35f,0,null,nextSet);
			}else if(arahScout == "kiri"){
				moveTrack = AnimatePosition.Do(track.gameObject,EZAnimation.ANIM_MODE.By,new Vector3(track.transform.position.x-64,track.transform.position.y,track.transform.position.z),EZAnimation.linear,0.35f,0,null,nextSet);
			}else if(arahScout == "kanan"){
				moveTrack = AnimatePosition.Do(track.gameObject,EZAnimation.ANIM_MODE.By,new Vector3(track.transform.position.x+64,track.transform.position.y,track.transform.position.z),EZAnimation.linear,0.35f,0,null,nextSet);
			}
		scoutingSet++;
	}
	
	/// <summary>
	/// Second half of phase 4. It resets scoutingSet to 1 rather than incrementing, which keeps the
	/// phase within 1 to 4.
	/// </summary>
	void GoDown (EZAnimation anim){
			if(arahScout == "atas"){
				moveTrack = AnimatePosition.Do(track.gameObject,EZAnimation.ANIM_MODE.By,new Vector3(track.transform.position.x,track.transform.position.y-64,track.transform.position.z),EZAnimation.linear,0.35f,0,null,nextSet);
			}else if(arahScout == "bawah"){
				moveTrack = AnimatePosition.Do(track.gameObject,EZAnimation.ANIM_MODE.By,new Vector3(track.transform.position.x,track.transform.position.y+64,track.transform.position.z),EZAnimation.linear,0.35f,0,null,nextSet);
			}else if(arahScout == "kiri"){
				moveTrack = AnimatePosition.Do(track.gameObject,EZAnimation.ANIM_MODE.By,new Vector3(track.transform.position.x+64,track.transform.position.y,track.transform.position.z),EZAnimation.linear,0.35f,0,null,nextSet);
			}else if(arahScout == "kanan"){
				moveTrack = AnimatePosition.Do(track.gameObject,EZAnimation.ANIM_MODE.By,new Vector3(track.transform.position.x-64,track.transform.position.y,track.transform.position.z),EZAnimation.linear,0.35f,0,null,nextSet);
			}
		scoutingSet = 1;
	}
	
	/// <summary>
	/// Ends every phase. `this != null` uses Unity's overloaded comparison, which is false once the
	/// component is destroyed, so a callback arriving after Destroy does nothing. The loop also
	/// stops while main.stopcek is set or the object is inactive.
	/// </summary>
	void nextSet(EZAnimation anim){
		if(this!=null){
			if(!main.stopcek){
				if(gameObject.active){
					if(!main.stopcek){
						StartCoroutine(delayChecking());
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Two-second pause between phases. gotcha's StopAllCoroutines cancels a pending wait.
	/// </summary>
	IEnumerator delayChecking(){
		yield return new WaitForSeconds(2.0f);
		// stopcek is read again because it may have changed during the wait.
		if(!main.stopcek){
			setScouting();
		}
	}
	
	/// <summary>
	/// Checks whether the swine is in the pair of cells the current phase covers. Phase 1 uses
	/// downLeft and downMid, phase 2 downMid and downRight, phase 3 upMid and upRight, and phase 4
	/// upLeft and upMid. Each case needs the swine's world position within 64 of the pair's box and
	/// its map cell not equal to 8. main.koorSwineY/X must also match the grid cell
	/// main.checkMatrix gives for either cell. Only a full match calls gotcha.
	/// </summary>
	void checkScouting(){
		if(scoutingSet == 1){
			if(arahScout == "atas"){
				// For "atas" the two cells share a row, so x runs from downLeft-64 to downMid+64.
				// Example: downLeft at x 100 and downMid at x 228 accept a swine strictly between
				// 36 and 292.
				if(downLeft.transform.position.x - 64 < main.swine.transform.position.x){
					if(downMid.transform.position.x + 64 > main.swine.transform.position.x){
						if(downLeft.transform.position.y + 64 > main.swine.transform.position.y){
							if(downLeft.transform.position.y - 64 < main.swine.transform.position.y){
								// The position box is only a coarse filter. A swine whose own map
								// cell holds 8 is never detected, and the grid comparison below
								// makes the final decision.
								if(main.map[main.koorSwineY,main.koorSwineX] != 8){
									if((main.koorSwineY == main.checkMatrix(downLeft.transform.position.y,"y") && main.koorSwineX == main.checkMatrix(downLeft.transform.position.x,"x")) ||
									   (main.koorSwineY == main.checkMatrix(downMid.transform.position.y,"y") && main.koorSwineX == main.checkMatrix(downMid.transform.position.x,"x"))){
										gotcha();
									}
								}
							}
						}
					}
				}
			}else if(arahScout == "bawah"){
				// "bawah" mirrors columns, so downMid has the smaller x and the x bounds swap.
				if(downMid.transform.position.x - 64 < main.swine.transform.position.x){
					if(downLeft.transform.position.x + 64 > main.swine.transform.position.x){
						if(downLeft.transform.position.y + 64 > main.swine.transform.position.y){
							if(downLeft.transform.position.y - 64 < main.swine.transform.position.y){
								if(main.map[main.koorSwineY,main.koorSwineX] != 8){
									if((main.koorSwineY == main.checkMatrix(downLeft.transform.position.y,"y") && main.koorSwineX == main.checkMatrix(downLeft.transform.position.x,"x")) ||
									   (main.koorSwineY == main.checkMatrix(downMid.transform.position.y,"y") && main.koorSwineX == main.checkMatrix(downMid.transform.position.x,"x"))){
										gotcha();
									}
								}
							}
						}
					}
				}
			}else if(arahScout == "kiri"){
				// Side facings put the pair in one column, so the y range runs from the lower cell
				// minus 64 to the higher one plus 64, and both x bounds come from that column.
				if(downLeft.transform.position.x - 64 < main.swine.transform.position.x){
					if(downMid.transform.position.x + 64 > main.swine.transform.position.x){
						if(downMid.transform.position.y + 64 > main.swine.transform.position.y){
							if(downLeft.transform.position.y - 64 < main.swine.transform.position.y){
								if(main.map[main.koorSwineY,main.koorSwineX] != 8){
									if((main.koorSwineY == main.checkMatrix(downLeft.transform.position.y,"y") && main.koorSwineX == main.checkMatrix(downLeft.transform.position.x,"x")) ||
									   (main.koorSwineY == main.checkMatrix(downMid.transform.position.y,"y") && main.koorSwineX == main.checkMatrix(downMid.transform.position.x,"x"))){
										gotcha();
									}
								}
							}
						}
					}
				}
			}else if(arahScout == "kanan"){
				if(downLeft.transform.position.x - 64 < main.swine.transform.position.x){
					if(downMid.transform.position.x + 64 > main.swine.transform.position.x){
						if(downLeft.transform.position.y + 64 > main.swine.transform.position.y){
							if(downMid.transform.position.y - 64 < main.swine.transform.position.y){
								if(main.map[main.koorSwineY,main.koorSwineX] != 8){
									if((main.koorSwineY == main.checkMatrix(downLeft.transform.position.y,"y") && main.koorSwineX == main.checkMatrix(downLeft.transform.position.x,"x")) ||
									   (main.koorSwineY == main.checkMatrix(downMid.transform.position.y,"y") && main.koorSwineX == main.checkMatrix(downMid.transform.position.x,"x"))){
										gotcha();
									}
								}
							}
						}
					}
				}
			}
			
		}else if(scoutingSet == 2){
			// Phase 2 shifts the pair one cell across to downMid and downRight, with the same
			// checks.
			if(arahScout == "atas"){
				if(downMid.transform.position.x - 64 < main.swine.transform.position.x){
					if(downRight.transform.position.x + 64 > main.swine.transform.position.x){
						if(downMid.transform.position.y + 64 > main.swine.transform.position.y){
							if(downMid.transform.position.y - 64 < main.swine.transform.position.y){
								if(main.map[main.koorSwineY,main.koorSwineX] != 8){
									if((main.koorSwineY == main.checkMatrix(downMid.transform.position.y,"y") && main.koorSwineX == main.checkMatrix(downMid.transform.position.x,"x")) ||
									   (main.koorSwineY == main.checkMatrix(downRight.transform.position.y,"y") && main.koorSwineX == main.checkMatrix(downRight.transform.position.x,"x"))){
										gotcha();
									}
								}
							}
						}
					}
				}
			}else if(arahScout == "bawah"){
				if(downRight.transform.position.x - 64 < main.swine.transform.position.x){
					if(downMid.transform.position.x + 64 > main.swine.transform.position.x){
						if(downMid.transform.position.y + 64 > main.swine.transform.position.y){
							if(downMid.transform.position.y - 64 < main.swine.transform.position.y){
								if(main.map[main.koorSwineY,main.koorSwineX] != 8){
									if((main.koorSwineY == main.checkMatrix(downMid.transform.position.y,"y") && main.koorSwineX == main.checkMatrix(downMid.transform.position.x,"x")) ||
									   (main.koorSwineY == main.checkMatrix(downRight.transform.position.y,"y") && main.koorSwineX == main.checkMatrix(downRight.transform.position.x,"x"))){
										gotcha();
									}
								}
							}
						}
					}
				}
			}else if(arahScout == "kiri"){
				if(downMid.transform.position.x - 64 < main.swine.transform.position.x){
					if(downRight.transform.position.x + 64 > main.swine.transform.position.x){
						if(downRight.transform.position.y + 64 > main.swine.transform.position.y){
							if(downMid.transform.position.y - 64 < main.swine.transform.position.y){
								if(main.map[main.koorSwineY,main.koorSwineX] != 8){
									if((main.koorSwineY == main.checkMatrix(downMid.transform.position.y,"y") && main.koorSwineX == main.checkMatrix(downMid.transform.position.x,"x")) ||
									   (main.koorSwineY == main.checkMatrix(downRight.transform.position.y,"y") && main.koorSwineX == main.checkMatrix(downRight.transform.position.x,"x"))){
										gotcha();
									}
								}
							}
						}
					}
				}
			}else if(arahScout == "kanan"){
				if(downMid.transform.position.x - 64 < main.swine.transform.position.x){
					if(downRight.transform.position.x + 64 > main.swine.transform.position.x){
						if(downMid.transform.position.y + 64 > main.swine.transform.position.y){
							if(downRight.transform.position.y - 64 < main.swine.transform.position.y){
								if(main.map[main.koorSwineY,main.koorSwineX] != 8){
									if((main.koorSwineY == main.checkMatrix(downMid.transform.position.y,"y") && main.koorSwineX == main.checkMatrix(downMid.transform.position.x,"x")) ||
									   (main.koorSwineY == main.checkMatrix(downRight.transform.position.y,"y") && main.koorSwineX == main.checkMatrix(downRight.transform.position.x,"x"))){
										gotcha();
									}
								}
							}
						}
					}
				}
			}
			
		}else if(scoutingSet == 3){
			// Phases 3 and 4 test the up row, one step ahead in the facing direction.
			if(arahScout == "atas"){
				if(upMid.transform.position.x - 64 < main.swine.transform.position.x){
					if(upRight.transform.position.x + 64 > main.swine.transform.position.x){
						if(upMid.transform.position.y + 64 > main.swine.transform.position.y){
							if(upMid.transform.position.y - 64 < main.swine.transform.position.y){
								if(main.map[main.koorSwineY,main.koorSwineX] != 8){
									if((main.koorSwineY == main.checkMatrix(upMid.transform.position.y,"y") && main.koorSwineX == main.checkMatrix(upMid.transform.position.x,"x")) ||
									   (main.koorSwineY == main.checkMatrix(upRight.transform.position.y,"y") && main.koorSwineX == main.checkMatrix(upRight.transform.position.x,"x"))){
										gotcha();
									}
								}
							}
						}
					}
				}
			}else if(arahScout == "bawah"){
				if(upRight.transform.position.x - 64 < main.swine.transform.position.x){
					if(upMid.transform.position.x + 64 > main.swine.transform.position.x){
						if(upMid.transform.position.y + 64 > main.swine.transform.position.y){
							if(upMid.transform.position.y - 64 < main.swine.transform.position.y){
								if(main.map[main.koorSwineY,main.koorSwineX] != 8){
									if((main.koorSwineY == main.checkMatrix(upMid.transform.position.y,"y") && main.koorSwineX == main.checkMatrix(upMid.transform.position.x,"x")) ||
									   (main.koorSwineY == main.checkMatrix(upRight.transform.position.y,"y") && main.koorSwineX == main.checkMatrix(upRight.transform.position.x,"x"))){
										gotcha();
									}
								}
							}
						}
					}
				}
			}else if(arahScout == "kiri"){
				if(upMid.transform.position.x - 64 < main.swine.transform.position.x){
					if(upRight.transform.position.x + 64 > main.swine.transform.position.x){
						if(upRight.transform.position.y + 64 > main.swine.transform.position.y){
							if(upMid.transform.position.y - 64 < main.swine.transform.position.y){
								if(main.map[main.koorSwineY,main.koorSwineX] != 8){
									if((main.koorSwineY == main.checkMatrix(upMid.transform.position.y,"y") && main.koorSwineX == main.checkMatrix(upMid.transform.position.x,"x")) ||
									   (main.koorSwineY == main.checkMatrix(upRight.transform.position.y,"y") && main.koorSwineX == main.checkMatrix(upRight.transform.position.x,"x"))){
										gotcha();
									}
								}
							}
						}
					}
				}
			}else if(arahScout == "kanan"){
				if(upMid.transform.position.x - 64 < main.swine.transform.position.x){
					if(upRight.transform.position.x + 64 > main.swine.transform.position.x){
						if(upMid.transform.position.y + 64 > main.swine.transform.position.y){
							if(upRight.transform.position.y - 64 < main.swine.transform.position.y){
								if(main.map[main.koorSwineY,main.koorSwineX] != 8){
									if((main.koorSwineY == main.checkMatrix(upMid.transform.position.y,"y") && main.koorSwineX == main.checkMatrix(upMid.transform.position.x,"x")) ||
									   (main.koorSwineY == main.checkMatrix(upRight.transform.position.y,"y") && main.koorSwineX == main.checkMatrix(upRight.transform.position.x,"x"))){
										gotcha();
									}
								}
							}
						}
					}
				}
			}
			
		}else if(scoutingSet == 4){

			// Phase 4 tests upLeft and upMid, the up-row twin of phase 1.
			if(arahScout == "atas"){
				if(upLeft.transform.position.x - 64 < main.swine.transform.position.x){
					if(upMid.transform.position.x + 64 > main.swine.transform.position.x){
						if(upLeft.transform.position.y + 64 > main.swine.transform.position.y){
							if(upLeft.transform.position.y - 64 < main.swine.transform.position.y){
								if(main.map[main.koorSwineY,main.koorSwineX] != 8){
									if((main.koorSwineY == main.checkMatrix(upLeft.transform.position.y,"y") && main.koorSwineX == main.checkMatrix(upLeft.transform.position.x,"x")) ||
									   (main.koorSwineY == main.checkMatrix(upMid.transform.position.y,"y") && main.koorSwineX == main.checkMatrix(upMid.transform.position.x,"x"))){
										gotcha();
									}
								}
							}
						}
					}
				}
			}else if(arahScout == "bawah"){
				if(upMid.transform.position.x - 64 < main.swine.transform.position.x){
					if(upLeft.transform.position.x + 64 > main.swine.transform.position.x){
						if(upLeft.transform.position.y + 64 > main.swine.transform.position.y){
							if(upLeft.transform.position.y - 64 < main.swine.transform.position.y){
								if(main.map[main.koorSwineY,main.koorSwineX] != 8){
									if((main.koorSwineY == main.checkMatrix(upLeft.transform.position.y,"y") && main.koorSwineX == main.checkMatrix(upLeft.transform.position.x,"x")) ||
									   (main.koorSwineY == main.checkMatrix(upMid.transform.position.y,"y") && main.koorSwineX == main.checkMatrix(upMid.transform.position.x,"x"))){
										gotcha();
									}
								}
							}
						}
					}
				}
			}else if(arahScout == "kiri"){
				if(upLeft.transform.position.x - 64 < main.swine.transform.position.x){
					if(upMid.transform.position.x + 64 > main.swine.transform.position.x){
						if(upMid.transform.position.y + 64 > main.swine.transform.position.y){
							if(upLeft.transform.position.y - 64 < main.swine.transform.position.y){
								if(main.map[main.koorSwineY,main.koorSwineX] != 8){
									if((main.koorSwineY == main.checkMatrix(upLeft.transform.position.y,"y") && main.koorSwineX == main.checkMatrix(upLeft.transform.position.x,"x")) ||
									   (main.koorSwineY == main.checkMatrix(upMid.transform.position.y,"y") && main.koorSwineX == main.checkMatrix(upMid.transform.position.x,"x"))){
										gotcha();
									}
								}
							}
						}
					}
				}
			}else if(arahScout == "kanan"){
				if(upLeft.transform.position.x - 64 < main.swine.transform.position.x){
					if(upMid.transform.position.x + 64 > main.swine.transform.position.x){
						if(upLeft.transform.position.y + 64 > main.swine.transform.position.y){
							if(upMid.transform.position.y - 64 < main.swine.transform.position.y){
								if(main.map[main.koorSwineY,main.koorSwineX] != 8){
									if((main.koorSwineY == main.checkMatrix(upLeft.transform.position.y,"y") && main.koorSwineX == main.checkMatrix(upLeft.transform.position.x,"x")) ||
									   (main.koorSwineY == main.checkMatrix(upMid.transform.position.y,"y") && main.koorSwineX == main.checkMatrix(upMid.transform.position.x,"x"))){
										gotcha();
									}
								}
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Called when a scout sees the swine. It clears the drawn path and input, then looks for a
	/// free cell beside the swine. If one exists, it spawns a wolf there facing the swine, freezes
	/// all scouts and existing wolves, and schedules delaySetCollider. If none exists, it undoes
	/// caughtUp and hands control back.
	/// </summary>
	void gotcha(){
		print ("gotcha");
		
		// Destroys each drawn line object, skipping null entries.
		for(int a = 0; a < main.myLine.Count; a++){
			if(main.myLine[a] != null){
				Destroy(main.myLine[a].gameObject);
			}
		}
		
		// Flags the capture and blocks clicking and moving; arrow and jalur are cleared so no
		// queued move resumes.
		main.caughtUp = true;
		
		main.blhKlik = false;
		main.blhGerak = false;
		main.keyPress = false;
		main.arrow = "";
		main.jalur.Clear();
		
		// Candidate wolf cells sit in fixed slots: 0 above (row-1), 1 below, 2 left, 3 right. A
		// slot is filled when the cell is inside the grid (rows 0 to l-1, columns 0 to p-1) and
		// its map value is 0, 11, 12, 13, 14 or 20, or 4 with its mapObj button on frame 0. Other
		// slots stay null.
		UIButtonMaxi[] pilihJalan = new UIButtonMaxi[4];
		if(main.koorSwineY-1 >= 0){
			if(main.map[main.koorSwineY-1,main.koorSwineX] == 0 || 
			   (main.map[main.koorSwineY-1,main.koorSwineX] == 4 && main.mapObj[main.koorSwineY-1,main.koorSwineX].GetComponent<UIButtonMaxi>().GetCurrentFrame() == 0) || 
			   (main.map[main.koorSwineY-1,main.koorSwineX] == 11 || main.map[main.koorSwineY-1,main.koorSwineX] == 12 || main.map[main.koorSwineY-1,main.koorSwineX] == 13  || 
			main.map[main.koorSwineY-1,main.koorSwineX] == 14  || main.map[main.koorSwineY-1,main.koorSwineX] == 20)
			  ){
				pilihJalan[0] = main.emptyObj[main.koorSwineY-1,main.koorSwineX];
			}
		}
		
		if(main.koorSwineY+1 <= main.l-1){
			if(main.map[main.koorSwineY+1,main.koorSwineX] == 0 || 
			   (main.map[main.koorSwineY+1,main.koorSwineX] == 4 && main.mapObj[main.koorSwineY+1,main.koorSwineX].GetComponent<UIButtonMaxi>().GetCurrentFrame() == 0) || 
			   (main.map[main.koorSwineY+1,main.koorSwineX] == 11 || main.map[main.koorSwineY+1,main.koorSwineX] == 12 || main.map[main.koorSwineY+1,main.koorSwineX] == 13 || 
			main.map[main.koorSwineY+1,main.koorSwineX] == 14 || main.map[main.koorSwineY+1,main.koorSwineX] == 20)
			  ){
				pilihJalan[1] = main.emptyObj[main.koorSwineY+1,main.koorSwineX];
			}
		}
		
		if(main.koorSwineX-1 >= 0){
			if(main.map[main.koorSwineY,main.koorSwineX-1] == 0 || 
			   (main.map[main.koorSwineY,main.koorSwineX-1] == 4 && main.mapObj[main.koorSwineY,main.koorSwineX-1].GetComponent<UIButtonMaxi>().GetCurrentFrame() == 0) || 
			   (main.map[main.koorSwineY,main.koorSwineX-1] == 11 || main.map[main.koorSwineY,main.koorSwineX-1] == 12 || main.map[main.koorSwineY,main.koorSwineX-1] == 13 || 
			main.map[main.koorSwineY,main.koorSwineX-1] == 14 || main.map[main.koorSwineY,main.koorSwineX-1] == 20)
			  ){
				pilihJalan[2] = main.emptyObj[main.koorSwineY,main.koorSwineX-1];
			}
		}
		
		if(main.koorSwineX+1 <= main.p-1){
			if(main.map[main.koorSwineY,main.koorSwineX+1] == 0 || 
			   (main.map[main.koorSwineY,main.koorSwineX+1] == 4 && main.mapObj[main.koorSwineY,main.koorSwineX+1].GetComponent<UIButtonMaxi>().GetCurrentFrame() == 0) ||
			   (main.map[main.koorSwineY,main.koorSwineX+1] == 11 || main.map[main.koorSwineY,main.koorSwineX+1] == 12 || main.map[main.koorSwineY,main.koorSwineX+1] == 13 || 
			main.map[main.koorSwineY,main.koorSwineX+1] == 14 || main.map[main.koorSwineY,main.koorSwineX+1] == 20)
			  ){
				pilihJalan[3] = main.emptyObj[main.koorSwineY,main.koorSwineX+1];
			}
		}
		
		// Ten swaps of two random slots shuffle the order; integer Random.Range excludes 4, giving
		// indices 0 to 3. The first non-null slot below is therefore a random free neighbour, and
		// a swap that picks the same slot twice changes nothing.
		for (int a = 0; a < 10; a++) {
			int index1 = Random.Range(0,4);
			int index2 = Random.Range(0,4);
			UIButtonMaxi tempGO = pilihJalan[index1];
			pilihJalan[index1] = pilihJalan[index2];
			pilihJalan[index2] = tempGO;
		}
		
		// Only the first free slot is used, so at most one wolf spawns per capture.
		bool spawnWolf = false;
		for(int i = 0; i < 4; i++){
			if(pilihJalan[i] != null){
				// Loads the wolf prefab from Resources and places it on the chosen cell at z 799;
				// it is kept in main.chaser, which delaySetCollider reads.
				main.chaser = Instantiate(Resources.Load("InGame/wolf", typeof(UIButtonMaxi)), new Vector3(pilihJalan[i].transform.position.x,pilihJalan[i].transform.position.y,799), Quaternion.identity) as UIButtonMaxi;
				
				// The cast applies to the absolute value before the division by tileSize. The row
				// uses y minus yLatarNow and the column uses x plus xLatarNow. Example: a y three
				// tiles below yLatarNow gives row 3.
				main.chaser.gameObject.GetComponent<wolf_script>().koorWolfY = (int)Mathf.Abs(main.chaser.transform.position.y - main.yLatarNow) / ConstantScript.tileSize;
				main.chaser.gameObject.GetComponent<wolf_script>().koorWolfX = (int)Mathf.Abs(main.chaser.transform.position.x + main.xLatarNow) / ConstantScript.tileSize;
				
				// In gameMode 2 the second UIButtonMaxi found in the wolf's hierarchy is set to
				// frame 1.
				if(main.gameMode == 2){
					UIButtonMaxi[] cekSprite = main.chaser.gameObject.GetComponentsInChildren<UIButtonMaxi>();
					cekSprite[1].gotoAndStop(1);
				}
				
				// x is compared first, and only when the rounded x values match is y compared. A
				// wolf left of the swine turns to 90 and gets "kanan"; one to the right gets 270
				// and "kiri". One below gets 180 and "atas"; one above gets 0 and "bawah".
				// arahChaser keeps the same value.
				if(Mathf.Round(main.chaser.transform.position.x) != Mathf.Round(main.emptyObj[main.koorSwineY,main.koorSwineX].transform.position.x)){
					if(main.chaser.transform.position.x < main.emptyObj[main.koorSwineY,main.koorSwineX].transform.position.x){
						main.chaser.transform.eulerAngles = new Vector3(0,0,90);
						arahChaser = main.chaser.gameObject.GetComponent<wolf_script>().arahWolf = "kanan";
					}else if(main.chaser.transform.position.x > main.emptyObj[main.koorSwineY,main.koorSwineX].transform.position.x){
						main.chaser.transform.eulerAngles = new Vector3(0,0,270);
						arahChaser = main.chaser.gameObject.GetComponent<wolf_script>().arahWolf = "kiri";
					}
				}else if(Mathf.Round(main.chaser.transform.position.y) != Mathf.Round(main.emptyObj[main.koorSwineY,main.koorSwineX].transform.position.y)){
					if(main.chaser.transform.position.y < main.emptyObj[main.koorSwineY,main.koorSwineX].transform.position.y){
						main.chaser.transform.eulerAngles = new Vector3(0,0,180);
						arahChaser = main.chaser.gameObject.GetComponent<wolf_script>().arahWolf = "atas";
					}else if(main.chaser.transform.position.y > main.emptyObj[main.koorSwineY,main.koorSwineX].transform.position.y){
						main.chaser.transform.eulerAngles = new Vector3(0,0,0);
						arahChaser = main.chaser.gameObject.GetComponent<wolf_script>().arahWolf = "bawah";
					}
				}

				spawnWolf = true;
				break;
			}
		}
		
		// Freezes every scout and wolf in place before the chase setup.
		if(spawnWolf){
			for(int i = 0; i < main.scoutInGame.Count; i++){
				scout_script obj = main.scoutInGame[i].GetComponent<scout_script>();
				
				// Stops detection and the phase loop on every listed scout, including this one, so
				// no second gotcha fires.
				obj.CancelInvoke("checkScouting");
				obj.StopAllCoroutines();
				// End may jump an animation to its final values, so the track position and scout
				// angle are saved first and written back afterwards, leaving each where it stood
				// at capture.
				float tempX = obj.track.transform.position.x, tempY = obj.track.transform.position.y;
				obj.moveTrack.End();
				
				obj.track.transform.position = new Vector3(tempX,tempY,obj.track.transform.position.z);
				
				float tempRot = main.scoutInGame[i].transform.eulerAngles.z;
				obj.rotateScout.End();
				
				main.scoutInGame[i].transform.eulerAngles = new Vector3(0,0,tempRot);
			}
			
			// Existing wolves have their coroutines stopped and patrol, return and discovered
			// flags cleared. They are frozen the same way and then shown on frame 0; animWolf is
			// null-checked because a wolf may not be animating.
			for(int j = 0; j < main.wolfInGame.Count; j++){
				main.wolfInGame[j].gameObject.GetComponent<wolf_script>().StopAllCoroutines();
				main.wolfInGame[j].gameObject.GetComponent<wolf_script>().blhPatroli = false;
				main.wolfInGame[j].gameObject.GetComponent<wolf_script>().balikPos = false;
				main.wolfInGame[j].gameObject.GetComponent<wolf_script>().discovered = false;
				
				float tempX = main.wolfInGame[j].gameObject.transform.position.x;
				float tempY = main.wolfInGame[j].gameObject.transform.position.y;
				
				if(main.wolfInGame[j].gameObject.GetComponent<wolf_script>().animWolf != null){
					main.wolfInGame[j].gameObject.GetComponent<wolf_script>().animWolf.End();
				}
				
				main.wolfInGame[j].gameObject.transform.position = new Vector3(tempX,tempY,main.wolfInGame[j].gameObject.transform.position.z);
				main.wolfInGame[j].gameObject.GetComponent<UIButtonMaxi>().gotoAndStop(0);
			}
			
			
		
			if(this!=null){
				StartCoroutine(delaySetCollider());
			}
			// The new wolf is added only after the freeze loop, so it is not stopped with the
			// others.
			main.wolfInGame.Add(main.chaser);
		}else{
			// With no free neighbour the capture is dropped and clicks are allowed again. main's
			// quietSwine repeat is cancelled and restarted with a 5 s delay and 7 s period, so it
			// does not run twice. Scouts keep sweeping because none were frozen on this path.
			main.caughtUp = false;
			main.CancelInvoke("quietSwine");
			main.InvokeRepeating("quietSwine",5,7);
			main.blhKlik = true;
		}
	}
	
	/// <summary>
	/// 0.2 s after a spawn, it walks the swine back to its cell centre unless the wolf sits in the
	/// cell the swine was heading into, then enables the wolf's colliders.
	/// </summary>
	IEnumerator delaySetCollider(){
		yield return new WaitForSeconds(0.2f);
		// && binds tighter than ||, so this is four direction pairs. A pair is false only when the
		// wolf faces the way a wolf directly ahead would face; for example, a wolf above the swine
		// faces "bawah". An arahSwine outside the four values makes the whole test false.
		if(main.arahSwine == "atas" && arahChaser != "bawah" ||
				  	   main.arahSwine == "bawah" && arahChaser != "atas" ||
				       main.arahSwine == "kiri" && arahChaser != "kanan" ||
				       main.arahSwine == "kanan" && arahChaser != "kiri"){
			// Duration at 180 units per second from the swine's offset to its cell centre, with dx
			// and dy summed. Example: dx 90 and dy 0 gives 0.5 s.
			float sec = Mathf.Abs((main.swine.transform.position.x - main.emptyObj[main.koorSwineY,main.koorSwineX].transform.position.x +
								  main.swine.transform.position.y - main.emptyObj[main.koorSwineY,main.koorSwineX].transform.position.y) / 180);
				
			// Animates To the absolute cell centre, keeping the swine's z, and calls dontMove on
			// arrival.
			main.animSwine = AnimatePosition.Do(main.swine.gameObject, EZAnimation.ANIM_MODE.To, 
											new Vector3(main.emptyObj[main.koorSwineY,main.koorSwineX].transform.position.x,
														main.emptyObj[main.koorSwineY,main.koorSwineX].transform.position.y,
														main.swine.transform.position.z), 
											EZAnimation.linear, sec, 0,null,
											dontMove);
			main.swine.playAnimCode("jalan");
			if(SaveValue.Instance.SOUND){
				main.SC.playJalan();
			}
		}
		
		// Child colliders are addressed by index: entries 1 to 3 are enabled, and entry 3 becomes
		// a box 1300 tall centred 650 below. This depends on the wolf prefab keeping that collider
		// order.
		BoxCollider[] tempArr = main.chaser.gameObject.GetComponentsInChildren<BoxCollider>();
		tempArr[1].collider.enabled = true;
		tempArr[2].collider.enabled = true;
		tempArr[3].collider.enabled = true;
		tempArr[3].center = new Vector3(0,-650,0);
		tempArr[3].size = new Vector3(80,1300,5);
	}

	
	/// <summary>
	/// Runs when the swine reaches its cell centre. It clears main.animSwine, shows frame 0, and
	/// keeps clicking, keys and movement blocked because the capture still stands.
	/// </summary>
	void dontMove(EZAnimation anim){
		main.animSwine = null;
		main.swine.gotoAndStop(0);
		main.blhKlik = false;
		main.keyPress = false;
		main.blhGerak = false;
		main.arrow = "";
	}
}
