/*
 * Keeps a laser beam's drawn length and trigger volume in step with whatever blocks it on the
 * level grid. The beam's direction comes from arahLaser on the parent's laser_script, one of
 * "atas", "bawah", "kiri" or "kanan". The trigger callbacks filter colliders by name and by
 * Main_Script flags, then compare the object's position with objekPos, the last recorded blocker.
 * enterCekLaser maps the hit to a grid cell and, if that cell holds a blocking code, shortens the
 * beam to it; when the blocker is the swine it also runs the level-failed sequence. exitCekLaser
 * stretches the beam back out to the border object in secEmptyObj.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The parent object must carry a laser_script, because every path reads its direction and grid
/// coordinates from there.
/// </summary>
public class laserCheck : MonoBehaviour {
	Main_Script main;
	/// <summary>
	/// Grid column and row of the object being tested, filled in by enterCekLaser.
	/// </summary>
	int getX, getY;
	int tempX, tempY;
	/// <summary>
	/// Collider currently blocking the beam; it is null after an exit or when an enter finds no
	/// blocking cell.
	/// </summary>
	public Collider objekCol;
	/// <summary>
	/// Set while a check has just run, and cleared 0.3 s later by delayFinishCek1, so enter and
	/// stay checks cannot run again in the meantime.
	/// </summary>
	public bool onCek;
	/// <summary>
	/// Position of the last blocker; exitCekLaser pushes it out to ±1000 so that any object passes
	/// the direction comparisons that follow.
	/// </summary>
	public Vector3 objekPos;
	/// <summary>
	/// line1 is read but never assigned in this file; line2 holds the beam's current far end.
	/// </summary>
	public Vector3 line1, line2;

	// Use this for initialization
	void Start () {
		// Requires a GameObject named Controller that carries Main_Script.
		main = GameObject.Find("Controller").GetComponent<Main_Script>();
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider obj){
		if(main.startPlay == true && main.stopcek == false){
			// Cleared on every qualifying enter and set again only if enterCekLaser finds a
			// blocking cell.
			objekCol = null;
			// Because && binds tighter than ||, the name filters and onCek guard only the first
			// alternative; the justOn and swine alternatives are each enough on their own.
			if(obj.name != "lineRenderer(Clone)" &&
				obj.name != "wolf(Clone)" &&
				obj.name != "checkLeft" &&
				obj.name != "checkRight" &&
				obj.name != "wolf's shadow" &&
				obj.name != "swine" &&
				!main.stopcek &&
				obj.name != "box's shadow(Clone)" &&
				obj.name != "swine's shadow1" &&
				obj.name != "swine's shadow2" &&
				obj.name != "check" &&
				onCek == false &&
				(main.laserOn == true && main.justOn == false) || (main.justOn == true && obj.name != "box's shadow(Clone)") || (obj.name == "swine" && main.laserOn == true && main.isTransporting == false)){
				
				if(onCek == false){
					string arahLaserKu = transform.parent.GetComponent<laser_script>().arahLaser;
					// For "atas", only an object strictly below the last blocker is taken. For
					// example, with objekPos.y 200, an object at 136 passes and one at 264 is
					// ignored.
					if(arahLaserKu == "atas"){
						if(obj.transform.position.y != objekPos.y){
							if(obj.transform.position.y <= objekPos.y){
								enterCekLaser(obj);
							}
						}
					}else if(arahLaserKu == "bawah"){
						if(obj.transform.position.y != objekPos.y){
							if(obj.transform.position.y >= objekPos.y){
								enterCekLaser(obj);
							}
						}
					}else if(arahLaserKu == "kiri"){
						// For "kiri" the test is mirrored: an object must sit at a larger x than
						// the last blocker.
						if(obj.transform.position.x != objekPos.x){
							if(obj.transform.position.x >= objekPos.x){
								enterCekLaser(obj);
							}
						}
					}else if(arahLaserKu == "kanan"){
						if(obj.transform.position.x != objekPos.x){
							if(obj.transform.position.x <= objekPos.x){
								enterCekLaser(obj);
							}
						}
					}
				}
				
			}
		}
	}

	/// <summary>
	/// Unlike enter, this has no startPlay check and no strict-inequality check, so an object
	/// resting at objekPos is checked again each frame once onCek clears.
	/// </summary>
	void OnTriggerStay(Collider obj){
		if(obj.name != "lineRenderer(Clone)" &&
			obj.name != "wolf(Clone)" &&
			obj.name != "checkLeft" &&
			obj.name != "checkRight" &&
			obj.name != "wolf's shadow" &&
			obj.name != "swine" &&
			!main.stopcek &&
			obj.name != "box's shadow(Clone)" &&
			obj.name != "swine's shadow1" &&
			obj.name != "swine's shadow2" &&
			obj.name != "check" &&
			onCek == false &&
			(main.laserOn == true && main.justOn == false) || (main.justOn == true && obj.name != "box's shadow(Clone)") || (obj.name == "swine" && main.laserOn == true && main.isTransporting == false)){
			string arahLaserKu = transform.parent.GetComponent<laser_script>().arahLaser;
			if(arahLaserKu == "atas"){
				if(obj.transform.position.y <= objekPos.y){
					enterCekLaser(obj);
				}
			}else if(arahLaserKu == "bawah"){
				if(obj.transform.position.y >= objekPos.y){
					enterCekLaser(obj);
				}
			}else if(arahLaserKu == "kiri"){
				if(obj.transform.position.x >= objekPos.x){
					enterCekLaser(obj);
				}
			}else if(arahLaserKu == "kanan"){
				if(obj.transform.position.x <= objekPos.x){
					enterCekLaser(obj);
				}
			}
		}
	}

	/// <summary>
	/// The swine is excluded here, so the beam is never re-extended because the swine left it.
	/// </summary>
	void OnTriggerExit(Collider obj){
		if(main.laserOn == true && main.stopcek == false && obj.name != "lineRenderer(Clone)" &&
			obj.name != "wolf(Clone)" &&
			obj.name != "checkLeft" &&
			obj.name != "checkRight" &&
			obj.name != "wolf's shadow" &&
			obj.name != "box's shadow(Clone)" &&
			obj.name != "swine" &&
			obj.name != "swine's shadow1" &&
			obj.name != "swine's shadow2" &&
			obj.name != "check" &&
			main.isTransporting == false){
			string arahLaserKu = transform.parent.GetComponent<laser_script>().arahLaser;
			if(arahLaserKu == "atas"){
				// The object must have moved off the beam sideways (x differs) while still being
				// on the blocked side.
				if(obj.transform.position.x != objekPos.x){
					if(obj.transform.position.y <= objekPos.y){
						exitCekLaser(obj);
					}
				}
			}else if(arahLaserKu == "bawah"){
				if(obj.transform.position.x != objekPos.x){
					if(obj.transform.position.y >= objekPos.y){
						exitCekLaser(obj);
					}
				}
			}else if(arahLaserKu == "kiri"){
				if(obj.transform.position.y != objekPos.y){
					if(obj.transform.position.x >= objekPos.x){
						exitCekLaser(obj);
					}
				}
			}else if(arahLaserKu == "kanan"){
				if(obj.transform.position.y != objekPos.y){
					if(obj.transform.position.x <= objekPos.x){
						exitCekLaser(obj);
					}
				}
			}
		}
	}

	public void enterCekLaser(Collider obj){
		if(main.isStopped == false && main.stopcek == false){
			onCek = true;
			string arahLaserKu = transform.parent.GetComponent<laser_script>().arahLaser;
			// Horizontal beams take the column from the object's x via checkMatrix and keep the
			// laser's own row; vertical beams do the opposite.
			if(arahLaserKu == "kiri" || arahLaserKu == "kanan"){
				getX = main.checkMatrix(obj.transform.position.x, "x");
				getY = transform.parent.GetComponent<laser_script>().laserY;
			}else if(arahLaserKu == "atas" || arahLaserKu == "bawah"){
				getX = transform.parent.GetComponent<laser_script>().laserX;
				getY = main.checkMatrix(obj.transform.position.y, "y");
			}
			// Cells outside 0..p-1 by 0..l-1 are ignored, but the onCek throttle below still
			// starts.
			if(getX >= 0 && getX < main.p && getY >= 0 && getY < main.l){
				// Only these map codes, or the swine's current cell, stop the beam.
				if((main.map[getY, getX] == 1 ||
					main.map[getY, getX] == 2 ||
					main.map[getY, getX] == 3 ||
					main.map[getY, getX] == 7 ||
					main.map[getY, getX] == 8 ||
					main.map[getY, getX] == 9 ||
					main.map[getY, getX] == 16 ||
					main.map[getY, getX] == 18 ||
					main.map[getY, getX] == -18 ||
					main.map[getY, getX] == 19 ||
					(main.koorSwineY == getY && main.koorSwineX == getX))){
					objekCol = obj;
					objekPos = obj.transform.position;
					// The swine fails the level only after at least one move, and only when its
					// scale rounds to 1 on both axes.
					if(obj.name == "swine" && main.countMove != 0){
						if(Mathf.Round(main.swine.transform.localScale.x) == 1){
							if(Mathf.Round(main.swine.transform.localScale.y) == 1){
								float tempObjX = main.swine.transform.position.x;
								float tempObjY = main.swine.transform.position.y;
								main.lose = true;
								main.blhKlik = false;
								main.blhGerak = false;
								main.stopcek = true;
								main.next = true;
								if(main.animSwine != null){
									main.animSwine.End();
								}
								// Puts back the swine's x and y, recorded before End(), keeping
								// its current z.
								main.swine.transform.position = new Vector3(tempObjX, tempObjY, main.swine.transform.position.z);
								main.swine.SetAnimCompleteDelegate(main.levelFailed);
								main.swine.playAnimCode("gagal");
								main.UIcam.transform.position = new Vector3(-3000, 0, 0);
								// Wolves with a running animation have their coroutines and patrol
								// flags stopped and are frozen on frame 0 at their current
								// position.
								for(int i=0; i<main.wolfInGame.Count; i++){
									if(main.wolfInGame[i].gameObject.GetComponent<wolf_script>().animWolf != null){
										main.wolfInGame[i].gameObject.GetComponent<wolf_script>().StopAllCoroutines();
										main.wolfInGame[i].gameObject.GetComponent<wolf_script>().blhPatroli = false;
										main.wolfInGame[i].gameObject.GetComponent<wolf_script>().balikPos = false;
										tempObjX = main.wolfInGame[i].transform.position.x;
										tempObjY = main.wolfInGame[i].transform.position.y;
										main.wolfInGame[i].gameObject.GetComponent<wolf_script>().animWolf.End();
										main.wolfInGame[i].transform.position = new Vector3(tempObjX, tempObjY, main.wolfInGame[i].transform.position.z);
										main.wolfInGame[i].gotoAndStop(0);
									}
								}
								main.StopAllCoroutines();
							}
						}
					}
					// A swine blocker ends the beam at its exact position; any other blocker is
					// offset 64 units toward the laser. For example, an "atas" blocker at y 300
					// gives line2.y 236.
					if(arahLaserKu == "atas"){
						if(obj.name == "swine" && main.countMove != 0){
							line2.y = obj.gameObject.transform.position.y;
						}else{
							line2.y = obj.gameObject.transform.position.y - 64f;
						}
						GetComponent<LineRenderer>().SetPosition(1, new Vector3(line2.x, line2.y, 810));
						// The collider's length follows the visible beam: with line1.y 0 and
						// line2.y 236 it is 236 long and 3 wide.
						GetComponent<BoxCollider>().size = new Vector3(3, Mathf.Abs(line1.y-line2.y), 70);
						GetComponent<BoxCollider>().center = new Vector3(0, Mathf.Abs(line1.y-(line2.y+50))/2, -25);
					}else if(arahLaserKu == "bawah"){
						if(obj.name == "swine" && main.countMove != 0){
							line2.y = obj.gameObject.transform.position.y;
						}else{
							line2.y = obj.gameObject.transform.position.y + 64f;
						}
						GetComponent<LineRenderer>().SetPosition(1, new Vector3(line2.x, line2.y, 810));
						GetComponent<BoxCollider>().size = new Vector3(3, Mathf.Abs(line2.y-line1.y), 70);
						GetComponent<BoxCollider>().center = new Vector3(0, (line2.y-50-line1.y)/2, -25);
					}else if(arahLaserKu == "kiri"){
						if(obj.name == "swine" && main.countMove != 0){
							line2.x = obj.gameObject.transform.position.x; 
						}else{
							line2.x = obj.gameObject.transform.position.x + 64f;
						}
						GetComponent<LineRenderer>().SetPosition(1, new Vector3(line2.x, line2.y, 810));
						GetComponent<BoxCollider>().size = new Vector3(Mathf.Abs(line2.x-line1.x), 3, 70);
						GetComponent<BoxCollider>().center = new Vector3((line2.x-50-line1.x)/2, 0, -25);
					}else if(arahLaserKu == "kanan"){
						if(obj.name == "swine" && main.countMove != 0){
							line2.x = obj.gameObject.transform.position.x; 
						}else{
							line2.x = obj.gameObject.transform.position.x - 64f;
						}
						GetComponent<LineRenderer>().SetPosition(1, new Vector3(line2.x, line2.y, 810));
						GetComponent<BoxCollider>().size = new Vector3(Mathf.Abs(line1.x-line2.x), 3, 70);
						GetComponent<BoxCollider>().center = new Vector3(Mathf.Abs(line1.x-(line2.x+50))/2, 0, -25);
					}
				}
			}
			// Unity's == reports a destroyed component as null, so the coroutine is skipped in
			// that case.
			if(this != null){
				StartCoroutine(delayFinishCek1());
			}
		}
	}
	/// <summary>
	/// Clears onCek after 0.3 s so the next enter or stay check can run.
	/// </summary>
	IEnumerator delayFinishCek1(){
		yield return new WaitForSeconds(0.3f);
		onCek = false;
	}

	void exitCekLaser(Collider obj){
		objekCol = null;
		// Far-off values let any later object pass the direction comparisons; "bawah" and "kiri"
		// then flip the relevant axis to -1000.
		objekPos = new Vector3(1000, 1000, 1000);
		string arahLaserKu = transform.parent.GetComponent<laser_script>().arahLaser;
		if(arahLaserKu == "atas"){
			// secEmptyObj is indexed one past the grid: row 0 and row l+1, column 0 and column p+1
			// are the edge objects. The beam ends 50 units inside the edge object.
			GetComponent<LineRenderer>().SetPosition(1, new Vector3(gameObject.transform.position.x, main.secEmptyObj[0, transform.parent.GetComponent<laser_script>().laserX+1].transform.position.y-50, 810));
			line2.y = main.secEmptyObj[0, transform.parent.GetComponent<laser_script>().laserX+1].transform.position.y-50;
			GetComponent<BoxCollider>().center = new Vector3(0, line1.y + 2 * line2.y, -25);
			// Collider length depends on gameMode; values other than 1 or 2 leave the size
			// unchanged.
			if(main.gameMode == 1){
				GetComponent<BoxCollider>().size = new Vector3(3, 650, 70);
			}else if(main.gameMode == 2){
				GetComponent<BoxCollider>().size = new Vector3(3, 1000, 70);
			}
		}else if(arahLaserKu == "bawah"){
			objekPos.y = -1000;
			GetComponent<LineRenderer>().SetPosition(1, new Vector3(gameObject.transform.position.x, main.secEmptyObj[(main.l+1), transform.parent.GetComponent<laser_script>().laserX+1].transform.position.y+50, 810));
			line2.y = main.secEmptyObj[(main.l+1), transform.parent.GetComponent<laser_script>().laserX+1].transform.position.y+50;
			GetComponent<BoxCollider>().center = new Vector3(0, line1.y + 2 * line2.y, -25);
			if(main.gameMode == 1){
				GetComponent<BoxCollider>().size = new Vector3(3, 650, 70);
			}else if(main.gameMode == 2){
				GetComponent<BoxCollider>().size = new Vector3(3, 1000, 70);
			}
		}else if(arahLaserKu == "kiri"){
			objekPos.x = -1000;
			GetComponent<LineRenderer>().SetPosition(1, new Vector3(main.secEmptyObj[transform.parent.GetComponent<laser_script>().laserY+1, 0].transform.position.x+50, gameObject.transform.position.y, 810));
			line2.x = main.secEmptyObj[transform.parent.GetComponent<laser_script>().laserY+1, 0].transform.position.x+50;
			GetComponent<BoxCollider>().center = new Vector3(line1.x + 2 * line2.x, 0, -25);
			if(main.gameMode == 1){
				GetComponent<BoxCollider>().size = new Vector3(900, 3, 70);
			}else if(main.gameMode == 2){
				GetComponent<BoxCollider>().size = new Vector3(1250, 3, 70);
			}
		}else if(arahLaserKu == "kanan"){
			GetComponent<LineRenderer>().SetPosition(1, new Vector3(main.secEmptyObj[transform.parent.GetComponent<laser_script>().laserY+1, (main.p+1)].transform.position.x-50, gameObject.transform.position.y, 810));
			line2.x = main.secEmptyObj[transform.parent.GetComponent<laser_script>().laserY+1, (main.p+1)].transform.position.x-50;
			GetComponent<BoxCollider>().center = new Vector3(line1.x + 2 * line2.x, 0, -25);
			if(main.gameMode == 1){
				GetComponent<BoxCollider>().size = new Vector3(900, 3, 70);
			}else if(main.gameMode == 2){
				GetComponent<BoxCollider>().size = new Vector3(1250, 3, 70);
			}
		}
	}
}
