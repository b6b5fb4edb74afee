/*
 * Drives one wolf on a grid held by Main_Script: in the level editor it handles clicks, and in
 * play it patrols a route, chases the swine along an A*-style path, then walks back to its first
 * patrol node. The wolf marks the cell it moves into with code 17 in main.map and itself in
 * main.mapObj, and a delayed coroutine clears the cell it left. Each move is an AnimatePosition
 * animation whose completion delegate picks the next step, with coroutine pauses between legs.
 * cariJalurPengejaran must fill the route arrays before alertOff starts the chase; failed stops
 * everything and sets main.lose.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class wolf_script : MonoBehaviour {
	/// <summary>
	/// Level controller looked up in Start; every grid array and game flag this script reads or
	/// writes lives on it.
	/// </summary>
	private Main_Script main;
	
	/// <summary>
	/// Per-node scores for pathFinder/search, indexed by row*main.p+col: G is steps from the start,
	/// H is Manhattan distance to the end, F is their sum; -1 means unvisited.
	/// </summary>
	private int[] F, G, H;
	/// <summary>
	/// Open and closed lists hold node indices in their first pjgOpenList/pjgCloseList slots;
	/// parent[n] is the node n was reached from, -1 if none, and path rebuilding walks back along
	/// it.
	/// </summary>
	private int[] arrOpenList, arrCloseList, parent;
	/// <summary>
	/// Current route as parallel column/row arrays sized main.p*main.l, filled with -1 past the
	/// route; idXJlnWolf/idYJlnWolf hold the route length and idxJln the entry being walked.
	/// </summary>
	private int[] cekArrX, cekArrY;
	/// <summary>
	/// Set the first time a blocked patrol makes the wolf turn around, so the achievement check in
	/// jalurPatroli runs once per wolf.
	/// </summary>
	private bool trapped;
	
	/// <summary>
	/// Cell (column, row) the wolf occupies or is moving into; wolfBefX/wolfBefY keep the cell it
	/// came from, with -1 meaning none, so delayed code can release it.
	/// </summary>
	public int koorWolfX, koorWolfY;
	public int wolfBefX, wolfBefY;
	public int pjgOpenList, pjgCloseList;
	/// <summary>
	/// Node indices of the last pathFinder call; search stops when it pops end.
	/// </summary>
	public int start, end;
	/// <summary>
	/// idXJlnWolf and idYJlnWolf always change together and give the number of route entries;
	/// posXWolf/posYWolf are the wolf's cell from its transform when the chase route is built.
	/// </summary>
	public int idXJlnWolf, idYJlnWolf, posXWolf, posYWolf;
	public int myType;
	/// <summary>
	/// Index of the patroli node being walked to; wolfBack true means it counts down, false means
	/// up.
	/// </summary>
	public int idxPatroli;
	public int idxJln;
	public bool wolfBack;
	/// <summary>
	/// discovered true keeps the chase going; kejarSwine, hentikanKejar and failed set it false.
	/// </summary>
	public bool discovered;
	/// <summary>
	/// blhPatroli gates every patrol step; balikPos is true while walking back to the first patrol
	/// node after a chase.
	/// </summary>
	public bool blhPatroli;
	public bool balikPos;
	/// <summary>
	/// Right-of-way flag when two wolves want the same cell: a wolf that finds another wolf there
	/// whose blhCek is true clears its own, and a wolf that finds no one there sets it.
	/// </summary>
	public bool blhCek;
	/// <summary>
	/// Set when a chase stops at a code-6 cell this wolf isn't main.chaser for, or at a code-4 cell
	/// whose sprite isn't on frame 0; failChase clears it.
	/// </summary>
	public bool waiting;
	/// <summary>
	/// Direction of the current or last step; this class only assigns "atas", "bawah", "kiri" or
	/// "kanan".
	/// </summary>
	public string arahWolf;
	
	/// <summary>
	/// cekArahWolf is the direction the walk animation was last started for, and clearing it makes
	/// jalurPatroli restart that animation; tempArahWolf is set together with arahWolf when the
	/// editor rotates the wolf.
	/// </summary>
	public string cekArahWolf;
	public string tempArahWolf;
	
	/// <summary>
	/// Move animation in progress, or null; failed and kejarSwine end it early.
	/// </summary>
	public AnimatePosition animWolf;
	/// <summary>
	/// Patrol nodes in walk order; if the last entry is the same object as the first the route is a
	/// loop, otherwise the wolf walks back and forth. patrolLine holds the editor markers drawn for
	/// the route.
	/// </summary>
	public List<UIButtonMaxi> patroli;
	public List<UIButtonMaxi> patrolLine;
	
	// Use this for initialization
	void Start () {
		// Only the editor needs click handling; in play mode the button gets no delegate here.
		main = GameObject.Find("Controller").GetComponent<Main_Script>();
		if (main.onLevelEditor) {
			gameObject.GetComponent<UIButtonMaxi>().SetValueChangedDelegate(klikWolf);
		}
		trapped = false;
		waiting = false;
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	/// <summary>
	/// Editor click handler, active only before play starts; the branch depends on position and
	/// main's mode flags, checked in order: palette position, rotate mode, patrol mode, otherwise
	/// delete.
	/// </summary>
	void klikWolf(IUIObject obj) {
		if (main.onLevelEditor && !main.startPlay) {
			// A wolf whose rounded x is exactly -780 acts as a palette entry: clicking it asks
			// main to create a new item of myType instead of editing this one.
			if (Mathf.Round(gameObject.transform.position.x) == -780f && !main.modePatroli) {
				main.createItem(myType);
			} else if (main.modeRotate) {
				gameObject.transform.Rotate(0, 0, 90);
				// Euler z comes back in [0, 360), so after rounding a value like 359.9999 becomes
				// 360; the modulo lets that count as 0 along with an exact 0.
				if (Mathf.RoundToInt(gameObject.transform.eulerAngles.z) % 360 == 0) {
					tempArahWolf = arahWolf = "bawah";
				} else if (Mathf.RoundToInt(gameObject.transform.eulerAngles.z) == 90) {
					tempArahWolf = arahWolf = "kanan";
				} else if (Mathf.RoundToInt(gameObject.transform.eulerAngles.z) == 180) {
					tempArahWolf = arahWolf = "atas";
				} else if (Mathf.RoundToInt(gameObject.transform.eulerAngles.z) == 270) {
					tempArahWolf = arahWolf = "kiri";
				}
			} else if (main.modePatroli) {
				// Starting a new route: the old patrol nodes and their drawn markers are
				// discarded, main's route buffer is reset, and the check marker is shown at the
				// mouse with dragJalur set so main can take over drawing the new path.
				main.wolfSelected = gameObject;
				patroli.Clear();
				for (int x = 0; x < patrolLine.Count; x++) {
					if (patrolLine[x] != null) {
						Destroy(patrolLine[x].gameObject);
					}
				}
				main.idxJalur = 0;
				main.jalur.Clear();
				patrolLine.Clear();
				Vector3 tempCam = main.cam.ScreenToWorldPoint(Input.mousePosition);
				main.check.transform.position = new Vector3(tempCam.x, tempCam.y, 850f);
				main.check.Hide(false);
				main.wrongWay = false;
				main.dragJalur = true;
			} else {

				// Delete: drop this wolf from main.wolfInGame (first match only), free its grid
				// cell, then destroy the object.
				for (int a = 0; a < main.wolfInGame.Count; a++) {
					if (main.wolfInGame[a] == gameObject.GetComponent<UIButtonMaxi>()) {
						main.wolfInGame.RemoveAt(a);
						break;
					}
				}
				// Row and column are the distance from the level origin divided by tileSize and
				// truncated by the int cast, so a wolf 2.5 tiles from the origin along x lands in
				// column 2.
				main.getBaris = (int)(Mathf.Abs(gameObject.transform.position.y-main.yLatarNow)/ConstantScript.tileSize);
				main.getKolom = (int)(Mathf.Abs(gameObject.transform.position.x+main.xLatarNow)/ConstantScript.tileSize);
				main.map[main.getBaris, main.getKolom] = 0;
				main.mapObj[main.getBaris, main.getKolom] = null;
				Destroy(gameObject);
			}
		}
	}
	
	/// <summary>
	/// One second pause, then the four-second idle in delayPatroli, before the next patrol step.
	/// Clearing cekArahWolf makes jalurPatroli restart the walk animation, and the this != null
	/// check skips the restart if the component was destroyed during the wait.
	/// </summary>
	public IEnumerator callDelayPatroli() {
		yield return new WaitForSeconds(1);
		cekArahWolf = string.Empty;
		animWolf = null;
		if (this != null) {
			StartCoroutine(delayPatroli());
		}
	}
	
	/// <summary>
	/// Plays the idle animation, waits four seconds, then takes the next step; discovered and
	/// blhPatroli are tested before the wait, and jalurPatroli rechecks only blhPatroli.
	/// </summary>
	private IEnumerator delayPatroli() {
		if (!discovered && blhPatroli) {
			gameObject.GetComponent<UIButtonMaxi>().playAnimCode("diam");
			yield return new WaitForSeconds(4);
			jalurPatroli();
		}
	}
	
	/// <summary>
	/// Frees the cell the wolf just left after a short delay (0.4 s on patrol, 0.25 s while
	/// discovered), so the old cell stays reserved for the first part of the move.
	/// </summary>
	private IEnumerator delayMapWolf() {
		float time;
		if (!discovered) {
			time = 0.4f;
		} else {
			time = 0.25f;
		}
		yield return new WaitForSeconds(time);
		if (!balikPos) {
			// On patrol the cell left is the neighbouring patrol node opposite the direction of
			// travel: idxPatroli-1 when moving forward, idxPatroli+1 when moving back.
			if (!wolfBack && (idxPatroli-1) >= 0) {
				
				int getWolfX = main.checkMatrix(patroli[idxPatroli-1].transform.position.x, "x");
				int getWolfY = main.checkMatrix(patroli[idxPatroli-1].transform.position.y, "y");
				// Clears the cell if this wolf owns its 17 mark, or if its code is anything other
				// than 17; a 17 owned by another wolf is left alone.
				if ((main.mapObj[getWolfY, getWolfX] == gameObject && main.map[getWolfY, getWolfX] == 17) || main.map[getWolfY, getWolfX] != 17) {
					main.map[getWolfY, getWolfX] = 0;
					main.mapObj[getWolfY, getWolfX] = null;
				}
			} else if (wolfBack && (idxPatroli+1) < patroli.Count) {
				int getWolfX = main.checkMatrix(patroli[idxPatroli+1].transform.position.x, "x");
				int getWolfY = main.checkMatrix(patroli[idxPatroli+1].transform.position.y, "y");
				if ((main.mapObj[getWolfY, getWolfX] == gameObject && main.map[getWolfY, getWolfX] == 17) || main.map[getWolfY, getWolfX] != 17) {
					main.map[getWolfY, getWolfX] = 0;
					main.mapObj[getWolfY, getWolfX] = null;
				}
			}
		} else {
			// While returning, the cell left is wolfBefX/wolfBefY; codes 12, 13 and 14 are kept,
			// and 17 is cleared only when this wolf owns it. The emptyObj tile is converted back
			// to row and column through checkMatrix before writing.
			if ((main.map[wolfBefY, wolfBefX] != 12 && main.map[wolfBefY, wolfBefX] != 13 && main.map[wolfBefY, wolfBefX] != 14 && main.map[wolfBefY, wolfBefX] != 17) ||
			   (main.map[wolfBefY, wolfBefX] == 17 && main.mapObj[wolfBefY, wolfBefX] == gameObject)) 
			   {
				main.map[main.checkMatrix(main.emptyObj[wolfBefY, wolfBefX].transform.position.y, "y"), main.checkMatrix(main.emptyObj[wolfBefY, wolfBefX].transform.position.x, "x")] = 0;
				main.mapObj[main.checkMatrix(main.emptyObj[wolfBefY, wolfBefX].transform.position.y, "y"), main.checkMatrix(main.emptyObj[wolfBefY, wolfBefX].transform.position.x, "x")] = null;
			}
		}
	}
	
	/// <summary>
	/// Takes one patrol step toward patroli[idxPatroli]: faces the node, works out the step
	/// direction, yields to another wolf on the node if needed, then either starts a 0.8 s move
	/// ending in nextPatroli or, when the cell is blocked, turns around and waits.
	/// posXWolf/posYWolf here are locals for the target cell, not the fields.
	/// </summary>
	private void jalurPatroli() {
		if (blhPatroli && patroli[idxPatroli] != null && gameObject != null && main != null) {
			int posXWolf = (int)(Mathf.Abs(patroli[idxPatroli].transform.position.x+main.xLatarNow)/ConstantScript.tileSize);
			int posYWolf = (int)(Mathf.Abs(patroli[idxPatroli].transform.position.y-main.yLatarNow)/ConstantScript.tileSize);
			int cekMapWolf = main.map[posYWolf, posXWolf];
			
			// The sprite's facing is the getDegree angle to the node plus 90.
			gameObject.transform.eulerAngles = new Vector3(0, 0, main.getDegree(gameObject.transform.position.x, gameObject.transform.position.y, 
			                                                               patroli[idxPatroli].transform.position.x, patroli[idxPatroli].transform.position.y )+90);
			
			// The direction is set only when the node is exactly one tile away on one axis after
			// rounding; otherwise arahWolf keeps its old value. A node one tile lower in x gives
			// "kiri", higher in x "kanan", higher in y "atas", lower in y "bawah".
			if (Mathf.Round(gameObject.transform.position.x) - Mathf.Round(patroli[idxPatroli].transform.position.x) == ConstantScript.tileSize) {
				arahWolf = "kiri";
			} else if (Mathf.Round(gameObject.transform.position.x) - Mathf.Round(patroli[idxPatroli].transform.position.x) == -ConstantScript.tileSize) {
				arahWolf = "kanan";
			} else if (Mathf.Round(gameObject.transform.position.y) - Mathf.Round(patroli[idxPatroli].transform.position.y) == -ConstantScript.tileSize) {
				arahWolf = "atas";
			} else if (Mathf.Round(gameObject.transform.position.y) - Mathf.Round(patroli[idxPatroli].transform.position.y) ==  ConstantScript.tileSize) {
				arahWolf = "bawah";
			}
			
			// Looks for another wolf standing, by position, on the target cell. If that wolf holds
			// right of way (blhCek true) this one gives it up; if the other has none this wolf's
			// flag stays as it was; with no one there the flag is taken.
			bool isFound = false;
			for (int i = 0; i < main.wolfInGame.Count; i++) {
				if (main.wolfInGame[i] != null) {
					int tempX = (int)(Mathf.Abs(main.wolfInGame[i].transform.position.x+main.xLatarNow)/ConstantScript.tileSize);
					int tempY = (int)(Mathf.Abs(main.wolfInGame[i].transform.position.y-main.yLatarNow)/ConstantScript.tileSize);
					if (tempY == posYWolf && tempX == posXWolf && main.wolfInGame[i].gameObject != gameObject) {
						if (main.wolfInGame[i].gameObject.GetComponent<wolf_script>().blhCek) {
							blhCek = false;
						}
						isFound = true;
						break;
					}
				}
			}
			if (!isFound) {
				blhCek = true;
			}
			if (blhCek) {
				// Only codes 0, 17 and 20 are walkable on patrol. The wolf reserves the target at
				// once by writing 17 and itself, and delayMapWolf releases the old cell shortly
				// after.
				if (cekMapWolf == 0 || cekMapWolf == 17 || cekMapWolf == 20) {
									wolfBefX = koorWolfX;
									wolfBefY = koorWolfY;
									koorWolfY = (int)(Mathf.Abs(patroli[idxPatroli].transform.position.y-main.yLatarNow)/ConstantScript.tileSize);
									koorWolfX = (int)(Mathf.Abs(patroli[idxPatroli].transform.position.x+main.xLatarNow)/ConstantScript.tileSize);
									main.map[koorWolfY, koorWolfX] = 17;
									main.mapObj[koorWolfY, koorWolfX] = gameObject;
									if (this != null && gameObject.active) {
										StartCoroutine(delayMapWolf());
									}
									// The walk animation is restarted only when the direction
									// changes, so consecutive steps the same way don't reset it.
									if (cekArahWolf != arahWolf) {
										gameObject.GetComponent<UIButtonMaxi>().playAnimCode("jalan");
										cekArahWolf = arahWolf;
									}
									// Every patrol step lasts 0.8 s whatever the distance;
									// nextPatroli runs when it ends.
									animWolf = AnimatePosition.Do(gameObject.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(patroli[idxPatroli].transform.position.x, 
																									 patroli[idxPatroli].transform.position.y, 
																									 gameObject.transform.position.z), 
																	 EZAnimation.linear, 0.8f, 0, null, nextPatroli);
				} else 	{
					// Blocked target: the cell of the node reached before this step, which is the
					// one the wolf stands on, is tested; when its code is nonzero the index jumps
					// two places past it the other way and wolfBack flips, so the wolf turns
					// around. The first such turn triggers the SaveValue check for IDAch[3].
					gameObject.GetComponent<UIButtonMaxi>().gotoAndStop(0);
					if (wolfBack) {
						if (main.map[(int)(Mathf.Abs(patroli[idxPatroli+1].transform.position.y-main.yLatarNow)/ConstantScript.tileSize), (int)(Mathf.Abs(patroli[idxPatroli+1].transform.position.x+main.xLatarNow)/ConstantScript.tileSize)] != 0) {
							idxPatroli += 2;
							wolfBack = false;
							if (!trapped) {
								trapped = true;
								SaveValue.Instance.checkRequired(SaveValue.Instance.IDAch[3]);
							}
						}
					} else {
						if (main.map[(int)(Mathf.Abs(patroli[idxPatroli-1].transform.position.y-main.yLatarNow)/ConstantScript.tileSize), (int)(Mathf.Abs(patroli[idxPatroli-1].transform.position.x+main.xLatarNow)/ConstantScript.tileSize)] != 0) {
							idxPatroli -= 2;
							wolfBack = true;
							if (!trapped) {
								trapped = true;
								SaveValue.Instance.checkRequired(SaveValue.Instance.IDAch[3]);
							}
						}
					}
						
					// Keeps the index inside the route after a turn. Example: standing at node 0
					// and blocked at node 1 going forward, idxPatroli becomes 1-2 = -1 and is
					// reset to 1 going forward, so the wolf retries node 1 after the pause; the
					// upper case mirrors this at the last node.
					if (idxPatroli < 0)
					{
						idxPatroli = 1;
						wolfBack = false;
					}
					else if (idxPatroli > patroli.Count - 1)
					{
						idxPatroli = patroli.Count - 2;
						wolfBack = true;
					}
						if (this != null) {
							StartCoroutine(delayPatroli());
						}
				}
			} else {
				// Another wolf has right of way on the target: wait one plus four seconds and try
				// again.
				if (this != null) {
					gameObject.GetComponent<UIButtonMaxi>().gotoAndStop(0);
					StartCoroutine(callDelayPatroli());
				}
			}
		}
	}
	
	/// <summary>
	/// Completion delegate of a patrol move that picks the next node. Arriving at node 0 turns
	/// forward after a four-second idle; arriving at the last node pauses and walks back on an open
	/// route, but on a closed route continues with node 1 at once. Any other node advances one step
	/// with no pause. Example: route A,B,C,A reaches index 3 and carries on to index 1 (B).
	/// </summary>
	private void nextPatroli(EZAnimation anim) {
		if (blhPatroli && this != null) {
		animWolf = null;
		if (idxPatroli == 0) {
			idxPatroli = 1;
			gameObject.GetComponent<UIButtonMaxi>().gotoAndStop(0);
			wolfBack = false;
			if (this != null) {
				StartCoroutine(delayPatroli());
			}
		} else if (idxPatroli == patroli.Count - 1) {
			if (patroli[idxPatroli] != patroli[0]) {
				idxPatroli = patroli.Count - 2;
				gameObject.GetComponent<UIButtonMaxi>().gotoAndStop(0);
				wolfBack = true;
				if (this != null && gameObject.active) {
					StartCoroutine(callDelayPatroli());
				}
			} else if (patroli[idxPatroli] == patroli[0]) {
				idxPatroli = 1;
				jalurPatroli();
			}
		} else {
			if (!wolfBack) {
				idxPatroli += 1;
			} else {
				idxPatroli += -1;
			}
			jalurPatroli();
		}
		} else {
			if (this != null) {
				gameObject.GetComponent<UIButtonMaxi>().gotoAndStop(0);
			}
		}
	}
	
	/// <summary>
	/// Anim-complete delegate that starts the chase when it fires with discovered set: it unhooks
	/// itself, frees the previous and current cells, resets the route index and hands over to
	/// kejarSwine, which reads the route cariJalurPengejaran built, so that call must come first.
	/// </summary>
	public void alertOff(SpriteBase spr) {
		if (discovered) {
			gameObject.GetComponent<UIButtonMaxi>().SetAnimCompleteDelegate(null);
			gameObject.GetComponent<UIButtonMaxi>().playAnimCode("jalan");
			// -1 in wolfBefX/wolfBefY means no previous cell; otherwise that cell is cleared if it
			// holds 0 or 20, or a 17 owned by this wolf.
			if (wolfBefX != -1 && wolfBefY != -1) {
				if (main.map[wolfBefY, wolfBefX] == 0 || main.map[wolfBefY, wolfBefX] == 20 || (main.map[wolfBefY, wolfBefX] == 17 && main.mapObj[wolfBefY, wolfBefX] == gameObject)) {
					main.map[main.checkMatrix(main.emptyObj[wolfBefY, wolfBefX].transform.position.y, "y"), main.checkMatrix(main.emptyObj[wolfBefY, wolfBefX].transform.position.x, "x")] = 0;
					main.mapObj[main.checkMatrix(main.emptyObj[wolfBefY, wolfBefX].transform.position.y, "y"), main.checkMatrix(main.emptyObj[wolfBefY, wolfBefX].transform.position.x, "x")] = null;
				}
			}
			// The current cell is freed here; kejarSwine marks whichever cell the wolf ends up
			// assigned to.
			main.map[koorWolfY, koorWolfX] = 0;
			main.mapObj[koorWolfY, koorWolfX] = null;
			balikPos = false;
			idxJln = 0;
			main.detecting = true;
			kejarSwine();
		}
	}
	
	/// <summary>
	/// Builds the chase route from koorWolfX/koorWolfY to the swine's cell into cekArrX/cekArrY,
	/// wolf cell first and swine cell last, and shrinks the collider of the second UIButtonMaxi
	/// that GetComponentsInChildren returns to 30x100 (hentikanKejar restores 80x1300).
	/// </summary>
	public void cariJalurPengejaran() {
		UIButtonMaxi[] cekSprite = gameObject.GetComponentsInChildren<UIButtonMaxi>();
		cekSprite[1].GetComponent<BoxCollider>().center = new Vector3(0,0,0);
		cekSprite[1].GetComponent<BoxCollider>().size = new Vector3(30, 100, 5);
		posXWolf = main.checkMatrix(transform.position.x, "x");
		posYWolf = main.checkMatrix(transform.position.y, "y");
		cekArrX = new int[main.p * main.l];
		cekArrY = new int[main.p * main.l];
		pathFinder(koorWolfY, koorWolfX, main.koorSwineY, main.koorSwineX);
		
		// When no path is found, or the swine is on or orthogonally next to the wolf's cell, the
		// route is just the two cells [wolf, swine] and its length is 2.
		if (!search() || (Mathf.Abs(koorWolfY - main.koorSwineY) == 1 && Mathf.Abs(koorWolfX - main.koorSwineX) == 0)
		          || (Mathf.Abs(koorWolfY - main.koorSwineY) == 0 && Mathf.Abs(koorWolfX - main.koorSwineX) == 1)
		          || (Mathf.Abs(koorWolfY - main.koorSwineY) == 0 && Mathf.Abs(koorWolfX - main.koorSwineX) == 0)) {
			for (int n = 0; n < (main.p * main.l); n++)
			{
				cekArrX[n] = -1;
				cekArrY[n] = -1;
			}
			
			idXJlnWolf = 0;
			idYJlnWolf = 0;
			cekArrX[idXJlnWolf] = koorWolfX;
			cekArrY[idYJlnWolf] = koorWolfY;
			cekArrX[idXJlnWolf + 1] = main.koorSwineX;
			cekArrY[idYJlnWolf + 1] = main.koorSwineY;
			idXJlnWolf += 2;
			idYJlnWolf += 2;
		} else {
			// Walks parent links back from the swine's node to the wolf's, collecting the cells in
			// between in reverse order. Node n decodes as column n % p and row n / p; with p = 10,
			// node 23 is column 3, row 2.
			int Mulai = (main.koorSwineY*main.p) + main.koorSwineX;
			int idxWolf = (koorWolfY*main.p) + koorWolfX;
			int idxStart = parent[Mulai];
			int x, y;
			int[] tempArrX = new int[main.p * main.l];
			int[] tempArrY = new int[main.p * main.l];
			int tempIdX = 0;
			int tempIdY = 0;
			while (idxStart != idxWolf)
			{
				x = idxStart % main.p;
				y = (idxStart - x) / main.p;
				tempArrX[tempIdX] = x;
				tempArrY[tempIdY] = y;
				tempIdX++;
				tempIdY++;
				idxStart = parent[idxStart];
			}
			
			for (int n = 0; n < (main.p * main.l); n++)
			{
				cekArrX[n] = -1;
				cekArrY[n] = -1;
			}
			
			// Lays out the route as wolf cell, then the in-between cells in forward order, then
			// the swine cell. Example: wolf at column 0 and swine at column 3 on one row collects
			// columns 2,1 backwards, giving a route of columns 0,1,2,3 and idXJlnWolf = 4.
			idXJlnWolf = 1;
			idYJlnWolf = 1;
			cekArrX[0] = koorWolfX;
			cekArrY[0] = koorWolfY;
			cekArrX[tempIdX + 1] = main.koorSwineX;
			cekArrY[tempIdY + 1] = main.koorSwineY;
			for (int z = tempIdX; z >= 1; z--) {
				cekArrX[idXJlnWolf] = tempArrX[z-1];
				cekArrY[idYJlnWolf] = tempArrY[z-1];
				idXJlnWolf++;
				idYJlnWolf++;
			}
			idXJlnWolf++;
			idYJlnWolf++;
			
			
			// Only on this branch are koorWolfX/koorWolfY reset to the transform's cell computed
			// above.
			koorWolfX = posXWolf;
			koorWolfY = posYWolf;
		}
	}
	
	/// <summary>
	/// Appends the swine's current cell to the end of the chase route, one entry per call, so the
	/// chase follows the swine as it moves; nothing is added when there is no route or its last
	/// entry is the -1 filler.
	/// </summary>
	public void saveNextMove() {
		if (cekArrX != null && cekArrY != null && idXJlnWolf > 0 && idYJlnWolf > 0 && cekArrX[idXJlnWolf-1] != -1 && cekArrY[idYJlnWolf-1] != -1) {
			cekArrX[idXJlnWolf] = main.koorSwineX;
			cekArrY[idYJlnWolf] = main.koorSwineY;
			idXJlnWolf++;
			idYJlnWolf++;
		}
	}
	
	/// <summary>
	/// One chase step toward route cell idxJln, run only while main.next is false. The step happens
	/// only if that cell is on or orthogonally next to the wolf's cell, this wolf has right of way,
	/// and the cell's code is passable for chasing; otherwise the chase is abandoned. Afterwards
	/// the wolf's grid mark moves to its newly assigned cell, and chaseAfter runs when the move
	/// ends.
	/// </summary>
	private void kejarSwine() {
		if (!main.next && this != null) {
			bool isFound = false;
			// Same right-of-way test as in jalurPatroli, except the other wolf's cell must also
			// carry code 17.
			for (int i = 0; i < main.wolfInGame.Count; i++) {
				int tempX = (int)(Mathf.Abs(main.wolfInGame[i].transform.position.x+main.xLatarNow)/ConstantScript.tileSize);
				int tempY = (int)(Mathf.Abs(main.wolfInGame[i].transform.position.y-main.yLatarNow)/ConstantScript.tileSize);
				if (tempY == cekArrY[idxJln] && tempX == cekArrX[idxJln] && 
						main.map[tempY, tempX] == 17 && main.wolfInGame[i].gameObject != gameObject) {
					if (main.wolfInGame[i].gameObject.GetComponent<wolf_script>().blhCek) {
						blhCek = false;
					}
					isFound = true;
					break;
				}
			}
			if (!isFound) {
				blhCek = true;
			}
			if (((Mathf.Abs(koorWolfY - cekArrY[idxJln]) == 0 && Mathf.Abs(koorWolfX - cekArrX[idxJln]) == 1) ||
			    (Mathf.Abs(koorWolfY - cekArrY[idxJln]) == 1 && Mathf.Abs(koorWolfX - cekArrX[idxJln]) == 0) ||
			    (koorWolfY == cekArrY[idxJln] && koorWolfX == cekArrX[idxJln])) && blhCek) {
				if (koorWolfX == cekArrX[idxJln] && koorWolfY != cekArrY[idxJln]) {
					// Passable while chasing: 0; 4 if its sprite is on frame 0; 6 only for
					// main.chaser; 12 if its sprite is not animating; 13; 14; 17 if owned by this
					// wolf or with no object; 20.
					if (main.map[cekArrY[idxJln], cekArrX[idxJln]] == 0 || 
					    (main.map[cekArrY[idxJln], cekArrX[idxJln]] == 4 && main.mapObj[cekArrY[idxJln], cekArrX[idxJln]].GetComponent<UIButtonMaxi>().GetCurrentFrame() == 0) ||
					    (main.map[cekArrY[idxJln], cekArrX[idxJln]] == 6 && gameObject == main.chaser.gameObject) ||
					    (main.map[cekArrY[idxJln], cekArrX[idxJln]] == 12 && !main.mapObj[cekArrY[idxJln], cekArrX[idxJln]].GetComponent<UIButtonMaxi>().IsAnimating()) ||
					    (main.map[cekArrY[idxJln], cekArrX[idxJln]] == 13 || main.map[cekArrY[idxJln], cekArrX[idxJln]] == 14 || 
					    (main.map[cekArrY[idxJln], cekArrX[idxJln]] == 17 && (main.mapObj[cekArrY[idxJln], cekArrX[idxJln]] == gameObject || 
					     main.mapObj[cekArrY[idxJln], cekArrX[idxJln]] == null)) ||
					    main.map[cekArrY[idxJln], cekArrX[idxJln]] == 20))
					{
						gameObject.transform.eulerAngles = new Vector3(0, 
						                                               0,
						                                               main.getDegree(main.emptyObj[koorWolfY, koorWolfX].transform.position.x, 
						                                                                              main.emptyObj[koorWolfY, koorWolfX].transform.position.y, 
						                                                                              main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.x,
						                                                                              main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.y)+90);
						// Move duration in seconds is the distance divided by 213.33, so a move of
						// 426.66 units takes 2 s. A target row index larger than the wolf's gives
						// "bawah", a smaller one "atas".
						float jarakToko;
						jarakToko = Mathf.Abs(gameObject.transform.position.y - main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.y) / 213.33f;
							if (koorWolfY < cekArrY[idxJln]) {
								animWolf = AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.To, new Vector3(main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.x, 
																								 				main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.y, 
																								 				gameObject.transform.position.z), 
																				EZAnimation.linear, jarakToko, 0, null, chaseAfter);
								arahWolf = "bawah";
							} else if (koorWolfY > cekArrY[idxJln]) {
								animWolf = AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.To, new Vector3(main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.x, 
																								 				main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.y, 
																								 				gameObject.transform.position.z), 
																				EZAnimation.linear, jarakToko, 0, null, chaseAfter);
								arahWolf = "atas";
							}
					} else {
						hentikanKejar();
					}
				} else if (koorWolfX != cekArrX[idxJln] && koorWolfY == cekArrY[idxJln]) {
					
					if (main.map[cekArrY[idxJln], cekArrX[idxJln]] == 0 || 
					    (main.map[cekArrY[idxJln], cekArrX[idxJln]] == 4 && main.mapObj[cekArrY[idxJln], cekArrX[idxJln]].GetComponent<UIButtonMaxi>().GetCurrentFrame() == 0) ||
					    (main.map[cekArrY[idxJln], cekArrX[idxJln]] == 6 && gameObject == main.chaser.gameObject) ||	
					    (main.map[cekArrY[idxJln], cekArrX[idxJln]] == 12 && !main.mapObj[cekArrY[idxJln], cekArrX[idxJln]].GetComponent<UIButtonMaxi>().IsAnimating()) ||
					    (main.map[cekArrY[idxJln], cekArrX[idxJln]] == 13 || main.map[cekArrY[idxJln], cekArrX[idxJln]] == 14 || 
					    (main.map[cekArrY[idxJln], cekArrX[idxJln]] == 17 && (main.mapObj[cekArrY[idxJln], cekArrX[idxJln]] == gameObject || 
					    main.mapObj[cekArrY[idxJln], cekArrX[idxJln]] == null)) ||
					    main.map[cekArrY[idxJln], cekArrX[idxJln]] == 20))
					{
						gameObject.transform.eulerAngles = new Vector3(0, 
						                                               0,
						                                               main.getDegree(main.emptyObj[koorWolfY, koorWolfX].transform.position.x, 
						                                                               main.emptyObj[koorWolfY, koorWolfX].transform.position.y, 
						                                                               main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.x,
						                                                               main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.y)+90);
						float jarakToko;
						jarakToko = Mathf.Abs(gameObject.transform.position.x - main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.x) / 213.33f;
							// A target column index smaller than the wolf's gives "kiri", a larger
							// one "kanan".
							if (koorWolfX > cekArrX[idxJln]) {
								animWolf = AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.To, new Vector3(main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.x, 
																								 				main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.y, 
																								 				gameObject.transform.position.z), 
																								 				EZAnimation.linear, jarakToko, 0, null, chaseAfter);
								arahWolf = "kiri";
							} else if (koorWolfX < cekArrX[idxJln]) {
									animWolf = AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.To, new Vector3(main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.x, 
																									main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.y, 
																									gameObject.transform.position.z),
																					EZAnimation.linear, jarakToko, 0, null, chaseAfter);
								arahWolf = "kanan";
							}
					} else {
						hentikanKejar();
					}
				} else if (koorWolfX == cekArrX[idxJln] && koorWolfY == cekArrY[idxJln]) {
					// Route cell equals the wolf's own cell, as at idxJln 0: slide the wolf to
					// that tile's centre along whichever single axis is off, or, when it is
					// centred or off on both axes, run a zero-length move whose completion
					// delegate is still chaseAfter, so the route keeps advancing.
					if (main.map[cekArrY[idxJln], cekArrX[idxJln]] == 0 || 
					    (main.map[cekArrY[idxJln], cekArrX[idxJln]] == 4 && main.mapObj[cekArrY[idxJln], cekArrX[idxJln]].GetComponent<UIButtonMaxi>().GetCurrentFrame() == 0) ||
					    (main.map[cekArrY[idxJln], cekArrX[idxJln]] == 6 && gameObject == main.chaser.gameObject) ||
					    (main.map[cekArrY[idxJln], cekArrX[idxJln]] == 12 && !main.mapObj[cekArrY[idxJln], cekArrX[idxJln]].GetComponent<UIButtonMaxi>().IsAnimating()) ||
					    (main.map[cekArrY[idxJln], cekArrX[idxJln]] == 13 || main.map[cekArrY[idxJln], cekArrX[idxJln]] == 14 || 
					    (main.map[cekArrY[idxJln], cekArrX[idxJln]] == 17 && (main.mapObj[cekArrY[idxJln], cekArrX[idxJln]] == gameObject || 
					     main.mapObj[cekArrY[idxJln], cekArrX[idxJln]] == null)) ||
					    main.map[cekArrY[idxJln], cekArrX[idxJln]] == 20)) {
						if (Mathf.Round(gameObject.transform.position.x) != Mathf.Round(main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.x) &&
						    Mathf.Round(gameObject.transform.position.y) == Mathf.Round(main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.y)) {
							gameObject.transform.eulerAngles = new Vector3(0, 
						                                               0,
						                                               main.getDegree(gameObject.transform.position.x, 
						                                                              gameObject.transform.position.y, 
						                                                              main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.x,
						                                                              main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.y)+90);
						float jarakToko;
						jarakToko = Mathf.Abs(gameObject.transform.position.x - main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.x) / 213.33f;
							if (gameObject.transform.position.x < main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.x) {
								arahWolf = "kanan";
							} else if (gameObject.transform.position.x > main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.x) {
								arahWolf = "kiri";
							}
							animWolf = AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.To, new Vector3(main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.x, 
																									main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.y, 
																									gameObject.transform.position.z),
																					EZAnimation.linear, jarakToko, 0, null, chaseAfter);
						} else if (Mathf.Round(gameObject.transform.position.x) == Mathf.Round(main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.x) &&
							   	   Mathf.Round(gameObject.transform.position.y) != Mathf.Round(main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.y)) {
							gameObject.transform.eulerAngles = new Vector3(0, 
						                                               0,
						                                               main.getDegree(gameObject.transform.position.x, 
						                                                              gameObject.transform.position.y, 
						                                                              main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.x,
						                                                              main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.y)+90);
						float jarakToko;
						jarakToko = Mathf.Abs(gameObject.transform.position.y - main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.y) / 213.33f;
							if (gameObject.transform.position.y < main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.y) {
								arahWolf = "atas";
							} else if (gameObject.transform.position.y > main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.y) {
								arahWolf = "bawah";
							}
							animWolf = AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.To, new Vector3(main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.x, 
																									main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.y, 
																									gameObject.transform.position.z),
																					EZAnimation.linear, jarakToko, 0, null, chaseAfter);
						} else {
							animWolf = AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.To, new Vector3(main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.x, 
																																																					main.emptyObj	[cekArrY[idxJln], cekArrX[idxJln]].transform.position.y, 
																																																					gameObject.transform.position.z),
																					EZAnimation.linear, 0, 0, null, chaseAfter);
						}
					} else {
						hentikanKejar();
					}
				}
			} else {
				// Chase abandoned unless the game is already lost: same reset as hentikanKejar,
				// except the alert sound is stopped without checking whether other wolves are
				// still chasing. Playing "diam" with failChase as its completion delegate is what
				// starts the walk back.
				if (!main.lose) {
					if ((main.map[cekArrY[idxJln], cekArrX[idxJln]] == 6 && gameObject != main.chaser.gameObject) || 
						(main.map[cekArrY[idxJln], cekArrX[idxJln]] == 4 && main.mapObj[cekArrY[idxJln], cekArrX[idxJln]].GetComponent<UIButtonMaxi>().GetCurrentFrame() != 0)) {
						waiting = true;
					}
					if (SaveValue.Instance.MUSIC && main.Enemy_Alert.isPlaying) {
						main.Enemy_Alert.Stop();
						// Music volume goes back to MusicVolume / 1.67, so 1.0 becomes about 0.6.
						main.BGM_Game.volume = (SaveValue.Instance.MusicVolume / 1.67f);
					}
					cekArahWolf = string.Empty;
					discovered = false;
					balikPos = true;
					gameObject.GetComponent<UIButtonMaxi>().gotoAndStop(0);
					gameObject.GetComponent<UIButtonMaxi>().SetAnimCompleteDelegate(failChase);
					gameObject.GetComponent<UIButtonMaxi>().playAnimCode("diam");
					UIButtonMaxi[] cekSprite2 = gameObject.GetComponentsInChildren<UIButtonMaxi>();
					cekSprite2[1].GetComponent<BoxCollider>().center = new Vector3(0, -650, 0);
					cekSprite2[1].GetComponent<BoxCollider>().size = new Vector3(80, 1300, 5);
				}
			}
			// The grid mark moves from the old cell to the new one; cells coded 12, 13 or 14 are
			// never cleared or overwritten with 17. While still chasing, the new cell is the route
			// target, reserved before the wolf arrives; otherwise it is the cell the transform is
			// in now.
			if (main.map[koorWolfY, koorWolfX] != 12 && main.map[koorWolfY, koorWolfX] != 13 && main.map[koorWolfY, koorWolfX] != 14) {
				main.map[koorWolfY, koorWolfX] = 0;
				main.mapObj[koorWolfY, koorWolfX] = null;
			}
			if (discovered) {
				koorWolfY = main.checkMatrix(main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.y, "y");
				koorWolfX = main.checkMatrix(main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.x, "x");
			} else {
				koorWolfY = main.checkMatrix(gameObject.transform.position.y, "y");
				koorWolfX = main.checkMatrix(gameObject.transform.position.x, "x");
			}
			if (main.map[koorWolfY, koorWolfX] != 12 && main.map[koorWolfY, koorWolfX] != 13 && main.map[koorWolfY, koorWolfX] != 14) {
				main.map[koorWolfY, koorWolfX] = 17;
				main.mapObj[koorWolfY, koorWolfX] = gameObject;
			}
			cekArahWolf = arahWolf;
		} else if (this != null) {
			gameObject.GetComponent<UIButtonMaxi>().gotoAndStop(0);
			if (animWolf != null) {
				animWolf.End();
			}
		}
	}
	
	/// <summary>
	/// Abandons the chase: sets balikPos, clears discovered, stops the alert sound only if no wolf
	/// in main.wolfInGame is still discovered (this one is cleared before the scan, so it never
	/// counts), restores the large collider, and plays "diam" with failChase hooked to its end to
	/// begin the return. Does nothing once main.lose is set.
	/// </summary>
	private void hentikanKejar() {
		if (!main.lose) {
			if ((main.map[cekArrY[idxJln], cekArrX[idxJln]] == 6 && gameObject != main.chaser.gameObject) || 
				(main.map[cekArrY[idxJln], cekArrX[idxJln]] == 4 && main.mapObj[cekArrY[idxJln], cekArrX[idxJln]].GetComponent<UIButtonMaxi>().GetCurrentFrame() != 0)) {
				waiting = true;
			}
			cekArahWolf = string.Empty;
			discovered = false;
			balikPos = true;
			if (SaveValue.Instance.MUSIC) {
				bool blhM = true;
				if (main.Enemy_Alert.isPlaying) {
					for (int a=0;a<main.wolfInGame.Count;a++) {
						if (main.wolfInGame[a].gameObject.GetComponent<wolf_script>().discovered) {
							blhM = false;
							break;
						}
					}
					if (blhM) {
						main.Enemy_Alert.Stop();
						main.BGM_Game.volume = (SaveValue.Instance.MusicVolume / 1.67f);
					}
				}
			}
			gameObject.GetComponent<UIButtonMaxi>().gotoAndStop(0);
			gameObject.GetComponent<UIButtonMaxi>().SetAnimCompleteDelegate(failChase);
			gameObject.GetComponent<UIButtonMaxi>().playAnimCode("diam");
			UIButtonMaxi[] cekSprite2 = gameObject.GetComponentsInChildren<UIButtonMaxi>();
			cekSprite2[1].GetComponent<BoxCollider>().center = new Vector3(0, -650, 0);
			cekSprite2[1].GetComponent<BoxCollider>().size = new Vector3(80, 1300, 5);
		}
	}
	
	/// <summary>
	/// Completion delegate for chase and return moves. While route entries remain it advances
	/// idxJln and continues with backToPost when returning or kejarSwine when chasing; when the
	/// return route is done it restarts patrolling toward node 1 after the one plus four second
	/// pauses. A finished chase route starts nothing here, and main.stopcek, set by failed, stops
	/// the chain.
	/// </summary>
	private void chaseAfter(EZAnimation anim) {
		if (!main.stopcek && this != null) {
			animWolf = null;
			if (idxJln < idXJlnWolf-1) {
				
				idxJln++;
				if (balikPos) {
					if (!discovered) {
						backToPost();
					}
				} else { 
					if (discovered) {
						kejarSwine();
					}
				}
			} else if (balikPos && !discovered && this != null) {
				idxPatroli = 1;
				wolfBack = false;
				blhPatroli = true;
				balikPos = false;
				gameObject.GetComponent<UIButtonMaxi>().gotoAndStop(0);
				if (this != null) {
					StartCoroutine(callDelayPatroli());
				}
			}
		}
	}
	
	/// <summary>
	/// Completion delegate of the idle animation started when a chase is abandoned; it acts only
	/// while returning and undiscovered. It unhooks itself, plans a route from the wolf's cell to
	/// patroli[0] and starts backToPost at route entry 0.
	/// </summary>
	public void failChase(SpriteBase spr) {
		if (balikPos && !discovered) {
			waiting = false;
			gameObject.GetComponent<UIButtonMaxi>().SetAnimCompleteDelegate(null);
			idxPatroli = 0;
			int awalX = (int)(Mathf.Abs(patroli[idxPatroli].transform.position.x+main.xLatarNow)/ConstantScript.tileSize);
			int awalY = (int)(Mathf.Abs(patroli[idxPatroli].transform.position.y-main.yLatarNow)/ConstantScript.tileSize);
			
			pathFinder(koorWolfY, koorWolfX, awalY, awalX);
			// No path, or already on node 0's cell: the route is [wolf cell, node 0 cell] with
			// length 2.
			if (!search() || (koorWolfY == awalY && koorWolfX == awalX)) {
				cekArrX = new int[main.p * main.l];
				cekArrY = new int[main.p * main.l];
				for (int n = 0; n < (main.p * main.l); n++)
				{
					cekArrX[n] = -1;
					cekArrY[n] = -1;
				}
				idXJlnWolf = 0;
				idYJlnWolf = 0;
				cekArrX[idXJlnWolf] = koorWolfX;
				cekArrY[idYJlnWolf] = koorWolfY;
				cekArrX[idXJlnWolf + 1] = awalX;
				cekArrY[idYJlnWolf + 1] = awalY;
				idXJlnWolf += 2;
				idYJlnWolf += 2;
				gameObject.GetComponent<UIButtonMaxi>().playAnimCode("jalan");
				idxJln = 0;
				backToPost();
			} else if (search()) {
				// Unlike the chase route, this one leaves out the wolf's own cell: in-between
				// cells in forward order, then node 0's cell. Example: wolf at column 0 and node 0
				// at column 3 on one row gives columns 1,2,3 and idXJlnWolf = 3.
				int Mulai = (awalY*main.p) + awalX;
				int idxWolf = (koorWolfY*main.p) + koorWolfX;
				int idxStart = parent[Mulai];
				int x, y;
				int[] tempArrX = new int[main.p * main.l];
				int[] tempArrY = new int[main.p * main.l];
				int tempIdX = 0;
				int tempIdY = 0;
				idXJlnWolf = 0;
				idYJlnWolf = 0;
				while (idxStart != idxWolf)
				{
					x = idxStart % main.p;
					y = (idxStart - x) / main.p;
					tempArrX[tempIdX] = x;
					tempArrY[tempIdY] = y;
					tempIdX++;
					tempIdY++;
					idxStart = parent[idxStart];
				}
				cekArrX = new int[main.p * main.l];
				cekArrY = new int[main.p * main.l];
				for (int n = 0; n < (main.p * main.l); n++)
				{
					cekArrX[n] = -1;
					cekArrY[n] = -1;
				}
				cekArrX[tempIdX] = awalX;
				cekArrY[tempIdY] = awalY;
				for (int z = tempIdX - 1; z >= 0; z--) {
					cekArrX[idXJlnWolf] = tempArrX[z];
					cekArrY[idYJlnWolf] = tempArrY[z];
					idXJlnWolf++;
					idYJlnWolf++;
				}
				idXJlnWolf++;
				idYJlnWolf++;
				gameObject.GetComponent<UIButtonMaxi>().playAnimCode("jalan");
				idxJln = 0;
				backToPost();
			} else {
				if (this != null) {
					StartCoroutine(callDelayBackPost());
				}
			}
		}
	}
	
	/// <summary>
	/// One step of the walk back to patroli[0], only while balikPos is set. It skips a route entry
	/// equal to the wolf's cell once the wolf is centred on it, applies the right-of-way test, and
	/// moves only to an orthogonal neighbour whose code is passable for returning; moves end in
	/// chaseAfter. Otherwise it either resumes patrolling at node 0 or replans through
	/// callDelayBackPost.
	/// </summary>
	private void backToPost() {
		 if (this != null && balikPos) {
			if (koorWolfX == cekArrX[idxJln] && koorWolfY == cekArrY[idxJln])
			{
				if (Mathf.Round(gameObject.transform.position.x) == Mathf.Round(main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.x) &&
					   	   Mathf.Round(gameObject.transform.position.y) == Mathf.Round(main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.y)) {
					idxJln++;
				}
			}
			
			// Right-of-way test as in jalurPatroli; any other wolf standing on the route cell
			// counts, whatever the map code.
			bool isFound = false;
			for (int i = 0; i < main.wolfInGame.Count; i++) {
				int tempX = (int)(Mathf.Abs(main.wolfInGame[i].transform.position.x+main.xLatarNow)/ConstantScript.tileSize);
				int tempY = (int)(Mathf.Abs(main.wolfInGame[i].transform.position.y-main.yLatarNow)/ConstantScript.tileSize);
				if (tempY == cekArrY[idxJln] && tempX == cekArrX[idxJln] && main.wolfInGame[i].gameObject != gameObject) {
					if (main.wolfInGame[i].gameObject.GetComponent<wolf_script>().blhCek) {
						blhCek = false;
					}
					isFound = true;
					break;
				}
			}
			if (!isFound) {
				blhCek = true;
			}
			if (blhCek) {
				if ((Mathf.Abs(koorWolfY - cekArrY[idxJln]) == 0 && Mathf.Abs(koorWolfX - cekArrX[idxJln]) == 1) ||
				    (Mathf.Abs(koorWolfY - cekArrY[idxJln]) == 1 && Mathf.Abs(koorWolfX - cekArrX[idxJln]) == 0)
				    ) {
					gameObject.transform.eulerAngles = new Vector3(0, 
					                                               0,
					                                               main.getDegree(gameObject.transform.position.x, gameObject.transform.position.y, 
					                                                          main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.x,
					                                                          main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.y)+90);
					animWolf = null;
					
					if (koorWolfX == cekArrX[idxJln] && koorWolfY != cekArrY[idxJln]) {
					
					// Passable while returning: 0; 4 or 12 if its sprite is not animating; 13; 14;
					// 17 owned by anyone; 20. Code 5, which search can route through, is not in
					// this list, so a step onto it starts no move and falls to the replanning
					// branch below.
					if (main.map[cekArrY[idxJln], cekArrX[idxJln]] == 0 || 
					    (main.map[cekArrY[idxJln], cekArrX[idxJln]] == 4 && !main.mapObj[cekArrY[idxJln], cekArrX[idxJln]].GetComponent<UIButtonMaxi>().IsAnimating()) ||
					    (main.map[cekArrY[idxJln], cekArrX[idxJln]] == 12 && !main.mapObj[cekArrY[idxJln], cekArrX[idxJln]].GetComponent<UIButtonMaxi>().IsAnimating()) ||
							(main.map[cekArrY[idxJln], cekArrX[idxJln]] == 13 || main.map[cekArrY[idxJln], cekArrX[idxJln]] == 14 || 
							 main.map[cekArrY[idxJln], cekArrX[idxJln]] == 17 || main.map[cekArrY[idxJln], cekArrX[idxJln]] == 20))
					{
						if (koorWolfY < cekArrY[idxJln]) {
							float jarakPlat = Mathf.Abs(gameObject.transform.position.y - main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.y) / 213.33f;
							animWolf = AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.To, new Vector3(main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.x, 
																							 				main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.y, 
																							 				gameObject.transform.position.z), 
																							 				EZAnimation.linear, jarakPlat, 0, null, chaseAfter);
							arahWolf = "bawah";
						} else if (koorWolfY > cekArrY[idxJln]) {
							float jarakPlat = Mathf.Abs(gameObject.transform.position.y - main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.y)/ 213.33f;
							animWolf = AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.To, new Vector3(main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.x, 
																							 				main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.y, 
																							 				gameObject.transform.position.z), 
																							 				EZAnimation.linear, jarakPlat, 0, null, chaseAfter);
							arahWolf = "atas";
						}
					}
					} else if (koorWolfX != cekArrX[idxJln] && koorWolfY == cekArrY[idxJln]) {
					if (main.map[cekArrY[idxJln], cekArrX[idxJln]] == 0 || 
						(main.map[cekArrY[idxJln], cekArrX[idxJln]] == 4 && !main.mapObj[cekArrY[idxJln], cekArrX[idxJln]].GetComponent<UIButtonMaxi>().IsAnimating()) ||
						(main.map[cekArrY[idxJln], cekArrX[idxJln]] == 12 && !main.mapObj[cekArrY[idxJln], cekArrX[idxJln]].GetComponent<UIButtonMaxi>().IsAnimating()) || 
					    (main.map[cekArrY[idxJln], cekArrX[idxJln]] == 13 || main.map[cekArrY[idxJln], cekArrX[idxJln]] == 14 || 
					    main.map[cekArrY[idxJln], cekArrX[idxJln]] == 17 || main.map[cekArrY[idxJln], cekArrX[idxJln]] == 20))
					{
						if (koorWolfX > cekArrX[idxJln]) {
							float jarakPlat = Mathf.Abs(gameObject.transform.position.x - main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.x) / 213.33f;
							animWolf = AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.To, new Vector3(main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.x, 
																							 				main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.y, 
																							 				gameObject.transform.position.z), 
																							 				EZAnimation.linear, jarakPlat, 0, null, chaseAfter);
							arahWolf = "kiri";
						} else if (koorWolfX < cekArrX[idxJln]) {
							float jarakPlat = Mathf.Abs(gameObject.transform.position.x - main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.x)/ 213.33f;
							animWolf = AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.To, new Vector3(main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.x, 
																							 				main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.y, 
																							 				gameObject.transform.position.z), 
																							 				EZAnimation.linear, jarakPlat, 0, null, chaseAfter);
							arahWolf = "kanan";
						}
					}
					}
					
					cekArahWolf = arahWolf;
					
					// No move was started: resync the cell from the transform and replan after a
					// pause. Otherwise the old cell goes to wolfBefX/wolfBefY for delayMapWolf,
					// koorWolfX/koorWolfY move to the target unless the wolf has been discovered
					// again, and that cell is marked 17 unless it is 12, 13 or 14.
					if (animWolf == null) {
						koorWolfY = main.checkMatrix(gameObject.transform.position.y, "y");
						koorWolfX = main.checkMatrix(gameObject.transform.position.x, "x");
						gameObject.GetComponent<UIButtonMaxi>().gotoAndStop(0);
						StartCoroutine(callDelayBackPost());
					} else {
						wolfBefX = koorWolfX;
						wolfBefY = koorWolfY;
						if (!discovered) {
							koorWolfY = (int)(Mathf.Abs(main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.y-main.yLatarNow)/ConstantScript.tileSize);
							koorWolfX = (int)(Mathf.Abs(main.emptyObj[cekArrY[idxJln], cekArrX[idxJln]].transform.position.x+main.xLatarNow)/ConstantScript.tileSize);
						}
						if (main.map[koorWolfY, koorWolfX] != 12 && main.map[koorWolfY, koorWolfX] != 13 && main.map[koorWolfY, koorWolfX] != 14){
							main.map[koorWolfY, koorWolfX] = 17;
							main.mapObj[koorWolfY, koorWolfX] = gameObject;
						}
						if (this != null) {
							StartCoroutine(delayMapWolf());
						}
					}
				} else {
					gameObject.GetComponent<UIButtonMaxi>().gotoAndStop(0);
					cekArahWolf = string.Empty;
					// Next entry not adjacent: if patroli[0] is the tile object at the wolf's
					// cell, patrolling resumes at once toward node 1; otherwise the route is
					// replanned.
					if (patroli[0] == main.emptyObj[koorWolfY, koorWolfX]) {
						idxPatroli = 1;
						wolfBack = false;
						blhPatroli = true;
						balikPos = false;
						jalurPatroli();
					} else {
						StartCoroutine(callDelayBackPost());
					}
				}
			} else {
				if (this != null) {
					gameObject.GetComponent<UIButtonMaxi>().gotoAndStop(0);
					StartCoroutine(callDelayBackPost());
				}
			}
		}
	}
	
	/// <summary>
	/// After one second, replans the route from the wolf's cell to patroli[0] with the same layout
	/// as failChase, then after the idle in delayBackPost restarts backToPost from entry 0.
	/// </summary>
	public IEnumerator callDelayBackPost() {
		yield return new WaitForSeconds(1);
		animWolf = null;
		idxPatroli = 0;
		int awalX = main.checkMatrix(patroli[idxPatroli].transform.position.x, "x");
		int awalY = main.checkMatrix(patroli[idxPatroli].transform.position.y, "y");
		
		pathFinder(koorWolfY, koorWolfX, awalY, awalX);
		// Fallback route [wolf cell, node 0 cell]: idXJlnWolf reaches 1 here and 2 after the
		// shared increment below.
		if (!search() || (koorWolfY == awalY && koorWolfX == awalX)) {
			cekArrX = new int[main.p * main.l];
			cekArrY = new int[main.p * main.l];
			for (int n = 0; n < (main.p * main.l); n++)
			{
				cekArrX[n] = -1;
				cekArrY[n] = -1;
			}
			idXJlnWolf = 0;
			idYJlnWolf = 0;
			cekArrX[idXJlnWolf] = koorWolfX;
			cekArrY[idYJlnWolf] = koorWolfY;
			cekArrX[idXJlnWolf + 1] = awalX;
			cekArrY[idYJlnWolf + 1] = awalY;
			idXJlnWolf++;
			idYJlnWolf++;
		} else {
			int Mulai = (awalY*main.p) + awalX;
			int idxWolf = (koorWolfY*main.p) + koorWolfX;
			int idxStart = parent[Mulai];
			int x, y;
			int[] tempArrX = new int[main.p * main.l];
			int[] tempArrY = new int[main.p * main.l];
			int tempIdX = 0;
			int tempIdY = 0;
			idXJlnWolf = 0;
			idYJlnWolf = 0;
			while (idxStart != idxWolf)
			{
				x = idxStart % main.p;
				y = (idxStart - x) / main.p;
				tempArrX[tempIdX] = x;
				tempArrY[tempIdY] = y;
				tempIdX++;
				tempIdY++;
				idxStart = parent[idxStart];
			}
			
			cekArrX = new int[main.p * main.l];
			cekArrY = new int[main.p * main.l];
			for (int n = 0; n < (main.p * main.l); n++)
			{
				cekArrX[n] = -1;
				cekArrY[n] = -1;
			}
			
			cekArrX[tempIdX] = awalX;
			cekArrY[tempIdY] = awalY;
			for (int z = tempIdX-1; z >= 0; z--) {
				cekArrX[idXJlnWolf] = tempArrX[z];
				cekArrY[idYJlnWolf] = tempArrY[z];
				idXJlnWolf++;
				idYJlnWolf++;
			}
		}
		// Shared by both branches: in the found-path case this counts the final node 0 cell,
		// giving tempIdX + 1 entries.
		idXJlnWolf++;
		idYJlnWolf++;
		idxJln = 0;
		cekArahWolf = string.Empty;
		
		if (this != null) {
			StartCoroutine(delayBackPost());
		}
	}
	
	/// <summary>
	/// Idles four seconds, then restarts the walk animation and calls backToPost; skipped entirely
	/// if the wolf is discovered when it starts.
	/// </summary>
	private IEnumerator delayBackPost() {
		if (!discovered) {
			gameObject.GetComponent<UIButtonMaxi>().playAnimCode("diam");
			yield return new WaitForSeconds(4);
			gameObject.GetComponent<UIButtonMaxi>().playAnimCode("jalan");
			backToPost();
		}
	}
	
	/// <summary>
	/// Ends the level as lost: sets main.lose, stops patrol and return, clears
	/// main.blhKlik/blhGerak, and sets main.stopcek so chaseAfter starts no further step. Swine and
	/// wolf positions are read before their animations are ended and written back after, so both
	/// stay where they were when this ran. The swine gets the "gagal" animation, full opacity,
	/// scale 1 and its second child sprite shown.
	/// </summary>
	public void failed() {
		discovered = false;
		main.lose = true;
		float xPosSwine = main.swine.transform.position.x;
		float yPosSwine = main.swine.transform.position.y;
		float xPosWolf = gameObject.transform.position.x;
		float yPosWolf = gameObject.transform.position.y;
		blhPatroli = false;
		balikPos = false;
		main.blhKlik = false;
		main.blhGerak = false;
		main.stopcek = true;
		if (main.animSwine != null) {
			main.animSwine.End();
		}
		main.swine.transform.position = new Vector3(xPosSwine, yPosSwine, main.swine.transform.position.z);
		main.swine.playAnimCode("gagal");
		main.SC.playTeriak();
		FadeSprite.Do(main.swine, EZAnimation.ANIM_MODE.To, new Color(1,1,1,1), 
						          EZAnimation.linear, 0, 0, null, null);
		UIButtonMaxi[] cekSprite2 = main.swine.GetComponentsInChildren<UIButtonMaxi>();
		cekSprite2[1].Hide(false);
		if (main.scaleSwine != null) {
			main.scaleSwine.End();
		}
		if (main.rotateSwine != null) {
			main.rotateSwine.End();
		}
		main.swine.transform.localScale = new Vector3(1,1,1);
		if (animWolf != null) {
			animWolf.End();
		}
		gameObject.transform.position = new Vector3(xPosWolf, yPosWolf, gameObject.transform.position.z);
		gameObject.GetComponent<UIButtonMaxi>().StopAnim();
		// StopAllCoroutines cancels only this wolf's coroutines; main.delayNextLevel is started
		// after it on this component, so that call does not cancel it.
		StopAllCoroutines();
		
		if (this != null) {
			main.next = true;
			main.cekBerhasil = false;
			StartCoroutine(main.delayNextLevel());
		}
	}
	
	/// <summary>
	/// Resets the search state for a run from (sY, sX) to (eY, eX): every per-node array is
	/// reallocated at p*l and filled with -1, and the open list holds only the start. Example with
	/// p = 10: row 2 column 1 is node 21, row 0 column 4 is node 4, and H[start] = 3 + 2 = 5.
	/// search must be called next.
	/// </summary>
	private void pathFinder(int sY, int sX, int eY, int eX) {
		arrOpenList = new int[main.p * main.l];
		arrCloseList = new int[main.p * main.l];
		parent = new int[main.p * main.l];
		F = new int[main.p * main.l];
		G = new int[main.p * main.l];
		H = new int[main.p * main.l];
		
		for (int n = 0; n < (main.p * main.l); n++)
		{
			arrOpenList[n] = -1;
			arrCloseList[n] = -1;
			parent[n] = -1;
			F[n] = -1;
			G[n] = -1;
			H[n] = -1;
		}
		
		start = (sY*main.p) + sX;
		end = (eY*main.p) + eX;
		G[start] = 0;
		H[start] = (Mathf.Abs(sX-eX) + Mathf.Abs(sY-eY));
		F[start] = G[start] + H[start];
		arrOpenList[0] = start;
		
		pjgOpenList = 1;
		pjgCloseList = 0;
	}
	
	/// <summary>
	/// Expands the open node with the smallest F until it pops end, then returns true with end
	/// still in the open list; parent links then lead from end back to start. If the open list
	/// empties it returns false, since ketemu is never set. Neighbours are tried up, down, left,
	/// right, each bounds-checked against l rows and p columns.
	/// </summary>
	private bool search() {
		bool ketemu = false;
		
		while (!ketemu && pjgOpenList != 0) 
		{
			int idxMin = palingKecil();
			
			if (arrOpenList[idxMin] == end)
			{
				return true;
			}
				
			int currentNode = arrOpenList[idxMin];
			openToClose(idxMin);
			
			int tempCurX = currentNode%main.p;
			int tempCurY = (currentNode-tempCurX)/main.p;
			
			int kiriX = tempCurX-1;
			int kiriY = tempCurY;
			int kananX =  tempCurX+1;
			int kananY = tempCurY;
			int atasX = tempCurX;
			int atasY = tempCurY-1;
			int bawahX = tempCurX;
			int bawahY = tempCurY+1;
			
			int stX = start%main.p;
			int stY = (start-stX)/main.p;
			int enX = end%main.p;
			int enY = (end-enX)/main.p;
			
			int nNode;
			int tempnG;
			
			if (atasY >= 0) {
				// Cells search may route through: 0; 4 if its sprite is not animating; 5; 6 only
				// while balikPos is false; 12; 13; 14; 17; 20. Any other code blocks.
				if (main.map[atasY, atasX] == 0 || 
					(main.map[atasY, atasX] == 4 && !main.mapObj[atasY, atasX].GetComponent<UIButtonMaxi>().IsAnimating()) ||
					(main.map[atasY, atasX] == 5) || (main.map[atasY, atasX] == 6 && !balikPos) ||
					(main.map[atasY, atasX] == 12) || (main.map[atasY, atasX] == 13) || (main.map[atasY, atasX] == 14) ||
					main.map[atasY, atasX] == 17 || main.map[atasY, atasX] == 20) {
					nNode = (atasY*main.p) + atasX;
					
					if (!cekCloseList(nNode)) {
						tempnG = G[currentNode] + 1;
						bool benar = true;
						
						// A new node's G is first set from its distance to the start, then
						// replaced below by the parent's G + 1 because benar stays true; a node
						// already open is re-parented only if G + 1 improves it. Each step costs 1
						// and H is Manhattan distance to end.
						if (!cekOpenList(nNode)) {
							G[nNode] =  Mathf.Abs(stX-atasX) + Mathf.Abs(stY-atasY);
							arrOpenList[pjgOpenList] = nNode;
							pjgOpenList++;
						} else if (tempnG < G[nNode]) {
							benar = true;
						} else {
							benar = false;
						}
						
						if (benar) {
							parent[nNode] = currentNode;
							G[nNode] = tempnG;
							H[nNode] =  Mathf.Abs(enX-atasX) + Mathf.Abs(enY-atasY);
							F[nNode] = G[nNode] + H[nNode];
						}
					}
				}
			}
			
			if (bawahY < main.l) {
				if (main.map[bawahY, bawahX] == 0 || 
					(main.map[bawahY, bawahX] == 4 && !main.mapObj[bawahY, bawahX].GetComponent<UIButtonMaxi>().IsAnimating()) ||
					(main.map[bawahY, bawahX] == 5) || (main.map[bawahY, bawahX] == 6 && !balikPos) ||
					(main.map[bawahY, bawahX] == 12) || (main.map[bawahY, bawahX] == 13) || (main.map[bawahY, bawahX] == 14) ||
					main.map[bawahY, bawahX] == 17 || main.map[bawahY, bawahX] == 20) {
					nNode = (bawahY*main.p) + bawahX;
					
					if (!cekCloseList(nNode)) {
						tempnG = G[currentNode] + 1;
						bool benar = true;
						
						if (!cekOpenList(nNode)) {
							G[nNode] =  Mathf.Abs(stX-bawahX) + Mathf.Abs(stY-bawahY);
							arrOpenList[pjgOpenList] = nNode;
							pjgOpenList++;
						} else if (tempnG < G[nNode]) {
							benar = true;
						} else {
							benar = false;
						}
						
						if (benar) {
							parent[nNode] = currentNode;
							G[nNode] = tempnG;
							H[nNode] =  Mathf.Abs(enX-bawahX) + Mathf.Abs(enY-bawahY);
							F[nNode] = G[nNode] + H[nNode];
						}
					}
				}
			}
			
			if (kiriX >= 0) {
				if (main.map[kiriY, kiriX] == 0 || 
					(main.map[kiriY, kiriX] == 4 && !main.mapObj[kiriY, kiriX].GetComponent<UIButtonMaxi>().IsAnimating()) ||
					(main.map[kiriY, kiriX] == 5) || (main.map[kiriY, kiriX] == 6 && !balikPos) ||
					(main.map[kiriY, kiriX] == 12) || (main.map[kiriY, kiriX] == 13) || (main.map[kiriY, kiriX] == 14) ||
					main.map[kiriY, kiriX] == 17 || main.map[kiriY, kiriX] == 20) {
					nNode = (kiriY*main.p) + kiriX;
					
					if (!cekCloseList(nNode)) {
						tempnG = G[currentNode] + 1;
						bool benar = true;
						
						if (!cekOpenList(nNode)) {
							G[nNode] =  Mathf.Abs(stX-kiriX) + Mathf.Abs(stY-kiriY);
							arrOpenList[pjgOpenList] = nNode;
							pjgOpenList++;
						} else if (tempnG < G[nNode]) {
							benar = true;
						} else {
							benar = false;
						}
						
						if (benar) {
							parent[nNode] = currentNode;
							G[nNode] = tempnG;
							H[nNode] =  Mathf.Abs(enX-kiriX) + Mathf.Abs(enY-kiriY);
							F[nNode] = G[nNode] + H[nNode];
						}
					}
				}
			}
			
			if (kananX < main.p) {
				if (main.map[kananY, kananX] == 0 || 
					(main.map[kananY, kananX] == 4 && !main.mapObj[kananY, kananX].GetComponent<UIButtonMaxi>().IsAnimating()) ||
					(main.map[kananY, kananX] == 5) || (main.map[kananY, kananX] == 6 && !balikPos) ||
					(main.map[kananY, kananX] == 12) || (main.map[kananY, kananX] == 13) || (main.map[kananY, kananX] == 14) ||
					main.map[kananY, kananX] == 17 || main.map[kananY, kananX] == 20) {
					nNode = (kananY*main.p) + kananX;
					if (!cekCloseList(nNode)) {
						tempnG = G[currentNode] + 1;
						bool benar = true;
						
						if (!cekOpenList(nNode)) {
							G[nNode] =  Mathf.Abs(stX-kananX) + Mathf.Abs(stY-kananY);
							arrOpenList[pjgOpenList] = nNode;
							pjgOpenList++;
						} else if (tempnG < G[nNode]) {
							benar = true;
						} else {
							benar = false;
						}
						
						if (benar) {
							parent[nNode] = currentNode;
							G[nNode] = tempnG;
							H[nNode] =  Mathf.Abs(enX-kananX) + Mathf.Abs(enY-kananY);
							F[nNode] = G[nNode] + H[nNode];
						}
					}
				}
			}
		}
		return ketemu;
	}
	
	/// <summary>
	/// Appends the open-list entry at idx to the closed list and shifts later entries left by one.
	/// Example: open [5, 9, 12] with idx 1 becomes [5, 12] and pjgOpenList 2.
	/// </summary>
	private void openToClose(int idx) {
			arrCloseList[pjgCloseList] = arrOpenList[idx];
			for (int z = pjgOpenList - 1, y = idx; y < z; y++) {
				arrOpenList[y] = arrOpenList[y + 1];
			}
			pjgCloseList++;
			pjgOpenList--;
	}
	
	/// <summary>
	/// Linear scan for the smallest F among open entries; ties keep the earliest position. Returns
	/// a position in arrOpenList, not a node index, and expects at least one entry.
	/// </summary>
	private int palingKecil() {
		int n = 0;
		for (int i = 0; i < pjgOpenList; i++) {
			if (F[arrOpenList[i]] < F[arrOpenList[n]]) {
				n = i;
			}
		}
		return n;
	}

	/// <summary>
	/// Linear membership test over the first pjgCloseList entries.
	/// </summary>
	private bool cekCloseList(int cek) {
		for (int i = 0; i < pjgCloseList; i++) {
			if (cek == arrCloseList[i]) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Linear membership test over the first pjgOpenList entries.
	/// </summary>
	private bool cekOpenList(int temp) {
		for (int i = 0; i < pjgOpenList; i++) {
			if (temp == arrOpenList[i]) {
				return true;
			}
		}
		return false;
	}
}
