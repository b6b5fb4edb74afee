/*
 * Runs one pushable item on a tile grid kept in the shared Main_Script as cell codes (main.map)
 * and objects (main.mapObj). checkBox decides whether a push into the item's cell may go ahead and
 * writes the item into the next cell. Items of code 3 then slide on their own through cekIceMove
 * callbacks, blown items step through blowingItem and cekNextBlow, and items on escalator cells
 * step through movingBox and cekNextMoving. In each of these loops the step-ending callback frees
 * the cell left behind and starts the next step, so a chain goes on until one of its tests stops
 * it. Items of codes 1 and 2 call endBox when they stop, and an adjacent 1–2 pair blinks, counts
 * down in countExplode and is removed by startExplode and endExplode. In the level editor klikBox
 * removes a clicked item from the grid instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each instance keeps its own push, slide, blow and escalator state, but all grid state lives in
/// main. Two instances that touch the same cells, such as a bomb pair or a row carried along by an
/// escalator, coordinate only through main.map, main.mapObj and the partner indices set by
/// setIndex.
/// </summary>
public class box_script : MonoBehaviour {

	/// <summary>
	/// Map code this item writes for itself when an escalator carries it. klikBox compares it with
	/// 16, and the values 1 and 2 make movingBox call endBox when the item stops.
	/// </summary>
	public int myType;
	/// <summary>
	/// nextKoorX/nextKoorY is the cell the item reached after its last push or stop. endBox and
	/// countExplode read it, so it must be set before endBox runs. bomIdx keeps what
	/// main.SC.playBom returned and is passed back to main.SC.stopBom; it is -1 until a playBom
	/// result is stored.
	/// </summary>
	public int nextKoorX,nextKoorY,bomIdx = -1;
	/// <summary>
	/// iceStop: cekIceMove takes a step only while it is false, and checkBox clears it before a
	/// code 3 push. onblowing is set while blowingItem moves the item, and checkBox refuses pushes
	/// of codes 1, 2, 3 and 9 while it is true. blowMove is the verdict for the current blow step.
	/// onMoving is true while a code 3 slide step is under way.
	/// </summary>
	public bool iceStop,onblowing,blowMove,onMoving;
	/// <summary>
	/// Handles of the running position animations for sliding, blowing and escalator steps.
	/// checkBox starts a new slide only while animIce is null, and the stopping branches of the
	/// slide code set it back to null.
	/// </summary>
	public AnimatePosition animIce,animBlow, animMoveItem;
	/// <summary>
	/// Main_Script of the "Controller" object, set in Start; it holds the grid arrays and object
	/// lists that every method here reads and writes.
	/// </summary>
	Main_Script main;
	/// <summary>
	/// The two items of an exploding pair, read in startExplode and used again in endExplode, so
	/// endExplode depends on startExplode having run on the same instance.
	/// </summary>
	GameObject bom1,bom2;
	/// <summary>
	/// Scratch result of GetComponentsInChildren. Element 1 is hidden during an explosion and shown
	/// again afterwards, which needs at least two UIButtonMaxi components on each item.
	/// </summary>
	UIButtonMaxi[] arr;
	/// <summary>
	/// htgMundur is the countdown that countExplode lowers once per call; a push sets it to 5.
	/// nextKoorX2/nextKoorY2 is the partner's cell in the pair found by endBox.
	/// </summary>
	int htgMundur, nextKoorX2, nextKoorY2;
	/// <summary>
	/// idX/idY is the partner's cell; checkBox uses it to stop the partner's countdown as well.
	/// TypeBefIceMove is the code written into each cell a slide enters, and tmpTypeIceMove is the
	/// code cekIceMove found in the next cell.
	/// </summary>
	int idX, idY, TypeBefIceMove,tmpTypeIceMove;
	/// <summary>
	/// Indices into main.fire and main.duri of the object found at the item's cell. cekIceMove
	/// resets both to -1 at the start of each step.
	/// </summary>
	int saveIdxFire, saveIdxDuri;
	int itemType;
	/// <summary>
	/// getPosX/getPosY is the target cell of the current blow or escalator step, and the
	/// step-ending callbacks read it. blowItemType is the code blowingItem writes into each new
	/// cell.
	/// </summary>
	int getPosX,getPosY,blowItemType;
	/// <summary>
	/// Length of the escalator row being shifted in movingBox, kept so cekNextMoving can walk the
	/// same cells afterwards.
	/// </summary>
	int cekIdxNext;
	/// <summary>
	/// move is the verdict checkBox builds. startCount marks that endBox already started a pair in
	/// this call. ketemuFire/ketemuDuri mark a fire or duri under the item as it leaves a cell.
	/// boxTogether marks that movingBox carried other items as children.
	/// </summary>
	bool move,startCount,ketemuFire, ketemuDuri,boxTogether;
	/// <summary>
	/// Directions of the current slide, blow and escalator step. Each is compared with "atas",
	/// "bawah", "kiri" and "kanan"; "atas" and "bawah" change the row, "kiri" and "kanan" the
	/// column.
	/// </summary>
	string getDirection, blowDirection, moveDirection;
	// Use this for initialization
	void Start () {
		// Every other method reads main, so the methods below expect Start to have run first.
		main = GameObject.Find ("Controller").GetComponent<Main_Script> ();
		if (main.onLevelEditor) {
			// Clicks reach klikBox only in the level editor; in play no value-changed handler is
			// set here.
			gameObject.GetComponent<UIButtonMaxi> ().SetValueChangedDelegate (klikBox);
		}
	}

	// Update is called once per frame
	void Update () {

	}
	/// <summary>
	/// Level-editor click handler. It acts only while play has not started and neither modeRotate
	/// nor modePatroli is on.
	/// </summary>
	void klikBox(IUIObject obj){
		if (main.onLevelEditor && !main.startPlay && !main.modeRotate && !main.modePatroli) {
			// An item whose rounded x is exactly -780 passes its own type to main.createItem and
			// stays where it is; any other item is removed from the grid and destroyed.
			if (Mathf.Round (gameObject.transform.position.x) == -780) {
				main.createItem (myType);
			} else {
				// The row and column come from the world position: row = |y - yLatarNow| /
				// tileSize and column = |x + xLatarNow| / tileSize, truncated to int. With a
				// tileSize of 100, yLatarNow 300 and y 50, the row is (int)(250 / 100) = 2. The
				// same conversion is used throughout this class.
				main.getBaris = (int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize);
				main.getKolom = (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize);
				//ini kalo di level editor untuk delete map
				main.map [main.getBaris, main.getKolom] = 0;
				main.mapObj [main.getBaris, main.getKolom] = null;
				// Items of type 16 also have an entry in main.star. The first entry with exactly
				// the same unrounded x and y is removed, and break ends the loop right after
				// RemoveAt, so the shifted indices are never scanned.
				if (myType == 16) {
					for (int i = 0; i < main.star.Count; i++) {
						if (main.star [i].transform.position.x == gameObject.transform.position.x) {
							if (main.star [i].transform.position.y == gameObject.transform.position.y) {
								main.star.RemoveAt (i);
								break;
							}
						}
					}
				}
				// Destroy comes after the cell was set to 0 and null, so that cell no longer
				// points at this object.
				Destroy (gameObject);
			}
		}
	}
	/// <summary>
	/// Decides from the code in [baris, kolom] whether a push in direction may proceed. Codes 1 and
	/// 2, code 7 (only when main.blhDorong) and code 9 are moved one cell along with main.swine.
	/// Code 3 starts its own slide. Code 8 returns true without any change, and every other code
	/// returns false. On true the target cell holds this item's code and object, but [baris, kolom]
	/// itself is left as it is. A false result may still have set main.push, main.foundFire or
	/// main.foundThorn.
	/// </summary>
	public bool checkBox(string direction,int baris,int kolom){
		int nextMap = main.map[baris,kolom];
		// tmpNextMap keeps the item's own code, because nextMap is reused below for the cell
		// beyond the item.
		int tmpNextMap = nextMap;
		// move is an instance field that only a standing duri turns false. It is reset here, and
		// again in each target-code branch.
		move = true;
		if (nextMap == 1 || nextMap == 2) {
			// A blown item cannot be pushed; this case ends at the false after the direction
			// branches.
			if (!onblowing) {
				main.push = true;
				if(direction == "atas")
				{
					// The bounds test reads the row of main.jalur[main.idx], not baris. When that
					// point lies on baris, a row above 0 keeps baris - 1 in range.
					if ((int)(Mathf.Abs (main.jalur[main.idx].transform.position.y - main.yLatarNow) / ConstantScript.tileSize) > 0)
					{
						nextMap = main.map[baris - 1, kolom];
						// Only codes 0, 4, 6, 10 and 14 can receive the item; any other code ends
						// with false.
						if (nextMap == 0 || nextMap == 4 || nextMap == 6 || nextMap == 10 || nextMap == 14) {
							// For codes 0 and 4 the scans compare rounded positions with
							// main.jalur[main.idx]. A fire there sets main.foundFire. Otherwise a
							// duri there sets main.foundThorn, and it blocks the push only when it
							// shows frame 1.
							if (nextMap == 0 || nextMap == 4)
							{
								move = true;
								for (int i = 0; i < main.fire.Count; i++) {
									if (Mathf.Round (main.fire [i].transform.position.x) == Mathf.Round (main.jalur [main.idx].transform.position.x)) {
										if (Mathf.Round (main.fire [i].transform.position.y) == Mathf.Round (main.jalur [main.idx].transform.position.y)) {
											main.foundFire = true;
											break;
										}
									}	
								}

								// This method only ever sets main.foundFire, so a true value left
								// from earlier code also skips the duri scan.
								if (!main.foundFire) {
									for (int i = 0; i < main.duri.Count; i++) {
										if (Mathf.Round (main.duri [i].transform.position.x) == Mathf.Round (main.jalur [main.idx].transform.position.x)) {
											if (Mathf.Round (main.duri [i].transform.position.y) == Mathf.Round (main.jalur [main.idx].transform.position.y)) {
												main.foundThorn = true;
												// Only frame 1 blocks. A duri on any other frame
												// lets the push go on, with foundThorn still set.
												if (main.duri [i].GetCurrentFrame () == 1) {
													move = false;
												}
												break;
											}
										}	
									}
								}
							}
							else if (nextMap == 6)
							{
								// For a code 6 target the duri one tile above (y + tileSize) is
								// checked instead. A duri there on another frame does not stop the
								// scan.
								move = true;
								for (int i = 0; i < main.duri.Count; i++) {
									if (Mathf.Round (main.duri [i].transform.position.x) == Mathf.Round (main.jalur [main.idx].transform.position.x)) {
										if (Mathf.Round (main.duri [i].transform.position.y) == Mathf.Round (main.jalur [main.idx].transform.position.y+ConstantScript.tileSize)) {
											if (main.duri [i].GetCurrentFrame () == 1) {
												move = false;
												break;
											}
										}
									}	
								}
							}
							if (move) {
								// A box may move when it is idle on frame 0, or when it is
								// blinking, on frame 0 or 1, with more than 1 left on htgMundur.
								// Example: blinking on frame 1 with htgMundur 3 allows the push.
								// With htgMundur 1, or with an idle box left on frame 1 by
								// countExplode, the test fails and control falls through to the
								// false after the direction branches.
								if(!gameObject.GetComponent<UIButtonMaxi> ().IsAnimating() && gameObject.GetComponent<UIButtonMaxi> ().GetCurrentFrame () == 0 || gameObject.GetComponent<UIButtonMaxi> ().IsAnimating() && gameObject.GetComponent<UIButtonMaxi> ().GetCurrentFrame () < 2 && htgMundur > 1)
								{
									// The item's own playBom index is passed to stopBom before the
									// countdown is reset to 5.
									main.SC.stopBom (bomIdx);
									htgMundur = 5;
									// "dorong" is not restarted while main.swine is on frames 7
									// through 16, so a frame in that range keeps playing.
									if (main.swine.GetCurrentFrame () < 7 || main.swine.GetCurrentFrame () > 16) {
										main.swine.playAnimCode ("dorong");
									}

									// Pushing a blinking item breaks the pair. The invokes and
									// coroutines of this item and of the partner at [idY, idX] are
									// stopped, and both go back to frame 0, so neither
									// countExplode nor startExplode runs later.
									if (gameObject.GetComponent<UIButtonMaxi> ().IsAnimating ()) {
										StopAllCoroutines ();
										// The partner is reached through mapObj[idY, idX], so this
										// relies on the partner still standing in the cell endBox
										// recorded.
										main.mapObj [idY, idX].GetComponent<box_script>().StopAllCoroutines();
										CancelInvoke ("countExplode");
										main.mapObj [idY, idX].GetComponent<box_script>().CancelInvoke ("countExplode");
										gameObject.GetComponent<UIButtonMaxi> ().gotoAndStop (0);
										main.mapObj [idY, idX].GetComponent<UIButtonMaxi> ().gotoAndStop (0);
									}
									// The destination is recorded so endBox can look for a new
									// pair from it once the push ends.
									nextKoorX = kolom;
									nextKoorY = baris - 1;
									// Parenting to main.swine makes the item follow the swine's
									// transform while the push plays.
									gameObject.transform.parent = main.swine.transform;
									// The destination takes the item's own code and object and is
									// renamed after its new cell. Clearing [baris, kolom] is not
									// done here.
									main.map [baris - 1, kolom] = tmpNextMap;
									main.mapObj [baris - 1, kolom] = gameObject;
									main.mapObj [baris - 1, kolom].name = "item - " + (baris - 1) + ", " + kolom;
									return true;
								}
							}
							else
							{
								return false;
							}
						}
						else
						{
							return false;
						}
					}
					else
					{
						return false;
					}     
				}
				else if(direction == "bawah")
				{
					// Same as "atas" but with baris + 1; the lower edge test compares the jalur
					// row with main.l - 1.
					if ((int)(Mathf.Abs (main.jalur [main.idx].transform.position.y - main.yLatarNow) / ConstantScript.tileSize) < main.l - 1)
					{
						nextMap = main.map[baris + 1, kolom];
						if (nextMap == 0 || nextMap == 4 || nextMap == 6 || nextMap == 10 || nextMap == 14) {
							if (nextMap == 0 || nextMap == 4)
							{
								move = true;
								for (int i = 0; i < main.fire.Count; i++) {
									if (Mathf.Round (main.fire [i].transform.position.x) == Mathf.Round (main.jalur [main.idx].transform.position.x)) {
										if (Mathf.Round (main.fire [i].transform.position.y) == Mathf.Round (main.jalur [main.idx].transform.position.y)) {
											main.foundFire = true;
											break;
										}
									}	
								}
								if (!main.foundFire) {
									for (int i = 0; i < main.duri.Count; i++) {
										if (Mathf.Round (main.duri [i].transform.position.x) == Mathf.Round (main.jalur [main.idx].transform.position.x)) {
											if (Mathf.Round (main.duri [i].transform.position.y) == Mathf.Round (main.jalur [main.idx].transform.position.y)) {
												main.foundThorn = true;
												if (main.duri [i].GetCurrentFrame () == 1) {
													move = false;
												}
												break;
											}
										}	
									}
								}
							}
							else if (nextMap == 6)
							{
								move = true;
								for (int i = 0; i < main.duri.Count; i++) {
									if (Mathf.Round (main.duri [i].transform.position.x) == Mathf.Round (main.jalur [main.idx].transform.position.x)) {
										// For a code 6 target in this branch the duri is looked
										// for at y - tileSize, matching the row baris + 1 used
										// below.
										if (Mathf.Round (main.duri [i].transform.position.y) == Mathf.Round (main.jalur [main.idx].transform.position.y-ConstantScript.tileSize)) {
											if (main.duri [i].GetCurrentFrame () == 1) {
												move = false;
												break;
											}
										}
									}	
								}
							}
							if (move) {
								if(!gameObject.GetComponent<UIButtonMaxi> ().IsAnimating() && gameObject.GetComponent<UIButtonMaxi> ().GetCurrentFrame () == 0 || gameObject.GetComponent<UIButtonMaxi> ().IsAnimating() && gameObject.GetComponent<UIButtonMaxi> ().GetCurrentFrame () < 2 && htgMundur > 1)
								{
									main.SC.stopBom (bomIdx);
									htgMundur = 5;
									if (main.swine.GetCurrentFrame () < 7 || main.swine.GetCurrentFrame () > 16) {
										main.swine.playAnimCode ("dorong");
									}
									
									if (gameObject.GetComponent<UIButtonMaxi> ().IsAnimating ()) {
										StopAllCoroutines ();
										main.mapObj [idY, idX].GetComponent<box_script>().StopAllCoroutines();
										CancelInvoke ("countExplode");
										main.mapObj [idY, idX].GetComponent<box_script>().CancelInvoke ("countExplode");
										gameObject.GetComponent<UIButtonMaxi> ().gotoAndStop (0);
										main.mapObj [idY, idX].GetComponent<UIButtonMaxi> ().gotoAndStop (0);
									}
									nextKoorX = kolom;
									nextKoorY = baris + 1;
									gameObject.transform.parent = main.swine.transform;
									main.map [baris + 1, kolom] = tmpNextMap;
									main.mapObj [baris + 1, kolom] = gameObject;
									main.mapObj [baris + 1, kolom].name = "item - " + (baris + 1) + ", " + kolom;
									return true;
								}
							}
							else
							{
								return false;
							}
						}
						else
						{
							return false;
						}
					}
					else
					{
						return false;
					}    
				}
				else if(direction == "kiri")
				{
					// Horizontal pushes take the column of main.jalur[main.idx]. "kiri" needs a
					// column above 0, checks kolom - 1, and looks for the code 6 duri at x -
					// tileSize.
					if ((int)(Mathf.Abs (main.jalur [main.idx].transform.position.x + main.xLatarNow) / ConstantScript.tileSize) > 0)
					{
						nextMap = main.map[baris, kolom - 1];
						if (nextMap == 0 || nextMap == 4 || nextMap == 6 || nextMap == 10 || nextMap == 14) {
							if (nextMap == 0 || nextMap == 4)
							{
								move = true;
								for (int i = 0; i < main.fire.Count; i++) {
									if (Mathf.Round (main.fire [i].transform.position.x) == Mathf.Round (main.jalur [main.idx].transform.position.x)) {
										if (Mathf.Round (main.fire [i].transform.position.y) == Mathf.Round (main.jalur [main.idx].transform.position.y)) {
											main.foundFire = true;
											break;
										}
									}	
								}
								if (!main.foundFire) {
									for (int i = 0; i < main.duri.Count; i++) {
										if (Mathf.Round (main.duri [i].transform.position.x) == Mathf.Round (main.jalur [main.idx].transform.position.x)) {
											if (Mathf.Round (main.duri [i].transform.position.y) == Mathf.Round (main.jalur [main.idx].transform.position.y)) {
												main.foundThorn = true;
												if (main.duri [i].GetCurrentFrame () == 1) {
													move = false;
												}
												break;
											}
										}	
									}
								}
							}
							else if (nextMap == 6)
							{
								move = true;
								for (int i = 0; i < main.duri.Count; i++) {
									if (Mathf.Round (main.duri [i].transform.position.x) == Mathf.Round (main.jalur [main.idx].transform.position.x-ConstantScript.tileSize)) {
										if (Mathf.Round (main.duri [i].transform.position.y) == Mathf.Round (main.jalur [main.idx].transform.position.y)) {
											if (main.duri [i].GetCurrentFrame () == 1) {
												move = false;
												break;
											}
										}
									}	
								}
							}
							if (move) {
								if(!gameObject.GetComponent<UIButtonMaxi> ().IsAnimating() && gameObject.GetComponent<UIButtonMaxi> ().GetCurrentFrame () == 0 || gameObject.GetComponent<UIButtonMaxi> ().IsAnimating() && gameObject.GetComponent<UIButtonMaxi> ().GetCurrentFrame () < 2 && htgMundur > 1)
								{
									main.SC.stopBom (bomIdx);
									htgMundur = 5;
									if (main.swine.GetCurrentFrame () < 7 || main.swine.GetCurrentFrame () > 16) {
										main.swine.playAnimCode ("dorong");
									}

									if (gameObject.GetComponent<UIButtonMaxi> ().IsAnimating ()) {
										StopAllCoroutines ();
										main.mapObj [idY, idX].GetComponent<box_script>().StopAllCoroutines();
										CancelInvoke ("countExplode");
										main.mapObj [idY, idX].GetComponent<box_script>().CancelInvoke ("countExplode");
										gameObject.GetComponent<UIButtonMaxi> ().gotoAndStop (0);
										main.mapObj [idY, idX].GetComponent<UIButtonMaxi> ().gotoAndStop (0);
									}
									nextKoorX = kolom - 1;
									nextKoorY = baris;
									gameObject.transform.parent = main.swine.transform;
									main.map [baris, kolom - 1] = tmpNextMap;
									main.mapObj [baris, kolom - 1] = gameObject;
									main.mapObj [baris, kolom - 1].name = "item - " + baris + ", " + (kolom - 1);
									return true;
								}
							}
							else
							{
								return false;
							}
						}
						else
						{
							return false;
						}  
					}
					else
					{
						return false;
					}    
				} 
				else if(direction == "kanan")
				{
					// "kanan" needs a column below main.p - 1, checks kolom + 1, and looks for the
					// code 6 duri at x + tileSize.
					if ((int)(Mathf.Abs (main.jalur [main.idx].transform.position.x + main.xLatarNow) / ConstantScript.tileSize) < main.p - 1)
					{
						nextMap = main.map[baris, kolom + 1];
						if (nextMap == 0 || nextMap == 4 || nextMap == 6 || nextMap == 10 || nextMap == 14) {
							if (nextMap == 0 || nextMap == 4)
							{
								move = true;
								for (int i = 0; i < main.fire.Count; i++) {
									if (Mathf.Round (main.fire [i].transform.position.x) == Mathf.Round (main.jalur [main.idx].transform.position.x)) {
										if (Mathf.Round (main.fire [i].transform.position.y) == Mathf.Round (main.jalur [main.idx].transform.position.y)) {
											main.foundFire = true;
											break;
										}
									}	
								}
								if (!main.foundFire) {
									for (int i = 0; i < main.duri.Count; i++) {
										if (Mathf.Round (main.duri [i].transform.position.x) == Mathf.Round (main.jalur [main.idx].transform.position.x)) {
											if (Mathf.Round (main.duri [i].transform.position.y) == Mathf.Round (main.jalur [main.idx].transform.position.y)) {
												main.foundThorn = true;
												if (main.duri [i].GetCurrentFrame () == 1) {
													move = false;
												}
												break;
											}
										}	
									}
								}
							}
							else if (nextMap == 6)
							{
								move = true;
								for (int i = 0; i < main.duri.Count; i++) {
									if (Mathf.Round (main.duri [i].transform.position.x) == Mathf.Round (main.jalur [main.idx].transform.position.x+ConstantScript.tileSize)) {
										if (Mathf.Round (main.duri [i].transform.position.y) == Mathf.Round (main.jalur [main.idx].transform.position.y)) {
											if (main.duri [i].GetCurrentFrame () == 1) {
												move = false;
												break;
											}
										}
									}	
								}
							}
							if (move) {
								if(!gameObject.GetComponent<UIButtonMaxi> ().IsAnimating() && gameObject.GetComponent<UIButtonMaxi> ().GetCurrentFrame () == 0 || gameObject.GetComponent<UIButtonMaxi> ().IsAnimating() && gameObject.GetComponent<UIButtonMaxi> ().GetCurrentFrame () < 2 && htgMundur > 1)
								{
									main.SC.stopBom (bomIdx);
									htgMundur = 5;
									if (main.swine.GetCurrentFrame () < 7 || main.swine.GetCurrentFrame () > 16) {
										main.swine.playAnimCode ("dorong");
									}

									if (gameObject.GetComponent<UIButtonMaxi> ().IsAnimating ()) {
										StopAllCoroutines ();
										main.mapObj [idY, idX].GetComponent<box_script>().StopAllCoroutines();
										CancelInvoke ("countExplode");
										main.mapObj [idY, idX].GetComponent<box_script>().CancelInvoke ("countExplode");
										gameObject.GetComponent<UIButtonMaxi> ().gotoAndStop (0);
										main.mapObj [idY, idX].GetComponent<UIButtonMaxi> ().gotoAndStop (0);
									}
									nextKoorX = kolom + 1;
									nextKoorY = baris;
									gameObject.transform.parent = main.swine.transform;
									main.map [baris, kolom + 1] = tmpNextMap;
									main.mapObj [baris, kolom + 1] = gameObject;
									main.mapObj [baris, kolom + 1].name = "item - " + baris + ", " + (kolom + 1);

									return true;
								}
							}
							else
							{
								return false;
							}
						}
						else
						{
							return false;
						}      
					}
					else
					{
						return false;
					} 
				}
				// Reached when no direction matched, or when a movable target was refused by the
				// frame test.
				return false;
			}
			// Reached only while onblowing is true.
			return false;
		}
		else if (nextMap == 3) {
			// Code 3 branch: the item is not parented to the swine. It starts its own
			// AnimatePosition and then keeps sliding through cekIceMove callbacks.
			if (!onblowing) {
				main.push = true;

				// The slide state is reset before a new push, and iceStop false lets cekIceMove
				// continue the slide.
				ketemuFire = false;
				ketemuDuri = false;
				iceStop = false;
				move = true;

				// TypeBefIceMove is 3 here, the code written into the cell the item enters.
				TypeBefIceMove = nextMap;
				if (direction == "atas") {
					if ((int)(Mathf.Abs (main.jalur [main.idx].transform.position.y - main.yLatarNow) / ConstantScript.tileSize) > 0) {
						nextMap = main.map [baris - 1, kolom];
						if (nextMap == 0 || nextMap == 4 || nextMap == 6 || nextMap == 10 || nextMap == 14) {

							// Unlike the code 1/2 branch, these scans use the item's own position,
							// and the duri test comes first. A standing duri (frame 1) under the
							// item blocks it, and only an unblocked item is checked for a fire.
							if (nextMap == 0 || nextMap == 4) {
								for (int i = 0; i < main.duri.Count; i++) {
									if (Mathf.Round (main.duri [i].transform.position.x) == Mathf.Round (gameObject.transform.position.x)) {
										if (Mathf.Round (main.duri [i].transform.position.y) == Mathf.Round (gameObject.transform.position.y)) {
											main.foundThorn = true;
											if (main.duri [i].GetCurrentFrame () == 1) {
												move = false;
											}
											break;
										}
									}	
								}
								if (move) {
									for (int i = 0; i < main.fire.Count; i++) {
										if (Mathf.Round (main.fire [i].transform.position.x) == Mathf.Round (gameObject.transform.position.x)) {
											if (Mathf.Round (main.fire [i].transform.position.y) == Mathf.Round (gameObject.transform.position.y)) {
												main.foundFire = true;
												break;
											}
										}	
									}
								}
							}
							else if (nextMap == 6)
							{
								// For a code 6 target the duri one tile above the item is tested.
								// break stops at the first duri at that spot whatever its frame.
								for (int i = 0; i < main.duri.Count; i++) {
									if (Mathf.Round (main.duri [i].transform.position.x) == Mathf.Round (gameObject.transform.position.x)) {
										if (Mathf.Round (main.duri [i].transform.position.y) == Mathf.Round (gameObject.transform.position.y+ConstantScript.tileSize)) {
											if (main.duri [i].GetCurrentFrame () == 1) {
												move = false;
											}
											break;
										}
									}	
								}
							} 
							else if (nextMap == 14) {
								// A code 14 cell is entered only if its
								// extraItems_script.arahExtraItem equals the push direction; the
								// object in that cell must carry that component.
								if (main.mapObj [baris - 1, kolom].GetComponent<extraItems_script>().arahExtraItem != direction) {
									move = false;
								}
							}


							// The target cell is written at once, before the slide animation has
							// moved the item there.
							if (move) {
								onMoving = true;
								main.map [baris - 1, kolom] = TypeBefIceMove;
								main.mapObj [baris - 1, kolom] = gameObject;
								main.mapObj [baris - 1, kolom].name = "item - " + (baris - 1) + ", " + kolom;
								getDirection = direction;
								// main.changeSwineAnim becomes the swine's animation-complete
								// handler, and clip 3 of main.swine.AnimasiAnimCode is set not to
								// loop.
								main.swine.SetAnimCompleteDelegate (main.changeSwineAnim);
								main.swine.AnimasiAnimCode [3].loop = false;
								// A new slide starts only when animIce is null. With a slide
								// already running, the cell is still written and true is returned.
								if (animIce == null) {
									main.swine.playAnimCode ("dorong");
									// The target is one tile above main.jalur[main.idx], at the
									// item's own z, over 0.65 s. cekIceMove is the completion
									// callback and decides the next step.
									animIce = AnimatePosition.Do (gameObject, EZAnimation.ANIM_MODE.To, new Vector3 (main.jalur [main.idx].transform.position.x, main.jalur [main.idx].transform.position.y + ConstantScript.tileSize, gameObject.transform.position.z), EZAnimation.linear, 0.65f, 0, null, cekIceMove);

								}
								return true;
							} else {
								// Each refusal clears animIce and onMoving; the out-of-range case
								// below leaves onMoving unchanged.
								animIce = null;
								onMoving = false;
								return false;
							}

						} else {
							animIce = null;
							onMoving = false;
							return false;
						}
					} else {
						animIce = null;
						return false;
					}     
				}
				else if (direction == "bawah") {
					// "bawah" mirrors "atas" with baris + 1, the code 6 duri at y - tileSize, and
					// the slide target one tile below.
					if ((int)(Mathf.Abs (main.jalur [main.idx].transform.position.y - main.yLatarNow) / ConstantScript.tileSize) < main.l - 1) {
						nextMap = main.map [baris + 1, kolom];
						if (nextMap == 0 || nextMap == 4 || nextMap == 6 || nextMap == 10 || nextMap == 14) {
							if (nextMap == 0 || nextMap == 4)
							{
								for (int i = 0; i < main.duri.Count; i++) {
									if (Mathf.Round (main.duri [i].transform.position.x) == Mathf.Round (gameObject.transform.position.x)) {
										if (Mathf.Round (main.duri [i].transform.position.y) == Mathf.Round (gameObject.transform.position.y)) {
											main.foundThorn = true;
											if (main.duri [i].GetCurrentFrame () == 1) {
												move = false;
											}
											break;
										}
									}	
								}
								if (move) {
									for (int i = 0; i < main.fire.Count; i++) {
										if (Mathf.Round (main.fire [i].transform.position.x) == Mathf.Round (gameObject.transform.position.x)) {
											if (Mathf.Round (main.fire [i].transform.position.y) == Mathf.Round (gameObject.transform.position.y)) {
												main.foundFire = true;
												break;
											}
										}	
									}
								}
							}
							else if (nextMap == 6)
							{
								for (int i = 0; i < main.duri.Count; i++) {
									if (Mathf.Round (main.duri [i].transform.position.x) == Mathf.Round (gameObject.transform.position.x)) {
										if (Mathf.Round (main.duri [i].transform.position.y) == Mathf.Round (gameObject.transform.position.y-ConstantScript.tileSize)) {
											if (main.duri [i].GetCurrentFrame () == 1) {
												move = false;
											}
											break;
										}
									}	
								}
							}
							else if (nextMap == 14) {
								if (main.mapObj [baris + 1, kolom].GetComponent<extraItems_script>().arahExtraItem != direction) {
									move = false;
								}
							}
							if (move) {
								onMoving = true;
								main.map [baris + 1, kolom] = TypeBefIceMove;
								main.mapObj [baris + 1, kolom] = gameObject;
								main.mapObj [baris + 1, kolom].name = "item - " + (baris + 1) + ", " + kolom;
								getDirection = direction;
								main.swine.SetAnimCompleteDelegate (main.changeSwineAnim);
								main.swine.AnimasiAnimCode [3].loop = false;
								if (animIce == null) {
									main.swine.playAnimCode ("dorong");
									animIce = AnimatePosition.Do (gameObject, EZAnimation.ANIM_MODE.To, new Vector3 (main.jalur [main.idx].transform.position.x, main.jalur [main.idx].transform.position.y - ConstantScript.tileSize, gameObject.transform.position.z), EZAnimation.linear, 0.65f, 0, null, cekIceMove);
								}
								return true;
							} else {
								animIce = null;
								onMoving = false;
								return false;
							}

						} else {
							animIce = null;
							onMoving = false;
							return false;
						} 
					} else {
						animIce = null;
						return false;
					}    
				}
				else if (direction == "kiri") {
					// "kiri" uses kolom - 1, looks for the code 6 duri at x - tileSize, and slides
					// one tile left.
					if ((int)(Mathf.Abs (main.jalur [main.idx].transform.position.x + main.xLatarNow) / ConstantScript.tileSize) > 0) {
						nextMap = main.map [baris, kolom - 1];
						if (nextMap == 0 || nextMap == 4 || nextMap == 6 || nextMap == 10 || nextMap == 14) {
							if (nextMap == 0 || nextMap == 4)
							{
								for (int i = 0; i < main.duri.Count; i++) {
									if (Mathf.Round (main.duri [i].transform.position.x) == Mathf.Round (gameObject.transform.position.x)) {
										if (Mathf.Round (main.duri [i].transform.position.y) == Mathf.Round (gameObject.transform.position.y)) {
											main.foundThorn = true;
											if (main.duri [i].GetCurrentFrame () == 1) {
												move = false;
											}
											break;
										}
									}	
								}
								if (move) {
									for (int i = 0; i < main.fire.Count; i++) {
										if (Mathf.Round (main.fire [i].transform.position.x) == Mathf.Round (gameObject.transform.position.x)) {
											if (Mathf.Round (main.fire [i].transform.position.y) == Mathf.Round (gameObject.transform.position.y)) {
												main.foundFire = true;
												break;
											}
										}	
									}
								}
							}
							else if (nextMap == 6)
							{
								for (int i = 0; i < main.duri.Count; i++) {
									if (Mathf.Round (main.duri [i].transform.position.x) == Mathf.Round (gameObject.transform.position.x-ConstantScript.tileSize)) {
										if (Mathf.Round (main.duri [i].transform.position.y) == Mathf.Round (gameObject.transform.position.y)) {
											if (main.duri [i].GetCurrentFrame () == 1) {
												move = false;
											}
											break;
										}
									}	
								}
							}
							else if (nextMap == 14) {
								if (main.mapObj [baris, kolom - 1].GetComponent<extraItems_script>().arahExtraItem != direction) {
									move = false;
								}
							}
							if (move) {
								onMoving = true;
								main.map [baris, kolom - 1] = TypeBefIceMove;
								main.mapObj [baris, kolom - 1] = gameObject;
								main.mapObj [baris, kolom - 1].name = "item - " + (baris) + ", " + (kolom - 1);
								getDirection = direction;
								main.swine.SetAnimCompleteDelegate (main.changeSwineAnim);
								main.swine.AnimasiAnimCode [3].loop = false;
								if (animIce == null) {
									main.swine.playAnimCode ("dorong");
									animIce = AnimatePosition.Do (gameObject, EZAnimation.ANIM_MODE.To, new Vector3 (main.jalur [main.idx].transform.position.x - ConstantScript.tileSize, main.jalur [main.idx].transform.position.y, gameObject.transform.position.z), EZAnimation.linear, 0.65f, 0, null, cekIceMove);

								}
								return true;
							} else {
								animIce = null;
								onMoving = false;
								return false;
							}
						} else {
							animIce = null;
							onMoving = false;
							return false;
						} 
					} else {
						animIce = null;
						return false;
					}     
				} 
				else if (direction == "kanan") {
					// "kanan" uses kolom + 1, looks for the code 6 duri at x + tileSize, and
					// slides one tile right.
					if ((int)(Mathf.Abs (main.jalur [main.idx].transform.position.x + main.xLatarNow) / ConstantScript.tileSize) < main.p - 1) {
						nextMap = main.map [baris, kolom + 1];
						if (nextMap == 0 || nextMap == 4 || nextMap == 6 || nextMap == 10 || nextMap == 14) {
							if (nextMap == 0 || nextMap == 4)
							{
								for (int i = 0; i < main.duri.Count; i++) {
									if (Mathf.Round (main.duri [i].transform.position.x) == Mathf.Round (gameObject.transform.position.x)) {
										if (Mathf.Round (main.duri [i].transform.position.y) == Mathf.Round (gameObject.transform.position.y)) {
											main.foundThorn = true;
											if (main.duri [i].GetCurrentFrame () == 1) {
												move = false;
											}
											break;
										}
									}	
								}
								if (move) {
									for (int i = 0; i < main.fire.Count; i++) {
										if (Mathf.Round (main.fire [i].transform.position.x) == Mathf.Round (gameObject.transform.position.x)) {
											if (Mathf.Round (main.fire [i].transform.position.y) == Mathf.Round (gameObject.transform.position.y)) {
												main.foundFire = true;
												break;
											}
										}	
									}
								}
							}
							else if (nextMap == 6)
							{
								for (int i = 0; i < main.duri.Count; i++) {
									if (Mathf.Round (main.duri [i].transform.position.x) == Mathf.Round (gameObject.transform.position.x+ConstantScript.tileSize)) {
										if (Mathf.Round (main.duri [i].transform.position.y) == Mathf.Round (gameObject.transform.position.y)) {
											if (main.duri [i].GetCurrentFrame () == 1) {
												move = false;
											}
											break;
										}
									}	
								}
							}
							else if (nextMap == 14) {
								if (main.mapObj [baris, kolom + 1].GetComponent<extraItems_script>().arahExtraItem != direction) {
									move = false;
								}
							}
							if (move) {
								onMoving = true;
								main.map [baris, kolom + 1] = TypeBefIceMove;
								main.mapObj [baris, kolom + 1] = gameObject;
								main.mapObj [baris, kolom + 1].name = "item - " + (baris) + ", " + (kolom + 1);
								getDirection = direction;
								main.swine.SetAnimCompleteDelegate (main.changeSwineAnim);
								main.swine.AnimasiAnimCode [3].loop = false;
								if (animIce == null) {
									main.swine.playAnimCode ("dorong");
									animIce = AnimatePosition.Do (gameObject, EZAnimation.ANIM_MODE.To, new Vector3 (main.jalur [main.idx].transform.position.x + ConstantScript.tileSize, main.jalur [main.idx].transform.position.y, gameObject.transform.position.z), EZAnimation.linear, 0.65f, 0, null, cekIceMove);
								}
								return true;
							} else {
								animIce = null;
								onMoving = false;
								return false;
							}
						} else {
							animIce = null;
							onMoving = false;
							return false;
						} 
					} else {
						animIce = null;
						return false;
					} 
				}
			} else {
				// A code 3 item that is being blown cannot be pushed.
				return false;
			}
		}else if(nextMap == 8)
		{
			// Code 8 is walked through: there is no map change, and "jalan" plays only while
			// main.swine's frame is below 17.
			if (main.swine.GetCurrentFrame() < 17)
			{
				
				main.swine.playAnimCode ("jalan");
			}
			return true;
		}
		else if((nextMap == 7 && main.blhDorong) || (nextMap == 9 && !onblowing))
		{
			// Codes 7 and 9 move with the swine like codes 1 and 2, but without the frame test,
			// the countdown handling, or the nextKoorX/nextKoorY record.
			main.push = true;
			if(direction == "atas")
			{
				if ((int)(Mathf.Abs (main.jalur [main.idx].transform.position.y - main.yLatarNow) / ConstantScript.tileSize) > 0)
				{
					// The next row comes from main.jalur[main.idx] shifted one tile up (y +
					// tileSize), and the column from the same point, while the write below still
					// uses baris - 1.
					int i = (int)(Mathf.Abs (main.jalur [main.idx].transform.position.y - main.yLatarNow+ConstantScript.tileSize) / ConstantScript.tileSize);
					nextMap = main.map[i, (int)(Mathf.Abs (main.jalur [main.idx].transform.position.x + main.xLatarNow) / ConstantScript.tileSize)];
					if (nextMap == 0 || nextMap == 4 || nextMap == 6 || nextMap == 10 || nextMap == 14) {
						// Here "dorong" is triggered before the fire and duri checks, so it can
						// play even when the push is then refused.
						if (main.swine.GetCurrentFrame () < 7 || main.swine.GetCurrentFrame () > 16) {
							main.swine.playAnimCode ("dorong");
						}
						if (nextMap == 0 || nextMap == 4)
						{	
							move = true;
							for (int j = 0; j < main.fire.Count; j++) {
								if (Mathf.Round (main.fire [j].transform.position.x) == Mathf.Round (main.jalur [main.idx].transform.position.x)) {
									if (Mathf.Round (main.fire [j].transform.position.y) == Mathf.Round (main.jalur [main.idx].transform.position.y)) {
										main.foundFire = true;
										break;
									}
								}	
							}
							if (!main.foundFire) {
								for (int j = 0; j < main.duri.Count; j++) {
									if (Mathf.Round (main.duri [j].transform.position.x) == Mathf.Round (main.jalur [main.idx].transform.position.x)) {
										if (Mathf.Round (main.duri [j].transform.position.y) == Mathf.Round (main.jalur [main.idx].transform.position.y)) {
											main.foundThorn = true;
											if (main.duri [j].GetCurrentFrame () == 1) {
												move = false;
											}
											break;
										}
									}	
								}
							}
						}
						else if (nextMap == 6)
						{
							move = true;
							for (int j = 0; j < main.duri.Count; j++) {
								if (Mathf.Round (main.duri [j].transform.position.x) == Mathf.Round (main.jalur [main.idx].transform.position.x)) {
									if (Mathf.Round (main.duri [j].transform.position.y) == Mathf.Round (main.jalur [main.idx].transform.position.y+ConstantScript.tileSize)) {
										if (main.duri [j].GetCurrentFrame () == 1) {
											move = false;
											break;
										}
									}
								}	
							}
						}
						// On success only the parenting and the destination cell change;
						// nextKoorX/nextKoorY and endBox are not involved for these codes.
						if (move) {
							gameObject.transform.parent = main.swine.transform;
							main.map [baris - 1, kolom] = tmpNextMap;
							main.mapObj [baris - 1, kolom] = gameObject;
							main.mapObj [baris - 1, kolom].name = "item - " + (baris - 1) + ", " + kolom;
							return true;
						}
						else
						{
							return false;
						}
					}
					else
					{
						return false;
					}
				}
				else
				{
					return false;
				}     
			}
			else if(direction == "bawah")
			{
				if ((int)(Mathf.Abs (main.jalur [main.idx].transform.position.y - main.yLatarNow) / ConstantScript.tileSize) < main.l - 1)
				{
					// The row below is derived from y - tileSize, and the write uses baris + 1.
					int i = (int)(Mathf.Abs (main.jalur [main.idx].transform.position.y - main.yLatarNow-ConstantScript.tileSize) / ConstantScript.tileSize);
					nextMap = main.map[i, (int)(Mathf.Abs (main.jalur [main.idx].transform.position.x + main.xLatarNow) / ConstantScript.tileSize)];
					if (nextMap == 0 || nextMap == 4 || nextMap == 6 || nextMap == 10 || nextMap == 14) {
						if (main.swine.GetCurrentFrame () < 7 || main.swine.GetCurrentFrame () > 16) {
							main.swine.playAnimCode ("dorong");
						}

						if (nextMap == 0 || nextMap == 4)
						{
							move = true;
							for (int j = 0; j < main.fire.Count; j++) {
								if (Mathf.Round (main.fire [j].transform.position.x) == Mathf.Round (main.jalur [main.idx].transform.position.x)) {
									if (Mathf.Round (main.fire [j].transform.position.y) == Mathf.Round (main.jalur [main.idx].transform.position.y)) {
										main.foundFire = true;
										break;
									}
								}	
							}
							if (!main.foundFire) {
								for (int j = 0; j < main.duri.Count; j++) {
									if (Mathf.Round (main.duri [j].transform.position.x) == Mathf.Round (main.jalur [main.idx].transform.position.x)) {
										if (Mathf.Round (main.duri [j].transform.position.y) == Mathf.Round (main.jalur [main.idx].transform.position.y)) {
											main.foundThorn = true;
											if (main.duri [j].GetCurrentFrame () == 1) {
												print ("duri berdiri di posisi babi akan bergerak");
												move = false;
											}
											break;
										}
									}	
								}
							}
						}
						else if (nextMap == 6)
						{
							move = true;
							for (int j = 0; j < main.duri.Count; j++) {
								if (Mathf.Round (main.duri [j].transform.position.x) == Mathf.Round (main.jalur [main.idx].transform.position.x)) {
									if (Mathf.Round (main.duri [j].transform.position.y) == Mathf.Round (main.jalur [main.idx].transform.position.y-ConstantScript.tileSize)) {
										if (main.duri [j].GetCurrentFrame () == 1) {
											print ("duri berdiri di posisi kotak akan bergerak");
											move = false;
											break;
										}
									}
								}	
							}
						}
						if (move) {
							gameObject.transform.parent = main.swine.transform;
							main.map [baris + 1, kolom] = tmpNextMap;
							main.mapObj [baris + 1, kolom] = gameObject;
							main.mapObj [baris + 1, kolom].name = "item - " + (baris + 1) + ", " + kolom;
							return true;
						}
						else
						{
							return false;
						}
					}
					else
					{
						return false;
					}
				}
				else
				{
					return false;
				}    
			}
			else if(direction == "kiri")
			{
				if ((int)(Mathf.Abs (main.jalur [main.idx].transform.position.x + main.xLatarNow) / ConstantScript.tileSize) > 0)
				{
					// For a left push the column comes from x - tileSize and the row from
					// main.jalur[main.idx].
					int i = (int)(Mathf.Abs (main.jalur [main.idx].transform.position.x + main.xLatarNow-ConstantScript.tileSize) / ConstantScript.tileSize);
					nextMap = main.map[(int)(Mathf.Abs (main.jalur [main.idx].transform.position.y - main.yLatarNow) / ConstantScript.tileSize), i];
					if (nextMap == 0 || nextMap == 4 || nextMap == 6 || nextMap == 10 || nextMap == 14) {
						if (main.swine.GetCurrentFrame () < 7 || main.swine.GetCurrentFrame () > 16) {
							main.swine.playAnimCode ("dorong");
						}
						if (nextMap == 0 || nextMap == 4)
						{
							move = true;
							for (int j = 0; j < main.fire.Count; j++) {
								if (Mathf.Round (main.fire [j].transform.position.x) == Mathf.Round (main.jalur [main.idx].transform.position.x)) {
									if (Mathf.Round (main.fire [j].transform.position.y) == Mathf.Round (main.jalur [main.idx].transform.position.y)) {
										main.foundFire = true;
										break;
									}
								}	
							}
							if (!main.foundFire) {
								for (int j = 0; j < main.duri.Count; j++) {
									if (Mathf.Round (main.duri [j].transform.position.x) == Mathf.Round (main.jalur [main.idx].transform.position.x)) {
										if (Mathf.Round (main.duri [j].transform.position.y) == Mathf.Round (main.jalur [main.idx].transform.position.y)) {
											main.foundThorn = true;
											if (main.duri [j].GetCurrentFrame () == 1) {
												move = false;
											}
											break;
										}
									}	
								}
							}
						}
						else if (nextMap == 6)
						{
							move = true;
							for (int j = 0; j < main.duri.Count; j++) {
								if (Mathf.Round (main.duri [j].transform.position.x) == Mathf.Round (main.jalur [main.idx].transform.position.x-ConstantScript.tileSize)) {
									if (Mathf.Round (main.duri [j].transform.position.y) == Mathf.Round (main.jalur [main.idx].transform.position.y)) {
										if (main.duri [j].GetCurrentFrame () == 1) {
											move = false;
											break;
										}
									}
								}	
							}
						}
						if (move) {
							gameObject.transform.parent = main.swine.transform;
							main.map [baris, kolom - 1] = tmpNextMap;
							main.mapObj [baris, kolom - 1] = gameObject;
							main.mapObj [baris, kolom - 1].name = "item - " + baris + ", " + (kolom - 1);
							return true;
						}
						else
						{
							return false;
						}
					}
					else
					{
						return false;
					}
				}
				else
				{
					return false;
				}     
			} 
			else if(direction == "kanan")
			{
				if ((int)(Mathf.Abs (main.jalur [main.idx].transform.position.x + main.xLatarNow) / ConstantScript.tileSize) < main.p - 1)
				{

					// For a right push the column comes from x + tileSize.
					int i = (int)(Mathf.Abs (main.jalur [main.idx].transform.position.x + main.xLatarNow+ConstantScript.tileSize) / ConstantScript.tileSize);

					nextMap = main.map[(int)(Mathf.Abs (main.jalur [main.idx].transform.position.y - main.yLatarNow) / ConstantScript.tileSize), i];
					if (nextMap == 0 || nextMap == 4 || nextMap == 6 || nextMap == 10 || nextMap == 14) {
						if (main.swine.GetCurrentFrame () < 7 || main.swine.GetCurrentFrame () > 16) {
							main.swine.playAnimCode ("dorong");
						}
						if (nextMap == 0 || nextMap == 4)
						{
							move = true;
							for (int j = 0; j < main.fire.Count; j++) {
								if (Mathf.Round (main.fire [j].transform.position.x) == Mathf.Round (main.jalur [main.idx].transform.position.x)) {
									if (Mathf.Round (main.fire [j].transform.position.y) == Mathf.Round (main.jalur [main.idx].transform.position.y)) {
										main.foundFire = true;
										break;
									}
								}	
							}
							if (!main.foundFire) {
								for (int j = 0; j < main.duri.Count; j++) {
									if (Mathf.Round (main.duri [j].transform.position.x) == Mathf.Round (main.jalur [main.idx].transform.position.x)) {
										if (Mathf.Round (main.duri [j].transform.position.y) == Mathf.Round (main.jalur [main.idx].transform.position.y)) {
											main.foundThorn = true;
											if (main.duri [j].GetCurrentFrame () == 1) {
												move = false;
											}
											break;
										}
									}	
								}
							}	
						}
						else if (nextMap == 6)
						{
							move = true;
							for (int j = 0; j < main.duri.Count; j++) {
								if (Mathf.Round (main.duri [j].transform.position.x) == Mathf.Round (main.jalur [main.idx].transform.position.x+ConstantScript.tileSize)) {
									if (Mathf.Round (main.duri [j].transform.position.y) == Mathf.Round (main.jalur [main.idx].transform.position.y)) {
										if (main.duri [j].GetCurrentFrame () == 1) {
											move = false;
											break;
										}
									}
								}	
							}
						}
						if (move) {
							gameObject.transform.parent = main.swine.transform;
							main.map [baris, kolom + 1] = tmpNextMap;
							main.mapObj [baris, kolom + 1] = gameObject;
							main.mapObj [baris, kolom + 1].name = "item - " + baris + ", " + (kolom + 1);

							return true;
						}
						else
						{
							return false;
						}
					}
					else
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}
		}
		// Reached for codes without a branch, for 7 without main.blhDorong, for 9 while blown, and
		// for a direction string that matched nothing.
		return false;
	}

	/// <summary>
	/// Stores the partner's cell. endBox calls it on the partner with this item's cell, so each
	/// item of a pair can reach the other through mapObj[idY, idX].
	/// </summary>
	public void setIndex(int idx1,int idx2)
	{
		idY = idx1;
		idX = idx2;
	}
	/// <summary>
	/// Called once per second by the InvokeRepeating in endBox, and only acts when htgMundur
	/// reaches exactly 0. Example: with htgMundur at 5 from a push, the calls leave 4, 3, 2, 1 and
	/// then 0, about 5 s after endBox started it.
	/// </summary>
	void countExplode()
	{
		htgMundur--;
		if (htgMundur == 0) {
			// The repeating call is cancelled first, so it cannot run again during the explosion.
			CancelInvoke ("countExplode");
			// Either cell may have been emptied while the countdown ran, hence the null checks
			// before showing frame 1.
			if (main.mapObj [nextKoorY, nextKoorX] != null) {
				main.mapObj [nextKoorY, nextKoorX].GetComponent<UIButtonMaxi> ().gotoAndStop (1);
			}
			if (main.mapObj [nextKoorY2, nextKoorX2] != null) {
				main.mapObj [nextKoorY2, nextKoorX2].GetComponent<UIButtonMaxi> ().gotoAndStop (1);
			}
			// Unity's overloaded comparison is false for a destroyed component, so no coroutine is
			// started on one.
			if (this != null) {
				StartCoroutine (startExplode ());
			}
		}
	}
	/// <summary>
	/// Coroutine that removes the pair. After 0.5 s it clears both cells in main.map and
	/// main.mapObj, hides element 1 of each item's children, plays "explode" on both, and fades
	/// both to transparent over 1 s.
	/// </summary>
	IEnumerator startExplode()
	{
		// When main.stopcek is set nothing happens, and bom1/bom2 keep their previous values.
		if (!main.stopcek) {
			// The objects are read before the wait and the cells cleared after it, so during those
			// 0.5 s both items still occupy their cells.
			bom1 = main.mapObj [nextKoorY, nextKoorX];
			bom2 = main.mapObj [nextKoorY2, nextKoorX2];
			yield return new WaitForSeconds (0.5f);
			main.map [nextKoorY, nextKoorX] = 0;
			main.map [nextKoorY2, nextKoorX2] = 0;
			main.mapObj [nextKoorY, nextKoorX] = null;
			main.mapObj [nextKoorY2, nextKoorX2] = null;
			arr = bom1.GetComponentsInChildren<UIButtonMaxi> ();
			arr [1].Hide (true);
			arr = bom2.GetComponentsInChildren<UIButtonMaxi> ();
			arr [1].Hide (true);
			// Only bom1 gets the completion handler, so endExplode runs once per pair and handles
			// both items.
			bom1.GetComponent<UIButtonMaxi> ().SetAnimCompleteDelegate (endExplode);
			bom1.GetComponent<UIButtonMaxi> ().playAnimCode ("explode");
			bom2.GetComponent<UIButtonMaxi> ().playAnimCode ("explode");
			FadeSprite.Do (bom1.GetComponent<UIButtonMaxi> (), EZAnimation.ANIM_MODE.To, new Color (1f, 1f, 1f, 0), EZAnimation.linear, 1f, 0, null, null);
			FadeSprite.Do (bom2.GetComponent<UIButtonMaxi> (), EZAnimation.ANIM_MODE.To, new Color (1f, 1f, 1f, 0), EZAnimation.linear, 1f, 0, null, null);
		}
	}

	/// <summary>
	/// Runs when bom1's "explode" clip ends. The handler is removed first so a later clip on bom1
	/// does not call it again.
	/// </summary>
	void endExplode(SpriteBase spr)
	{
		bom1.GetComponent<UIButtonMaxi> ().SetAnimCompleteDelegate (null);
		if (!main.stopcek) {
			// SaveValue.Instance.IDAch[24] is passed to checkRequired once for each pair that
			// finishes exploding while main.stopcek is off.
			SaveValue.Instance.checkRequired (SaveValue.Instance.IDAch [24]);
			// Both items are parked off the grid at (-2000, 0, 830), the same x and z that melted
			// uses.
			bom1.transform.position = new Vector3 (-2000f, 0, 830);
			bom2.transform.position = new Vector3 (-2000f, 0, 830);
			bom1.GetComponent<UIButtonMaxi> ().gotoAndStop (0);
			bom2.GetComponent<UIButtonMaxi> ().gotoAndStop (0);

			// A 0 s fade sets alpha back to 1 at once, undoing the fade-out from startExplode.
			FadeSprite.Do (bom1.GetComponent<UIButtonMaxi> (), EZAnimation.ANIM_MODE.To, new Color (1f, 1f, 1f, 1), EZAnimation.linear, 0f, 0, null, null);
			FadeSprite.Do (bom2.GetComponent<UIButtonMaxi> (), EZAnimation.ANIM_MODE.To, new Color (1f, 1f, 1f, 1), EZAnimation.linear, 0f, 0, null, null);
			arr = bom1.GetComponentsInChildren<UIButtonMaxi> ();
			arr [1].Hide (false);
			arr = bom2.GetComponentsInChildren<UIButtonMaxi> ();
			arr [1].Hide (false);
			// When main.blhKlik is set, the path restarts from the swine's cell: main.idx goes to
			// 0, main.jalur is reduced to emptyObj[koorSwineY, koorSwineX], and main.ikutJalur is
			// called.
			if (main.blhKlik) {
				main.blhKlik = false;
				main.idx = 0;
				main.jalur.Clear ();
				main.jalur.Add (main.emptyObj [main.koorSwineY, main.koorSwineX]);
				main.ikutJalur ();
			}
		}
	}
	/// <summary>
	/// Looks beside nextKoorY/nextKoorX for an item forming a 1–2 pair with this cell, checking
	/// above, below, left and right in that order. It starts at most one pair, because startCount
	/// is set by the first match and blocks the rest. Both items blink, each stores the other's
	/// cell, only this item runs countExplode (first call after 1 s, then every 1 s), and each gets
	/// its own main.SC.playBom index.
	/// </summary>
	public void endBox()
	{
		startCount = false;
		// These edge guards keep nextKoorY - 1 and the other neighbours inside the grid.
		if (nextKoorY > 0) {
			// && binds tighter than ||, so this reads as (above is 1 and here is 2) or (here is 1
			// and above is 2). Example: here 2 with 1 above pairs; here 1 with 1 above does not.
			if (main.map [nextKoorY - 1, nextKoorX] == 1 && main.map [nextKoorY, nextKoorX] == 2 || main.map [nextKoorY, nextKoorX] == 1 && main.map [nextKoorY - 1, nextKoorX] == 2) {
				if (!startCount) {
					nextKoorX2 = nextKoorX;
					nextKoorY2 = nextKoorY - 1;
					// A partner that is already animating is not paired again, so repeated endBox
					// calls on a blinking pair do not start a second countdown.
					if (!main.mapObj [nextKoorY2, nextKoorX2].GetComponent<UIButtonMaxi> ().IsAnimating ()) {
						main.mapObj [nextKoorY, nextKoorX].GetComponent<UIButtonMaxi> ().playAnimCode ("blink");
						main.mapObj [nextKoorY2, nextKoorX2].GetComponent<UIButtonMaxi> ().playAnimCode ("blink");
						// The partner's idY/idX now point back here, so a push on the partner can
						// stop this item's countdown.
						main.mapObj [nextKoorY2, nextKoorX2].GetComponent<box_script> ().setIndex (nextKoorY, nextKoorX);
						idY = nextKoorY2;
						idX = nextKoorX2;
						// countExplode runs on this item only; the partner is reached through
						// mapObj[nextKoorY2, nextKoorX2] when the count ends.
						InvokeRepeating ("countExplode", 1, 1);
						startCount = true;
						bomIdx = main.SC.playBom ();
						// The partner keeps its own playBom index, so a push on either item passes
						// that item's index to stopBom.
						main.mapObj [nextKoorY2, nextKoorX2].GetComponent<box_script> ().bomIdx = main.SC.playBom ();
					}
				}	
			} 
		}
		// The same test for the cell below, skipped once startCount is true.
		if (nextKoorY < main.l - 1) {
			if (main.map [nextKoorY + 1, nextKoorX] == 1 && main.map [nextKoorY, nextKoorX] == 2 || main.map [nextKoorY, nextKoorX] == 1 && main.map [nextKoorY + 1, nextKoorX] == 2) {
				if (!startCount) {
					nextKoorX2 = nextKoorX;
					nextKoorY2 = nextKoorY + 1;
					if (!main.mapObj [nextKoorY2, nextKoorX2].GetComponent<UIButtonMaxi> ().IsAnimating ()) {
						main.mapObj [nextKoorY, nextKoorX].GetComponent<UIButtonMaxi> ().playAnimCode ("blink");
						main.mapObj [nextKoorY2, nextKoorX2].GetComponent<UIButtonMaxi> ().playAnimCode ("blink");
						main.mapObj [nextKoorY2, nextKoorX2].GetComponent<box_script> ().setIndex (nextKoorY, nextKoorX);
						idY = nextKoorY2;
						idX = nextKoorX2;
						InvokeRepeating ("countExplode", 1, 1);
						startCount = true;
						bomIdx = main.SC.playBom ();
						main.mapObj [nextKoorY2, nextKoorX2].GetComponent<box_script> ().bomIdx = main.SC.playBom ();
					}
				}
			}
		}
		// The same test for the cell to the left.
		if (nextKoorX > 0) {
			if (main.map [nextKoorY, nextKoorX - 1] == 1 && main.map [nextKoorY, nextKoorX] == 2 || main.map [nextKoorY, nextKoorX] == 1 && main.map [nextKoorY, nextKoorX - 1] == 2) {
				if (!startCount) {
					nextKoorX2 = nextKoorX - 1;
					nextKoorY2 = nextKoorY;
					if (!main.mapObj [nextKoorY2, nextKoorX2].GetComponent<UIButtonMaxi> ().IsAnimating ()) {
						main.mapObj [nextKoorY, nextKoorX].GetComponent<UIButtonMaxi> ().playAnimCode ("blink");
						main.mapObj [nextKoorY2, nextKoorX2].GetComponent<UIButtonMaxi> ().playAnimCode ("blink");
						main.mapObj [nextKoorY2, nextKoorX2].GetComponent<box_script> ().setIndex (nextKoorY, nextKoorX);
						idY = nextKoorY2;
						idX = nextKoorX2;
						InvokeRepeating ("countExplode", 1, 1);
						startCount = true;
						bomIdx = main.SC.playBom ();
						main.mapObj [nextKoorY2, nextKoorX2].GetComponent<box_script> ().bomIdx = main.SC.playBom ();
					}
				}
			}
		}
		// The same test for the cell to the right.
		if (nextKoorX < main.p - 1) {
			if (main.map [nextKoorY, nextKoorX + 1] == 1 && main.map [nextKoorY, nextKoorX] == 2 || main.map [nextKoorY, nextKoorX] == 1 && main.map [nextKoorY, nextKoorX + 1] == 2) {
				if (!startCount) {
					nextKoorX2 = nextKoorX + 1;
					nextKoorY2 = nextKoorY;
					if (!main.mapObj [nextKoorY2, nextKoorX2].GetComponent<UIButtonMaxi> ().IsAnimating ()) {
						main.mapObj [nextKoorY, nextKoorX].GetComponent<UIButtonMaxi> ().playAnimCode ("blink");
						main.mapObj [nextKoorY2, nextKoorX2].GetComponent<UIButtonMaxi> ().playAnimCode ("blink");
						main.mapObj [nextKoorY2, nextKoorX2].GetComponent<box_script> ().setIndex (nextKoorY, nextKoorX);
						idY = nextKoorY2;
						idX = nextKoorX2;
						InvokeRepeating ("countExplode", 1, 1);
						startCount = true;
						bomIdx = main.SC.playBom ();
						main.mapObj [nextKoorY2, nextKoorX2].GetComponent<box_script> ().bomIdx = main.SC.playBom ();
					}
				}
			}
		}
	}
	/// <summary>
	/// Callback at the end of each slide step; repeatCheckMove also calls it with null, and
	/// cekNextMoving starts it after an escalator carry. It may first turn the slide toward a fan,
	/// then examines the next cell in getDirection. If the item can enter that cell, it claims it
	/// with code 3, rebuilds the cell it is leaving, and animates one tile over 0.55 s with itself
	/// as callback again. Any refusal ends the chain, except code 17, which retries after 0.5 s.
	/// </summary>
	public void cekIceMove(EZAnimation anim){
		// main.SC.stopBoxMoving here pairs with the playBoxMoving each step calls before it
		// animates.
		main.SC.stopBoxMoving ();
		int nextMap;
		bool cek = true;
		// Per-step results are reset here because the fields keep values from the previous step.
		ketemuDuri = ketemuFire = false;
		saveIdxFire = saveIdxDuri = -1;
		// Here the absolute value is truncated before integer division by tileSize; for positive
		// values this gives the same cell as dividing first.
		int nX = (int)Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize;
		int nY = (int)Mathf.Abs(gameObject.transform.position.y-main.yLatarNow)/ConstantScript.tileSize;
		bool found = true;
		// An item standing on an escalator cell ignores fans, since found stays false.
		for (int i = 0; i < main.escalatorInGame.Count; i++) {
			int escaX = (int)Mathf.Abs (main.escalatorInGame[i].transform.position.x + main.xLatarNow) / ConstantScript.tileSize;
			int escaY = (int)Mathf.Abs(main.escalatorInGame[i].transform.position.y-main.yLatarNow)/ConstantScript.tileSize;
			if (escaY == nY && escaX == nX) {
				found = false;
				break;
			}
		}
		// The fan scan runs only when fans exist and the item is not on an escalator.
		if (main.fanInGame.Count > 0 && found) {
			for (int i = 0; i < main.fanInGame.Count; i++) {
				// A fan in the item's column is tested only for "atas" and "bawah". Only fans
				// outside that column are tested by row, for "kiri" and "kanan". The first fan
				// with a clear line overwrites getDirection and ends the loop.
				if (main.fanInGame [i].gameObject.GetComponent<fan_script> ().koorFanX == (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)) {
					bool nearFan = true;
					int nextMap2 = -1;
					// For an "atas" fan, each cell from the bottom row main.l - 1 up to just below
					// the item must hold 0, 4, 6, 10, 11, 12, 13 or 14. The scan runs to the grid
					// edge, not to the fan. Example: an item in row 2 with a main.l of 6 checks
					// rows 5, 4 and 3.
					if (main.fanInGame [i].gameObject.GetComponent<fan_script> ().arahFan == "atas") {
						for (int j = main.l - 1; j > main.checkMatrix (gameObject.transform.position.y, "y"); j--) {
							nextMap2 = main.map [j, main.checkMatrix (gameObject.transform.position.x, "x")];
							if (nextMap2 != 0 && nextMap2 != 4 && nextMap2 != 6 && nextMap2 != 10 &&  nextMap2 != 11 && nextMap2 != 12 && nextMap2 != 13 && nextMap2 != 14) {
								nearFan = false;
								break;
							}
						}
						if (nearFan) {
							getDirection = main.fanInGame [i].gameObject.GetComponent<fan_script> ().arahFan;
							break;
						}
					} else if (main.fanInGame [i].gameObject.GetComponent<fan_script> ().arahFan == "bawah") {
						// For a "bawah" fan the cells from row 0 down to just above the item are
						// checked.
						for (int j = 0; j < main.checkMatrix (gameObject.transform.position.y, "y"); j++) {
							nextMap2 = main.map [j, main.checkMatrix (gameObject.transform.position.x, "x")];
							if (nextMap2 != 0 && nextMap2 != 4 && nextMap2 != 6 && nextMap2 != 10 &&  nextMap2 != 11 && nextMap2 != 12 && nextMap2 != 13 && nextMap2 != 14) {
								nearFan = false;
								break;
							}
						}
						if (nearFan) {
							getDirection = main.fanInGame [i].gameObject.GetComponent<fan_script> ().arahFan;
							break;
						}
					} 
				} else if (main.fanInGame [i].gameObject.GetComponent<fan_script> ().koorFanY == (int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize)) {
					// Row fans: "kiri" checks the columns from main.p - 1 down to just right of
					// the item, and "kanan" the columns from 0 up to just left of it.
					bool nearFan = true;
					int nextMap2 = -1;
					if (main.fanInGame [i].gameObject.GetComponent<fan_script> ().arahFan == "kiri") {
						for (int j = main.p - 1; j > main.checkMatrix (gameObject.transform.position.x, "x"); j--) {
							nextMap2 = main.map [main.checkMatrix (gameObject.transform.position.y, "y"), j];
							if (nextMap2 != 0 && nextMap2 != 4 && nextMap2 != 6 && nextMap2 != 10 &&  nextMap2 != 11 && nextMap2 != 12 && nextMap2 != 13 && nextMap2 != 14) {
								nearFan = false;
								break;
							}
						}
						if (nearFan) {
							getDirection = main.fanInGame [i].gameObject.GetComponent<fan_script> ().arahFan;
							break;
						}
					} else if (main.fanInGame [i].gameObject.GetComponent<fan_script> ().arahFan == "kanan") {
						for (int j = 0; j < main.checkMatrix (gameObject.transform.position.x, "x"); j++) {
							nextMap2 = main.map [main.checkMatrix (gameObject.transform.position.y, "y"), j];
							if (nextMap2 != 0 && nextMap2 != 4 && nextMap2 != 6 && nextMap2 != 10 && nextMap2 != 11 && nextMap2 != 12 && nextMap2 != 13 && nextMap2 != 14) {
								nearFan = false;
								break;
							}
						}
						if (nearFan) {
							getDirection = main.fanInGame [i].gameObject.GetComponent<fan_script> ().arahFan;
							break;
						}
					}
				}
			}
		}
		// When iceStop is true the whole step is skipped, leaving animIce and onMoving as they
		// are.
		if (!iceStop) {
			if (getDirection == "atas") {
				// The item's position is still the cell it is leaving, because the next animation
				// has not started; every index below is derived from it.
				if ((int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize) > 0) {
					// The row above is the row of y + tileSize; the writes below recompute the
					// same index inline.
					int i = (int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow + ConstantScript.tileSize) / ConstantScript.tileSize);
					nextMap = main.map [i, (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)];
					// The code found ahead is copied into TypeBefIceMove at the end of the method.
					tmpTypeIceMove = nextMap;
					if (nextMap == 0 || nextMap == 4 || nextMap == 6 || nextMap == 10 || nextMap == 14) {
						if (nextMap == 0 || nextMap == 4)
						{
							// A standing duri under the item blocks the step, and its index is
							// kept for the hand-off in the refusal branch.
							for (int j = 0; j < main.duri.Count; j++) {
								if (Mathf.Round (main.duri [j].transform.position.x) == Mathf.Round (gameObject.transform.position.x)) {
									if (Mathf.Round (main.duri [j].transform.position.y) == Mathf.Round (gameObject.transform.position.y)) {
										if (main.duri [j].GetCurrentFrame () == 1) {
											saveIdxDuri = j;
											cek = false;
										}
										break;
									}
								}	
							}
						}
						else if (nextMap == 6)
						{
							for (int j = 0; j < main.duri.Count; j++) {
								if (Mathf.Round (main.duri [j].transform.position.x) == Mathf.Round (gameObject.transform.position.x)) {
									if (Mathf.Round (main.duri [j].transform.position.y) == Mathf.Round (gameObject.transform.position.y + ConstantScript.tileSize)) {
										if (main.duri [j].GetCurrentFrame () == 1) {
											saveIdxDuri = j;
											cek = false;
										}
										break;
									}
								}	
							}
						} 
						else if (nextMap == 14) {
							// An escalator ahead is entered only if it runs in the slide
							// direction. Otherwise cek fails with saveIdxDuri still -1, and the
							// nextMap != 14 test below skips the hand-off.
							if (main.mapObj [i, (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)].GetComponent<extraItems_script>().arahExtraItem != getDirection) {
								cek = false;
							}
						}
						if (cek) {
							onMoving = true;
							// The next cell is claimed with code 3 and this object, and renamed
							// after its indices, before the animation starts.
							main.map [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow + ConstantScript.tileSize) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = 3;
							main.mapObj [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow + ConstantScript.tileSize) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = gameObject;
							main.mapObj [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow + ConstantScript.tileSize) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)].name = "item - " + (int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow + ConstantScript.tileSize) / ConstantScript.tileSize) + ", " + (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize);

							// The cell being left is then rebuilt. A fire under the item comes
							// first, then a duri. Otherwise the cell becomes 0/null and any hole
							// (10) or escalator (14) there is put back, the escalator winning if
							// both match.
							for (int j = 0; j < main.fire.Count; j++) {
								if (Mathf.Round (main.fire [j].transform.position.x) == Mathf.Round (gameObject.transform.position.x)) {
									if (Mathf.Round (main.fire [j].transform.position.y) == Mathf.Round (gameObject.transform.position.y)) {
										saveIdxFire = j;
										ketemuFire = true;
										break;
									}
								}	
							}
							if (!ketemuFire) {
								for (int j = 0; j < main.duri.Count; j++) {
									if (Mathf.Round (main.duri [j].transform.position.x) == Mathf.Round (gameObject.transform.position.x)) {
										if (Mathf.Round (main.duri [j].transform.position.y) == Mathf.Round (gameObject.transform.position.y)) {
											saveIdxDuri = j;
											ketemuDuri = true;
											break;
										}
									}	
								}
							}

							// No fire and no duri under the item: the cell is cleared, and then
							// the hole and escalator lists may refill it.
							if (!ketemuFire && !ketemuDuri) {
								main.map [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = 0;
								main.mapObj [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = null;

								for (int j = 0; j < main.holeInGame.Count; j++) {
									if ((int)(Mathf.Abs (main.holeInGame [j].transform.position.y - main.yLatarNow) / ConstantScript.tileSize) == (int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize)) {
										if ((int)(Mathf.Abs (main.holeInGame [j].transform.position.x + main.xLatarNow) / ConstantScript.tileSize) == (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)) {
											main.map [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = 10;
											main.mapObj [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = main.holeInGame [j].gameObject;
											break;
										}
									}
								}
								// The escalator loop runs after the hole loop, so an escalator at
								// the same cell overwrites a hole.
								for (int j = 0; j < main.escalatorInGame.Count; j++) {
									if ((int)(Mathf.Abs (main.escalatorInGame [j].transform.position.y - main.yLatarNow) / ConstantScript.tileSize) == (int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize)) {
										if ((int)(Mathf.Abs (main.escalatorInGame [j].transform.position.x + main.xLatarNow) / ConstantScript.tileSize) == (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)) {
											main.map [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = 14;
											main.mapObj [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = main.escalatorInGame [j].gameObject;
											break;
										}
									}
								}
							} else if (ketemuFire) {
								// Fire found: the cell gets code 4 and that fire object.
								main.map [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = 4;
								main.mapObj [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = main.fire [saveIdxFire].gameObject;
							} else if (ketemuDuri) {
								// Duri found: the cell gets code 6 and that duri object.
								main.map [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = 6;
								main.mapObj [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = main.duri [saveIdxDuri].gameObject;
							}
							main.SC.playBoxMoving ();
							// Next step: one tile up over 0.55 s with cekIceMove as callback
							// again, so the chain repeats until a check fails.
							animIce = AnimatePosition.Do (gameObject.gameObject, EZAnimation.ANIM_MODE.To, new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y + ConstantScript.tileSize, gameObject.transform.position.z), EZAnimation.linear, 0.55f, 0, null, cekIceMove);
						} else {
							// Blocked step: the slide ends here.
							animIce = null;
							onMoving = false;
							if (nextMap != 14) {
								// Unless the block was an escalator, the item is registered with
								// the blocking duri's killerObj_script, together with its cell and
								// getDirection.
								main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().saveWaitingItem = gameObject;
								main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().saveX = (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize);
								main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().saveY = (int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize);
								main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().moveDirection = getDirection;
							}
						}	
					} 
					else if (nextMap == 17) {
						// Code 17 ahead: nothing changes now and repeatCheckMove tries the same
						// step after 0.5 s; animIce and onMoving keep their values.
						Invoke ("repeatCheckMove", 0.5f);
					}
					else {
						// Any other code ahead ends the slide.
						animIce = null;
						onMoving = false;
					}
				} else {
					// At the top edge only animIce is cleared; onMoving keeps its value.
					animIce = null;
				}
			} else if (getDirection == "bawah") {
				if ((int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize) < main.l - 1) {
					// "bawah" mirrors "atas" with the row of y - tileSize, the code 6 duri at y -
					// tileSize, and a step one tile down.
					int i = (int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow - ConstantScript.tileSize) / ConstantScript.tileSize);
					nextMap = main.map [i, (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)];
					tmpTypeIceMove = nextMap;
					if (nextMap == 0 || nextMap == 4 || nextMap == 6 || nextMap == 10 || nextMap == 14) {
						if (nextMap == 0 || nextMap == 4)
						{
							for (int j = 0; j < main.duri.Count; j++) {
								if (Mathf.Round (main.duri [j].transform.position.x) == Mathf.Round (gameObject.transform.position.x)) {
									if (Mathf.Round (main.duri [j].transform.position.y) == Mathf.Round (gameObject.transform.position.y)) {
										if (main.duri [j].GetCurrentFrame () == 1) {
											saveIdxDuri = j;
											cek = false;
										}
										break;
									}
								}	
							}
						}
						else if (nextMap == 6)
						{
							for (int j = 0; j < main.duri.Count; j++) {
								if (Mathf.Round (main.duri [j].transform.position.x) == Mathf.Round (gameObject.transform.position.x)) {
									if (Mathf.Round (main.duri [j].transform.position.y) == Mathf.Round (gameObject.transform.position.y - ConstantScript.tileSize)) {
										if (main.duri [j].GetCurrentFrame () == 1) {
											saveIdxDuri = j;
											cek = false;
										}
										break;
									}
								}	
							}
						} 
						else if (nextMap == 14) {
							if (main.mapObj [i, (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)].GetComponent<extraItems_script>().arahExtraItem != getDirection) {
								cek = false;
							}
						}
						if (cek) {
							onMoving = true;
							main.map [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow - ConstantScript.tileSize) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = 3;
							main.mapObj [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow - ConstantScript.tileSize) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = gameObject;
							main.mapObj [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow - ConstantScript.tileSize) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)].name = "item - " + (int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow - ConstantScript.tileSize) / ConstantScript.tileSize) + ", " + (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize);

							for (int j = 0; j < main.fire.Count; j++) {
								if (Mathf.Round (main.fire [j].transform.position.x) == Mathf.Round (gameObject.transform.position.x)) {
									if (Mathf.Round (main.fire [j].transform.position.y) == Mathf.Round (gameObject.transform.position.y)) {
										saveIdxFire = j;
										ketemuFire = true;
										break;
									}
								}	
							}
							if (!ketemuFire) {
								for (int j = 0; j < main.duri.Count; j++) {
									if (Mathf.Round (main.duri [j].transform.position.x) == Mathf.Round (gameObject.transform.position.x)) {
										if (Mathf.Round (main.duri [j].transform.position.y) == Mathf.Round (gameObject.transform.position.y)) {
											saveIdxDuri = j;
											ketemuDuri = true;
											break;
										}
									}	
								}
							}

							if (!ketemuFire && !ketemuDuri) {
								main.map [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = 0;
								main.mapObj [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = null;
								for (int j = 0; j < main.holeInGame.Count; j++) {
									if ((int)(Mathf.Abs (main.holeInGame [j].transform.position.y - main.yLatarNow) / ConstantScript.tileSize) == (int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize)) {
										if ((int)(Mathf.Abs (main.holeInGame [j].transform.position.x + main.xLatarNow) / ConstantScript.tileSize) == (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)) {
											main.map [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = 10;
											main.mapObj [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = main.holeInGame [j].gameObject;
											break;
										}
									}
								}
								for (int j = 0; j < main.escalatorInGame.Count; j++) {
									if ((int)(Mathf.Abs (main.escalatorInGame [j].transform.position.y - main.yLatarNow) / ConstantScript.tileSize) == (int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize)) {
										if ((int)(Mathf.Abs (main.escalatorInGame [j].transform.position.x + main.xLatarNow) / ConstantScript.tileSize) == (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)) {
											main.map [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = 14;
											main.mapObj [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = main.escalatorInGame [j].gameObject;
											break;
										}
									}
								}
							} else if (ketemuFire) {
								main.map [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = 4;
								main.mapObj [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = main.fire [saveIdxFire].gameObject;
							} else if (ketemuDuri) {
								main.map [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = 6;
								main.mapObj [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = main.duri [saveIdxDuri].gameObject;
							}

							main.SC.playBoxMoving ();
							animIce = AnimatePosition.Do (gameObject.gameObject, EZAnimation.ANIM_MODE.To, new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y - ConstantScript.tileSize, gameObject.transform.position.z), EZAnimation.linear, 0.55f, 0f, null, cekIceMove);
						} else {
							animIce = null;
							onMoving = false;
							if (nextMap != 14) {
								main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().saveWaitingItem = gameObject;
								main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().saveX = (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize);
								main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().saveY = (int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize);
								main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().moveDirection = getDirection;
							}
						}
					} else if (nextMap == 17) {
						Invoke ("repeatCheckMove", 0.5f);
					}
					else {
						animIce = null;
						onMoving = false;
					}
				} else {
					animIce = null;
				}
			} else if (getDirection == "kiri") {
				if ((int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize) > 0) {
					print (gameObject.transform.position);
					int i = (int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize);
					// "kiri" keeps the row and takes the column of x - tileSize; the code 6 duri
					// is looked for at x - tileSize and the step goes one tile left.
					nextMap = main.map [i, (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow - ConstantScript.tileSize) / ConstantScript.tileSize)];
					tmpTypeIceMove = nextMap;
					if (nextMap == 0 || nextMap == 4 || nextMap == 6 || nextMap == 10 || nextMap == 14) {
						if (nextMap == 0 || nextMap == 4)
						{
							for (int j = 0; j < main.duri.Count; j++) {
								if (Mathf.Round (main.duri [j].transform.position.x) == Mathf.Round (gameObject.transform.position.x)) {
									if (Mathf.Round (main.duri [j].transform.position.y) == Mathf.Round (gameObject.transform.position.y)) {
										if (main.duri [j].GetCurrentFrame () == 1) {
											saveIdxDuri = j;
											cek = false;
										}
										break;
									}
								}	
							}
						}
						else if (nextMap == 6)
						{
							for (int j = 0; j < main.duri.Count; j++) {
								if (Mathf.Round (main.duri [j].transform.position.x) == Mathf.Round (gameObject.transform.position.x - ConstantScript.tileSize)) {
									if (Mathf.Round (main.duri [j].transform.position.y) == Mathf.Round (gameObject.transform.position.y)) {
										if (main.duri [j].GetCurrentFrame () == 1) {
											saveIdxDuri = j;
											cek = false;
										}
										break;
									}
								}	
							}
						} 
						else if (nextMap == 14) {
							if (main.mapObj [i, (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow - ConstantScript.tileSize) / ConstantScript.tileSize)].GetComponent<extraItems_script>().arahExtraItem != getDirection) {
								cek = false;
							}
						}
						if (cek) {
							onMoving = true;
							main.map [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow - ConstantScript.tileSize) / ConstantScript.tileSize)] = 3;
							main.mapObj [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow - ConstantScript.tileSize) / ConstantScript.tileSize)] = gameObject;
							main.mapObj [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow - ConstantScript.tileSize) / ConstantScript.tileSize)].name = "item - " + (int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize) + ", " + (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow - ConstantScript.tileSize) / ConstantScript.tileSize);

							for (int j = 0; j < main.fire.Count; j++) {
								if (Mathf.Round (main.fire [j].transform.position.x) == Mathf.Round (gameObject.transform.position.x)) {
									if (Mathf.Round (main.fire [j].transform.position.y) == Mathf.Round (gameObject.transform.position.y)) {
										saveIdxFire = j;
										ketemuFire = true;
										break;
									}
								}	
							}
							if (!ketemuFire) {
								for (int j = 0; j < main.duri.Count; j++) {
									if (Mathf.Round (main.duri [j].transform.position.x) == Mathf.Round (gameObject.transform.position.x)) {
										if (Mathf.Round (main.duri [j].transform.position.y) == Mathf.Round (gameObject.transform.position.y)) {
											saveIdxDuri = j;
											ketemuDuri = true;
											break;
										}
									}	
								}
							}

							if (!ketemuFire && !ketemuDuri) {
								main.map [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = 0;
								main.mapObj [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = null;
								for (int j = 0; j < main.holeInGame.Count; j++) {
									if ((int)(Mathf.Abs (main.holeInGame [j].transform.position.y - main.yLatarNow) / ConstantScript.tileSize) == (int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize)) {
										if ((int)(Mathf.Abs (main.holeInGame [j].transform.position.x + main.xLatarNow) / ConstantScript.tileSize) == (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)) {
											main.map [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = 10;
											main.mapObj [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = main.holeInGame [j].gameObject;
											break;
										}
									}
								}
								for (int j = 0; j < main.escalatorInGame.Count; j++) {
									if ((int)(Mathf.Abs (main.escalatorInGame [j].transform.position.y - main.yLatarNow) / ConstantScript.tileSize) == (int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize)) {
										if ((int)(Mathf.Abs (main.escalatorInGame [j].transform.position.x + main.xLatarNow) / ConstantScript.tileSize) == (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)) {
											main.map [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = 14;
											main.mapObj [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = main.escalatorInGame [j].gameObject;
											break;
										}
									}
								}
							} else if (ketemuFire) {
								print ("setMap KetemuFire");
								main.map [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = 4;
								main.mapObj [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = main.fire [saveIdxFire].gameObject;
							} else if (ketemuDuri) {
								main.map [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = 6;
								main.mapObj [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = main.duri [saveIdxDuri].gameObject;
							}

							main.SC.playBoxMoving ();
							animIce = AnimatePosition.Do (gameObject.gameObject, EZAnimation.ANIM_MODE.To, new Vector3 (gameObject.transform.position.x-ConstantScript.tileSize, gameObject.transform.position.y, gameObject.transform.position.z), EZAnimation.linear, 0.55f, 0, null, cekIceMove);
						} else {
							animIce = null;
							onMoving = false;
							if (nextMap != 14) {
								main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().saveWaitingItem = gameObject;
								main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().saveX = (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize);
								main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().saveY = (int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize);
								main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().moveDirection = getDirection;
							}
						}	
					} else if (nextMap == 17) {
						Invoke ("repeatCheckMove", 0.5f);
					}
					else {
						animIce = null;
						onMoving = false;
					}
				} else {
					animIce = null;
				}
			} else if (getDirection == "kanan") {
				if ((int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize) < main.p - 1) {
					int i = (int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize);
					// "kanan" takes the column of x + tileSize, with the code 6 duri at x +
					// tileSize and a step one tile right.
					nextMap = main.map [i, (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow + ConstantScript.tileSize) / ConstantScript.tileSize)];
					tmpTypeIceMove = nextMap;
					if (nextMap == 0 || nextMap == 4 || nextMap == 6 || nextMap == 10 || nextMap == 14) {
						if (nextMap == 0 || nextMap == 4)
						{
							for (int j = 0; j < main.duri.Count; j++) {
								if (Mathf.Round (main.duri [j].transform.position.x) == Mathf.Round (gameObject.transform.position.x)) {
									if (Mathf.Round (main.duri [j].transform.position.y) == Mathf.Round (gameObject.transform.position.y)) {
										if (main.duri [j].GetCurrentFrame () == 1) {
											saveIdxDuri = j;
											cek = false;
										}
										break;
									}
								}	
							}
						}
						else if (nextMap == 6)
						{
							for (int j = 0; j < main.duri.Count; j++) {
								if (Mathf.Round (main.duri [j].transform.position.x) == Mathf.Round (gameObject.transform.position.x + ConstantScript.tileSize)) {
									if (Mathf.Round (main.duri [j].transform.position.y) == Mathf.Round (gameObject.transform.position.y)) {
										if (main.duri [j].GetCurrentFrame () == 1) {
											saveIdxDuri = j;
											cek = false;
										}
										break;
									}
								}	
							}
						} 
						else if (nextMap == 14) {
							if (main.mapObj [i, (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow + ConstantScript.tileSize) / ConstantScript.tileSize)].GetComponent<extraItems_script>().arahExtraItem != getDirection) {
								cek = false;
							}
						}
						if (cek) {
							onMoving = true;
							main.map [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow + ConstantScript.tileSize) / ConstantScript.tileSize)] = 3;
							main.mapObj [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow + ConstantScript.tileSize) / ConstantScript.tileSize)] = gameObject;
							main.mapObj [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow + ConstantScript.tileSize) / ConstantScript.tileSize)].name = "item - " + (int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize) + ", " + (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow + ConstantScript.tileSize) / ConstantScript.tileSize);

							for (int j = 0; j < main.fire.Count; j++) {
								if (Mathf.Round (main.fire [j].transform.position.x) == Mathf.Round (gameObject.transform.position.x)) {
									if (Mathf.Round (main.fire [j].transform.position.y) == Mathf.Round (gameObject.transform.position.y)) {
										saveIdxFire = j;
										ketemuFire = true;
										break;
									}
								}	
							}
							if (!ketemuFire) {
								for (int j = 0; j < main.duri.Count; j++) {
									if (Mathf.Round (main.duri [j].transform.position.x) == Mathf.Round (gameObject.transform.position.x)) {
										if (Mathf.Round (main.duri [j].transform.position.y) == Mathf.Round (gameObject.transform.position.y)) {
											saveIdxDuri = j;
											ketemuDuri = true;
											break;
										}
									}	
								}
							}

							if (!ketemuFire && !ketemuDuri) {
								main.map [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = 0;
								main.mapObj [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = null;
								for (int j = 0; j < main.holeInGame.Count; j++) {
									if ((int)(Mathf.Abs (main.holeInGame [j].transform.position.y - main.yLatarNow) / ConstantScript.tileSize) == (int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize)) {
										if ((int)(Mathf.Abs (main.holeInGame [j].transform.position.x + main.xLatarNow) / ConstantScript.tileSize) == (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)) {
											main.map [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = 10;
											main.mapObj [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = main.holeInGame [j].gameObject;
											break;
										}
									}
								}
								for (int j = 0; j < main.escalatorInGame.Count; j++) {
									if ((int)(Mathf.Abs (main.escalatorInGame [j].transform.position.y - main.yLatarNow) / ConstantScript.tileSize) == (int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize)) {
										if ((int)(Mathf.Abs (main.escalatorInGame [j].transform.position.x + main.xLatarNow) / ConstantScript.tileSize) == (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)) {
											main.map [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = 14;
											main.mapObj [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = main.escalatorInGame [j].gameObject;
											break;
										}
									}
								}
							} else if (ketemuFire) {
								main.map [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = 4;
								main.mapObj [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = main.fire [saveIdxFire].gameObject;
							} else if (ketemuDuri) {
								main.map [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = 6;
								main.mapObj [(int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize)] = main.duri [saveIdxDuri].gameObject;
							}

							main.SC.playBoxMoving ();
							animIce = AnimatePosition.Do (gameObject.gameObject, EZAnimation.ANIM_MODE.To, new Vector3 (gameObject.transform.position.x + ConstantScript.tileSize, gameObject.transform.position.y, gameObject.transform.position.z), EZAnimation.linear, 0.55f, 0, null, cekIceMove);
						} else {
							animIce = null;
							onMoving = false;
							if (nextMap != 14) {
								main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().saveWaitingItem = gameObject;
								main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().saveX = (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize);
								main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().saveY = (int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize);
								main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().moveDirection = getDirection;
							}
						}	
					} else if (nextMap == 17) {
						Invoke ("repeatCheckMove", 0.5f);
					}
					else {
						animIce = null;
						onMoving = false;
					}
				} else {
					animIce = null;
				}
			}
			// Runs for refused steps too. When getDirection matched no branch, tmpTypeIceMove
			// still holds the value from an earlier call.
			TypeBefIceMove = tmpTypeIceMove;
		}

	}
	/// <summary>
	/// Animation-complete handler: the handler is removed first so it runs once, then the item is
	/// hidden and reset to frame 0.
	/// </summary>
	public void melted(SpriteBase spr){
		gameObject.GetComponent<UIButtonMaxi> ().SetAnimCompleteDelegate (null);
		gameObject.GetComponent<UIButtonMaxi> ().Hide (true);
		gameObject.GetComponent<UIButtonMaxi> ().gotoAndStop (0);
		// The item is parked at x -2000 and z 830, keeping its y; main.map and main.mapObj are not
		// changed here.
		gameObject.transform.position = new Vector3 (-2000, gameObject.transform.position.y, 830);
		arr = gameObject.GetComponentsInChildren<UIButtonMaxi> ();
		arr [1].Hide (false);
	}
	/// <summary>
	/// Moves the item at [y, x] one cell in arahGerak and writes tipeItem into the target.
	/// cekNextBlow runs when the 0.65 s step ends, frees the old cell, and calls this again from
	/// the new one, so the item keeps going until it is blocked.
	/// </summary>
	public void blowingItem(int y,int x,int tipeItem,string arahGerak){
		// While main.stopcek is set, nothing moves and onblowing is left unchanged.
		if (!main.stopcek) {
			bool cek = true;
			// An item standing on an escalator cell is not blown at all, and onblowing stays as it
			// was.
			for (int i = 0; i < main.escalatorInGame.Count; i++) {
				int escaX = (int)Mathf.Abs (main.escalatorInGame [i].transform.position.x + main.xLatarNow) / ConstantScript.tileSize;
				int escaY = (int)Mathf.Abs (main.escalatorInGame [i].transform.position.y - main.yLatarNow) / ConstantScript.tileSize;
				if (escaY == y && escaX == x) {
					cek = false;
					break;
				}
			}
			if (cek) {
				if (!onblowing) {
					onblowing = true;
				}
				// blowMove starts true; the checks below turn it false when the item must stop.
				blowMove = true;
				blowItemType = tipeItem;
				blowDirection = arahGerak;

				// A standing duri under the item stops it and registers the item with that duri's
				// killerObj_script at (x, y) with arahGerak. Unlike the scans in cekIceMove, this
				// one has no break and runs through the whole list.
				for (int i = 0; i < main.duri.Count; i++) {
					if (Mathf.Round (main.duri [i].transform.position.x) == Mathf.Round (gameObject.transform.position.x)) {
						if (Mathf.Round (main.duri [i].transform.position.y) == Mathf.Round (gameObject.transform.position.y)) {
							if (main.duri [i].GetCurrentFrame () == 1) {
								saveIdxDuri = i;
								blowMove = false;
								main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().saveWaitingItem = gameObject;
								main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().saveX = x;
								main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().saveY = y;
								main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().moveDirection = arahGerak;
							}
						}
					}	
				}
				if (arahGerak == "atas") {
					if (y > 0) {
						// The target may hold 0, 4 or 10, or 6 when the object there shows frame
						// 0; for code 6 the cell's object must carry a UIButtonMaxi.
						if (main.map [y - 1, x] == 0 || main.map[y-1,x] == 4 || (main.map [y - 1, x] == 6 && main.mapObj [y - 1, x].GetComponent <UIButtonMaxi> ().GetCurrentFrame () == 0) || main.map[y - 1, x] == 10)
						{
							if (blowMove) {
								main.SC.playBoxMoving ();
								animBlow = AnimatePosition.Do (gameObject, EZAnimation.ANIM_MODE.To, new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y + ConstantScript.tileSize, gameObject.transform.position.z), EZAnimation.linear, 0.65f, 0, null, cekNextBlow);
								getPosX = x;
								getPosY = y - 1;
								// The target takes tipeItem and this object now, while the cell
								// being left is only freed by cekNextBlow after the move.
								main.map [y - 1, x] = tipeItem;
								main.mapObj [y - 1, x] = gameObject;
							} else {
								blowMove = false;
							}

						} else if (main.map [y - 1, x] == 6 && main.mapObj [y - 1, x].GetComponent <UIButtonMaxi> ().GetCurrentFrame () == 1) {
							// A standing duri in the target: the item is registered with it, but
							// blowMove stays true, so onblowing is kept and endBox is not called
							// while the item waits.
							saveIdxDuri = main.duri.IndexOf (main.mapObj [y - 1, x].GetComponent<UIButtonMaxi> ());
							main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().saveWaitingItem = gameObject;
							main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().saveX = x;
							main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().saveY = y;
							main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().moveDirection = arahGerak;
						}
						else if (main.map[y-1,x] == 17) {
							// Code 17 in the target: retry after 0.5 s. blowMove stays true, so
							// onblowing is kept, and that makes repeatCheckMove call blowingItem
							// again from the current cell.
							Invoke ("repeatCheckMove", 0.5f);
						}
						else {
							// Any other code, or the grid edge, stops the blow.
							blowMove = false;
						}
					} else {
						blowMove = false;
					}
				}
					else if (arahGerak == "bawah") {
					if (y < main.l - 1) {
						// "bawah", "kiri" and "kanan" repeat the test with y + 1, x - 1 and x + 1.
						// Because && binds tighter than ||, the different parentheses give the
						// same meaning as in "atas".
						if (main.map [y + 1, x] == 0 || main.map[y+1,x] == 4 || (main.map [y + 1, x] == 6 && main.mapObj [y + 1, x].GetComponent <UIButtonMaxi> ().GetCurrentFrame () == 0 || main.map[y+1,x] == 10)) {
							if (blowMove) {
								main.SC.playBoxMoving ();
								animBlow = AnimatePosition.Do (gameObject, EZAnimation.ANIM_MODE.To, new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y - ConstantScript.tileSize, gameObject.transform.position.z), EZAnimation.linear, 0.65f, 0, null, cekNextBlow);
							
								getPosX = x;
								getPosY = y + 1;
								main.map [y + 1, x] = tipeItem;
								main.mapObj [y + 1, x] = gameObject;
							} else {
								blowMove = false;
							}
						} 
						else if (main.map [y + 1, x] == 6 && main.mapObj [y + 1, x].GetComponent <UIButtonMaxi> ().GetCurrentFrame () == 1) {
							saveIdxDuri = main.duri.IndexOf (main.mapObj [y + 1, x].GetComponent<UIButtonMaxi> ());
							main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().saveWaitingItem = gameObject;
							main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().saveX = x;
							main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().saveY = y;
							main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().moveDirection = arahGerak;
						}
						else if (main.map[y+1,x] == 17) {
							Invoke ("repeatCheckMove", 0.5f);
						}
						else {
							blowMove = false;
						}
					} else {
						blowMove = false;
					}
				} else if (arahGerak == "kiri") {
					if (x > 0) {
						if (main.map [y, x - 1] == 0 || main.map[y,x-1] == 4 || (main.map [y, x - 1] == 6 && main.mapObj [y, x - 1].GetComponent <UIButtonMaxi> ().GetCurrentFrame () == 0 || main.map[y,x-1] == 10)) {
							if (blowMove) {

								main.SC.playBoxMoving ();
								animBlow = AnimatePosition.Do (gameObject, EZAnimation.ANIM_MODE.To, new Vector3 (gameObject.transform.position.x - ConstantScript.tileSize, gameObject.transform.position.y, gameObject.transform.position.z), EZAnimation.linear, 0.65f, 0, null, cekNextBlow);
							
								getPosX = x - 1;
								getPosY = y;
								main.map [y, x - 1] = tipeItem;
								main.mapObj [y, x - 1] = gameObject;
							} else {
								blowMove = false;
							}
						}
						else if (main.map [y, x - 1] == 6 && main.mapObj [y, x - 1].GetComponent <UIButtonMaxi> ().GetCurrentFrame () == 1) {
							saveIdxDuri = main.duri.IndexOf (main.mapObj [y, x - 1].GetComponent<UIButtonMaxi> ());
							print ("arahGerak : " + arahGerak);
							main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().saveWaitingItem = gameObject;
							main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().saveX = x;
							main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().saveY = y;
							main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().moveDirection = arahGerak;
						}
						else if (main.map[y,x-1] == 17) {
							Invoke ("repeatCheckMove", 0.5f);
						}
						else {
							blowMove = false;
						}
					} else {
						blowMove = false;
					}
				} else if (arahGerak == "kanan") {
					if (x < main.p - 1) {
						if (main.map [y, x + 1] == 0 || main.map[y,x+1] == 4 || (main.map [y, x + 1] == 6 && main.mapObj [y, x + 1].GetComponent <UIButtonMaxi> ().GetCurrentFrame () == 0 || main.map[y,x+1] == 10)) {
							if (blowMove) {

								main.SC.playBoxMoving ();
								animBlow = AnimatePosition.Do (gameObject, EZAnimation.ANIM_MODE.To, new Vector3 (gameObject.transform.position.x + ConstantScript.tileSize, gameObject.transform.position.y, gameObject.transform.position.z), EZAnimation.linear, 0.65f, 0, null, cekNextBlow);

								getPosX = x + 1;
								getPosY = y;
								main.map [y, x + 1] = tipeItem;
								main.mapObj [y, x + 1] = gameObject;
							} else {
								blowMove = false;
							}
						}
						else if (main.map [y, x + 1] == 6 && main.mapObj [y, x + 1].GetComponent <UIButtonMaxi> ().GetCurrentFrame () == 1) {
							saveIdxDuri = main.duri.IndexOf (main.mapObj [y, x + 1].GetComponent<UIButtonMaxi> ());
							main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().saveWaitingItem = gameObject;
							main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().saveX = x;
							main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().saveY = y;
							main.duri [saveIdxDuri].gameObject.GetComponent<killerObj_script> ().moveDirection = arahGerak;
						}
						else if (main.map[y,x+1] == 17) {
							Invoke ("repeatCheckMove", 0.5f);
						}
						else {
							blowMove = false;
						}
					} else {
						blowMove = false;
					}
				}
				// A stopped blow clears onblowing so checkBox accepts pushes again.
				if (!blowMove) {
					onblowing = false;
					// Items of codes 1 and 2 then look for a partner from the cell (x, y) where
					// they stopped.
					if (blowItemType == 1 || blowItemType == 2) {
						nextKoorX = x;
						nextKoorY = y;
						endBox ();
					}
				}
			}
		}
	}
	// a sliding ice box or a blown box that met a wolf tries its move again
	void repeatCheckMove(){
		// onblowing decides which loop the retry belongs to. A blown item repeats blowingItem from
		// its current cell with the stored type and direction, and anything else re-runs
		// cekIceMove.
		if (onblowing) {
			blowingItem ((int)(Mathf.Abs (gameObject.transform.position.y - main.yLatarNow) / ConstantScript.tileSize), (int)(Mathf.Abs (gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize), blowItemType, blowDirection);
		} else {
			cekIceMove (null);
		}
	}
	/// <summary>
	/// Completion callback of a blow step. getPosX/getPosY is the new cell, so the cell just left
	/// is one step back, against blowDirection.
	/// </summary>
	void cekNextBlow(EZAnimation anim)
	{
		main.SC.stopBoxMoving ();
		if (!main.stopcek) {
			if (blowDirection == "atas") {
				// The cell left behind becomes 0/null, then holes, fires and duri at that cell are
				// put back in that order. With no break, the last match wins, so a duri beats a
				// fire and a fire beats a hole.
				main.map [getPosY + 1, getPosX] = 0;
				main.mapObj [getPosY + 1, getPosX] = null;
				for (int i = 0; i < main.holeInGame.Count; i++) {
					if (main.checkMatrix (main.holeInGame [i].transform.position.y, "y") == getPosY + 1) {
						if (main.checkMatrix (main.holeInGame [i].transform.position.x, "x") == getPosX) {
							main.map [getPosY + 1, getPosX] = 10;
							main.mapObj [getPosY + 1, getPosX] = main.holeInGame [i].gameObject;
						}
					}
				}
				for (int i = 0; i < main.fire.Count; i++) {
					if (main.checkMatrix (main.fire [i].transform.position.y, "y") == getPosY + 1) {
						if (main.checkMatrix (main.fire [i].transform.position.x, "x") == getPosX) {
							main.map [getPosY + 1, getPosX] = 4;
							main.mapObj [getPosY + 1, getPosX] = main.fire [i].gameObject;
						}
					}
				}
				for (int i = 0; i < main.duri.Count; i++) {
					if (main.checkMatrix (main.duri [i].transform.position.y, "y") == getPosY + 1) {
						if (main.checkMatrix (main.duri [i].transform.position.x, "x") == getPosX) {
							main.map [getPosY + 1, getPosX] = 6;
							main.mapObj [getPosY + 1, getPosX] = main.duri [i].gameObject;
						}
					}
				}
			} else if (blowDirection == "bawah") {
				main.map [getPosY - 1, getPosX] = 0;
				main.mapObj [getPosY - 1, getPosX] = null;
				for (int i = 0; i < main.holeInGame.Count; i++) {
					if (main.checkMatrix (main.holeInGame [i].transform.position.y, "y") == getPosY - 1) {
						if (main.checkMatrix (main.holeInGame [i].transform.position.x, "x") == getPosX) {
							main.map [getPosY - 1, getPosX] = 10;
							main.mapObj [getPosY - 1, getPosX] = main.holeInGame [i].gameObject;
						}
					}
				}
				for (int i = 0; i < main.fire.Count; i++) {
					if (main.checkMatrix (main.fire [i].transform.position.y, "y") == getPosY - 1) {
						if (main.checkMatrix (main.fire [i].transform.position.x, "x") == getPosX) {
							main.map [getPosY - 1, getPosX] = 4;
							main.mapObj [getPosY - 1, getPosX] = main.fire [i].gameObject;
						}
					}
				}
				for (int i = 0; i < main.duri.Count; i++) {
					if (main.checkMatrix (main.duri [i].transform.position.y, "y") == getPosY - 1) {
						if (main.checkMatrix (main.duri [i].transform.position.x, "x") == getPosX) {
							main.map [getPosY - 1, getPosX] = 6;
							main.mapObj [getPosY - 1, getPosX] = main.duri [i].gameObject;
						}
					}
				}
			} else if (blowDirection == "kiri") {
				main.map [getPosY, getPosX + 1] = 0;
				main.mapObj [getPosY, getPosX + 1] = null;
				for (int i = 0; i < main.holeInGame.Count; i++) {
					if (main.checkMatrix (main.holeInGame [i].transform.position.y, "y") == getPosY) {
						if (main.checkMatrix (main.holeInGame [i].transform.position.x, "x") == getPosX + 1) {
							main.map [getPosY, getPosX + 1] = 10;
							main.mapObj [getPosY, getPosX + 1] = main.holeInGame [i].gameObject;
						}
					}
				}
				for (int i = 0; i < main.fire.Count; i++) {
					if (main.checkMatrix (main.fire [i].transform.position.y, "y") == getPosY) {
						if (main.checkMatrix (main.fire [i].transform.position.x, "x") == getPosX + 1) {
							main.map [getPosY, getPosX + 1] = 4;
							main.mapObj [getPosY, getPosX + 1] = main.fire [i].gameObject;
						}
					}
				}
				for (int i = 0; i < main.duri.Count; i++) {
					if (main.checkMatrix (main.duri [i].transform.position.y, "y") == getPosY) {
						if (main.checkMatrix (main.duri [i].transform.position.x, "x") == getPosX + 1) {
							main.map [getPosY, getPosX + 1] = 6;
							main.mapObj [getPosY, getPosX + 1] = main.duri [i].gameObject;
						}
					}
				}
			} else if (blowDirection == "kanan") {
				main.map [getPosY, getPosX - 1] = 0;
				main.mapObj [getPosY, getPosX - 1] = null;
				for (int i = 0; i < main.holeInGame.Count; i++) {
					if (main.checkMatrix (main.holeInGame [i].transform.position.y, "y") == getPosY) {
						if (main.checkMatrix (main.holeInGame [i].transform.position.x, "x") == getPosX - 1) {
							main.map [getPosY, getPosX - 1] = 10;
							main.mapObj [getPosY, getPosX - 1] = main.holeInGame [i].gameObject;
						}
					}
				}
				for (int i = 0; i < main.fire.Count; i++) {
					if (main.checkMatrix (main.fire [i].transform.position.y, "y") == getPosY) {
						if (main.checkMatrix (main.fire [i].transform.position.x, "x") == getPosX - 1) {
							main.map [getPosY, getPosX - 1] = 4;
							main.mapObj [getPosY, getPosX - 1] = main.fire [i].gameObject;
						}
					}
				}
				for (int i = 0; i < main.duri.Count; i++) {
					if (main.checkMatrix (main.duri [i].transform.position.y, "y") == getPosY) {
						if (main.checkMatrix (main.duri [i].transform.position.x, "x") == getPosX - 1) {
							main.map [getPosY, getPosX - 1] = 6;
							main.mapObj [getPosY, getPosX - 1] = main.duri [i].gameObject;
						}
					}
				}
			}
			// The blow continues from the new cell with the same type and direction.
			blowingItem (getPosY, getPosX, blowItemType, blowDirection);	
		}
	}
	/// <summary>
	/// Carries the item one cell in arahEscalator while it stands on an escalator at [y, x]. If the
	/// next cell holds none of codes 1, 2, 3, 7, 8, 9 or 20, the item moves alone. Otherwise it can
	/// push a row of items that stand on further escalators, as long as a free cell ends the row.
	/// cekNextMoving runs after the 0.6 s step and calls this again from the new cell.
	/// </summary>
	public void movingBox(UIButtonMaxi obj,int y,int x,string arahEscalator)
	{
		if (!main.stopcek) {
			// animMoveItem is cleared, so a call that starts no animation leaves it null.
			animMoveItem = null;
			getPosX = x;
			getPosY = y;
			moveDirection = arahEscalator;
			boxTogether = false;
			// The y > 0 guard, like its twins below, keeps y - 1 in range; failing it leads to the
			// final else.
			if (arahEscalator == "atas" && y > 0) {
				for (int i = 0; i < main.escalatorInGame.Count; i++) {
					int escaX = (int)Mathf.Abs (main.escalatorInGame [i].transform.position.x + main.xLatarNow) / ConstantScript.tileSize;
					int escaY = (int)Mathf.Abs (main.escalatorInGame [i].transform.position.y - main.yLatarNow) / ConstantScript.tileSize;
					// Only the escalator under the item starts a move.
					if (escaY == y && escaX == x) {
						print (main.map [y - 1, x]);
						if (main.map [y - 1, x] != 1 && main.map [y - 1, x] != 2 && main.map [y - 1, x] != 3 &&  main.map [y - 1, x] != 7  &&  main.map [y - 1, x] != 8 &&  main.map [y - 1, x] != 9 &&  main.map [y - 1, x] != 20) {
							getPosY -= 1;
							animMoveItem = AnimatePosition.Do (gameObject, EZAnimation.ANIM_MODE.To, new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y + ConstantScript.tileSize, gameObject.transform.position.z), EZAnimation.linear, 0.6f, 0, null, cekNextMoving);
							// The cell being left goes back to the escalator (code 14 and its
							// object) at once, and the target takes myType and this object.
							main.map [y, x] = 14;
							main.mapObj [y, x] = main.escalatorInGame [i].gameObject;
							main.map [y - 1, x] = myType;
							main.mapObj [y - 1, x] = gameObject;
						} else {
							// Blocked: the code walks further escalators in the move direction,
							// and cekIdxNext grows by one for each escalator found at the next
							// distance. The list is walked once, so the row is followed only as
							// far as its escalators appear in list order.
							cekIdxNext = 1;
							for (int j = 0; j < main.escalatorInGame.Count; j++) {
								escaX = (int)Mathf.Abs (main.escalatorInGame [j].transform.position.x + main.xLatarNow) / ConstantScript.tileSize;
								escaY = (int)Mathf.Abs (main.escalatorInGame [j].transform.position.y - main.yLatarNow) / ConstantScript.tileSize;
								// The y - cekIdxNext > 0 test keeps the index y - cekIdxNext in
								// the grid after cekIdxNext is raised.
								if (escaY == y - cekIdxNext && escaX == x && y - cekIdxNext > 0) {
									cekIdxNext++;
									if (main.map [y - cekIdxNext, x] != 1 && main.map [y - cekIdxNext, x] != 2 && main.map [y - cekIdxNext, x] != 3 && main.map [y - cekIdxNext, x] != 7 && main.map [y - cekIdxNext, x] != 8 && main.map [y - cekIdxNext, x] != 9 && main.map [y - cekIdxNext, x] != 20) {
										getPosY -= 1;
										// Each item of the row is shifted one cell in the map and
										// parented to this object, so animating this object moves
										// them all. Example: item at row 5, a code 1 box on an
										// escalator at row 4, row 3 free. cekIdxNext ends at 2, k
										// runs from 3 to 3 so row 3 takes the box, and then row 5
										// becomes 14 and row 4 this item.
										for (int k = y - cekIdxNext; k <= y - 2; k++) {
											main.map [k, x] = main.mapObj [k + 1, x].GetComponent<box_script> ().myType;
											main.mapObj [k, x] = main.mapObj [k + 1, x];
											main.mapObj [k, x].transform.parent = gameObject.transform;
										}
										animMoveItem = AnimatePosition.Do (gameObject, EZAnimation.ANIM_MODE.To, new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y + ConstantScript.tileSize, gameObject.transform.position.z), EZAnimation.linear, 0.6f, 0, null, cekNextMoving);
										main.map [y, x] = 14;
										main.mapObj [y, x] = main.escalatorInGame [i].gameObject;
										main.map [y - 1, x] = myType;
										main.mapObj [y - 1, x] = gameObject;
										// boxTogether tells cekNextMoving to release the carried
										// items after the step.
										boxTogether = true;
										break;
									}
								} else if (myType == 1 || myType == 2) {
									// For codes 1 and 2, each escalator in this inner loop that
									// does not continue the row calls endBox from the item's
									// present cell.
									nextKoorY = main.checkMatrix (gameObject.transform.position.y, "y");
									nextKoorX = main.checkMatrix (gameObject.transform.position.x, "x");
									endBox ();
								}
							}	
						}
					} else if (myType == 1 || myType == 2) {
						// For codes 1 and 2 this runs once for each escalator in the list that is
						// not under [y, x], so one call can run endBox several times; the
						// partner's IsAnimating test in endBox keeps that to one pair.
						nextKoorY = main.checkMatrix (gameObject.transform.position.y, "y");
						nextKoorX = main.checkMatrix (gameObject.transform.position.x, "x");
						endBox ();
					}
				}
			} else if (arahEscalator == "bawah" && y < main.l - 1) {
				for (int i = 0; i < main.escalatorInGame.Count; i++) {
					int escaX = (int)Mathf.Abs (main.escalatorInGame [i].transform.position.x + main.xLatarNow) / ConstantScript.tileSize;
					int escaY = (int)Mathf.Abs (main.escalatorInGame [i].transform.position.y - main.yLatarNow) / ConstantScript.tileSize;
					if (escaY == y && escaX == x) {
						if (main.map [y + 1, x] != 1 && main.map [y + 1, x] != 2 && main.map [y + 1, x] != 3 &&  main.map [y + 1, x] != 7  &&  main.map [y + 1, x] != 8 &&  main.map [y + 1, x] != 9 &&  main.map [y + 1, x] != 20) {
							getPosY += 1;
							animMoveItem = AnimatePosition.Do (gameObject, EZAnimation.ANIM_MODE.To, new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y - ConstantScript.tileSize, gameObject.transform.position.z), EZAnimation.linear, 0.6f, 0, null, cekNextMoving);
							main.map [y, x] = 14;
							main.mapObj [y, x] = main.escalatorInGame [i].gameObject;
							main.map [y + 1, x] = myType;
							main.mapObj [y + 1, x] = gameObject;
						} else {
							cekIdxNext = 1;
							for (int j = 0; j < main.escalatorInGame.Count; j++) {
								escaX = (int)Mathf.Abs (main.escalatorInGame [j].transform.position.x + main.xLatarNow) / ConstantScript.tileSize;
								escaY = (int)Mathf.Abs (main.escalatorInGame [j].transform.position.y - main.yLatarNow) / ConstantScript.tileSize;
								if (escaY == y + cekIdxNext && escaX == x && y + cekIdxNext < main.l-1) {
									cekIdxNext++;
									if (main.map [y + cekIdxNext, x] != 1 && main.map [y + cekIdxNext, x] != 2 && main.map [y + cekIdxNext, x] != 3 && main.map [y + cekIdxNext, x] != 7 && main.map [y + cekIdxNext, x] != 8 && main.map [y + cekIdxNext, x] != 9 && main.map [y + cekIdxNext, x] != 20) {
										
										getPosY += 1;
										for (int k = y + cekIdxNext; k >= y + 2; k--) {
											main.map [k, x] = main.mapObj [k - 1, x].GetComponent<box_script> ().myType;
											main.mapObj [k, x] = main.mapObj [k - 1, x];
											main.mapObj [k, x].transform.parent = gameObject.transform;
										}
										animMoveItem = AnimatePosition.Do (gameObject, EZAnimation.ANIM_MODE.To, new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y - ConstantScript.tileSize, gameObject.transform.position.z), EZAnimation.linear, 0.6f, 0, null, cekNextMoving);
										main.map [y, x] = 14;
										main.mapObj [y, x] = main.escalatorInGame [i].gameObject;
										main.map [y + 1, x] = myType;
										main.mapObj [y + 1, x] = gameObject;
										boxTogether = true;
										break;
									}
								} else if (myType == 1 || myType == 2) {
									nextKoorY = main.checkMatrix (gameObject.transform.position.y, "y");
									nextKoorX = main.checkMatrix (gameObject.transform.position.x, "x");
									endBox ();
								}
							}
						}
					} else if (myType == 1 || myType == 2) {
						nextKoorY = main.checkMatrix (gameObject.transform.position.y, "y");
						nextKoorX = main.checkMatrix (gameObject.transform.position.x, "x");
						endBox ();
					}
				}
			} else if (arahEscalator == "kiri" && x > 0) {
				for (int i = 0; i < main.escalatorInGame.Count; i++) {
					int escaX = (int)Mathf.Abs (main.escalatorInGame [i].transform.position.x + main.xLatarNow) / ConstantScript.tileSize;
					int escaY = (int)Mathf.Abs (main.escalatorInGame [i].transform.position.y - main.yLatarNow) / ConstantScript.tileSize;
					if (escaY == y && escaX == x) {
						if (main.map [y, x - 1] != 1 && main.map [y, x - 1] != 2 && main.map [y, x - 1] != 3 &&  main.map [y, x - 1] != 7  &&  main.map [y, x - 1] != 8 &&  main.map [y, x - 1] != 9 &&  main.map [y, x - 1] != 20) {
							getPosX -= 1;
							animMoveItem = AnimatePosition.Do (gameObject, EZAnimation.ANIM_MODE.To, new Vector3 (gameObject.transform.position.x - ConstantScript.tileSize, gameObject.transform.position.y, gameObject.transform.position.z), EZAnimation.linear, 0.6f, 0, null, cekNextMoving);
							main.map [y, x] = 14;
							main.mapObj [y, x] = main.escalatorInGame [i].gameObject;
							main.map [y, x - 1] = myType;
							main.mapObj [y, x - 1] = gameObject;
						} else {
							cekIdxNext = 1;
							for (int j = 0; j < main.escalatorInGame.Count; j++) {
								escaX = (int)Mathf.Abs (main.escalatorInGame [j].transform.position.x + main.xLatarNow) / ConstantScript.tileSize;
								escaY = (int)Mathf.Abs (main.escalatorInGame [j].transform.position.y - main.yLatarNow) / ConstantScript.tileSize;
								if (escaY == y && escaX == x - cekIdxNext && x - cekIdxNext > 0) {
									cekIdxNext++;
									if (main.map [y, x - cekIdxNext] != 1 && main.map [y, x - cekIdxNext] != 2 && main.map [y, x - cekIdxNext] != 3 && main.map [y, x - cekIdxNext] != 7 && main.map [y, x - cekIdxNext] != 8 && main.map [y, x - cekIdxNext] != 9 && main.map [y, x - cekIdxNext] != 20) {
										
										getPosX -= 1;
										for (int k = x - cekIdxNext; k <= x - 2; k++) {
											main.map [y, k] = main.mapObj [y, k + 1].GetComponent<box_script> ().myType;
											main.mapObj [y, k] = main.mapObj [y, k + 1];
											main.mapObj [y, k].transform.parent = gameObject.transform;
										}
										animMoveItem = AnimatePosition.Do (gameObject, EZAnimation.ANIM_MODE.To, new Vector3 (gameObject.transform.position.x - ConstantScript.tileSize, gameObject.transform.position.y, gameObject.transform.position.z), EZAnimation.linear, 0.6f, 0, null, cekNextMoving);
										main.map [y, x] = 14;
										main.mapObj [y, x] = main.escalatorInGame [i].gameObject;
										main.map [y, x - 1] = myType;
										main.mapObj [y, x - 1] = gameObject;
										boxTogether = true;
										break;
									}
								} else if (myType == 1 || myType == 2) {
									nextKoorY = main.checkMatrix (gameObject.transform.position.y, "y");
									nextKoorX = main.checkMatrix (gameObject.transform.position.x, "x");
									endBox ();
								}
							}
						}
					} else if (myType == 1 || myType == 2) {
						nextKoorY = main.checkMatrix (gameObject.transform.position.y, "y");
						nextKoorX = main.checkMatrix (gameObject.transform.position.x, "x");
						endBox ();
					}
				}
			} else if (arahEscalator == "kanan" && x < main.p - 1) {
				for (int i = 0; i < main.escalatorInGame.Count; i++) {
					int escaX = (int)Mathf.Abs (main.escalatorInGame [i].transform.position.x + main.xLatarNow) / ConstantScript.tileSize;
					int escaY = (int)Mathf.Abs (main.escalatorInGame [i].transform.position.y - main.yLatarNow) / ConstantScript.tileSize;
					if (escaY == y && escaX == x) {
						if (main.map [y, x + 1] != 1 && main.map [y, x + 1] != 2 && main.map [y, x + 1] != 3 &&  main.map [y, x + 1] != 7  &&  main.map [y, x + 1] != 8 &&  main.map [y, x + 1] != 9 &&  main.map [y, x + 1] !=  20) {
							getPosX += 1;
							animMoveItem = AnimatePosition.Do (gameObject, EZAnimation.ANIM_MODE.To, new Vector3 (gameObject.transform.position.x + ConstantScript.tileSize, gameObject.transform.position.y, gameObject.transform.position.z), EZAnimation.linear, 0.6f, 0, null, cekNextMoving);
							main.map [y, x] = 14;
							main.mapObj [y, x] = main.escalatorInGame [i].gameObject;
							main.map [y, x + 1] = myType;
							main.mapObj [y, x + 1] = gameObject;
							// Only the "kanan" branch leaves the outer loop after a lone move; the
							// other branches go on scanning the list.
							break;
						} else {
							print ("else");
							cekIdxNext = 1;
							for (int j = 0; j < main.escalatorInGame.Count; j++) {
								escaX = (int)Mathf.Abs (main.escalatorInGame [j].transform.position.x + main.xLatarNow) / ConstantScript.tileSize;
								escaY = (int)Mathf.Abs (main.escalatorInGame [j].transform.position.y - main.yLatarNow) / ConstantScript.tileSize;
								if (escaY == y && escaX == x + cekIdxNext && x + cekIdxNext < main.p-1) {

									cekIdxNext++;
									if (main.map [y, x + cekIdxNext] != 1 && main.map [y, x + cekIdxNext] != 2 && main.map [y, x + cekIdxNext] != 3 && main.map [y, x + cekIdxNext] != 7 && main.map [y, x + cekIdxNext] != 8 && main.map [y, x + cekIdxNext] != 9 && main.map [y, x + cekIdxNext] != 20) {
										
										getPosX += 1;
										for (int k = x + cekIdxNext; k >= x + 2; k--) {
											main.map [y, k] = main.mapObj [y, k - 1].GetComponent<box_script> ().myType;
											main.mapObj [y, k] = main.mapObj [y, k - 1];
											main.mapObj [y, k].transform.parent = gameObject.transform;
										}
										animMoveItem = AnimatePosition.Do (gameObject, EZAnimation.ANIM_MODE.To, new Vector3 (gameObject.transform.position.x + ConstantScript.tileSize, gameObject.transform.position.y, gameObject.transform.position.z), EZAnimation.linear, 0.6f, 0, null, cekNextMoving);
										main.map [y, x] = 14;
										main.mapObj [y, x] = main.escalatorInGame [i].gameObject;
										main.map [y, x + 1] = myType;
										main.mapObj [y, x + 1] = gameObject;
										boxTogether = true;
										break;
									}
								} else if (myType == 1 || myType == 2) {
									nextKoorY = main.checkMatrix (gameObject.transform.position.y, "y");
									nextKoorX = main.checkMatrix (gameObject.transform.position.x, "x");
									endBox ();
								}
							}
						}
					} else if (myType == 1 || myType == 2) {
						nextKoorY = main.checkMatrix (gameObject.transform.position.y, "y");
						nextKoorX = main.checkMatrix (gameObject.transform.position.x, "x");
						endBox ();
					}
				}
			} else if (myType == 1 || myType == 2) {
				// A direction at the grid edge, or not matched: the item stays, and codes 1 and 2
				// look for a pair.
				nextKoorY = main.checkMatrix (gameObject.transform.position.y, "y");
				nextKoorX = main.checkMatrix (gameObject.transform.position.x, "x");
				endBox ();
			}
		}
	}
	/// <summary>
	/// Completion callback of an escalator step. getPosX/getPosY is the item's new cell, and
	/// cekIdxNext is the row length stored by movingBox.
	/// </summary>
	void cekNextMoving(EZAnimation anim)
	{
		if (!main.stopcek) {
			// Carried items are released first: each is parented back to the object named
			// "allObstacle", which is looked up by name once per cell.
			if (boxTogether) {
				if (moveDirection == "atas") {
					// For "atas" the carried items sit in rows getPosY + 1 - cekIdxNext to getPosY
					// - 1, the first of which is the front item. Example: getPosY 4 and cekIdxNext
					// 2 give row 3 only.
					for (int i = getPosY + 1 - cekIdxNext; i <= getPosY - 1; i++) {
						main.mapObj [i, getPosX].transform.parent = GameObject.Find ("allObstacle").transform;
						// A front item of code 3 is set to slide on in the same direction. A
						// position animation to its own position over 0.65 s acts as a delay
						// before its cekIceMove, and the handle goes into this object's animIce.
						if (i == (getPosY + 1 - cekIdxNext) && main.map [i, getPosX] == 3) {
							main.mapObj [i, getPosX].GetComponent<box_script> ().getDirection = moveDirection;
							animIce = AnimatePosition.Do (main.mapObj [i, getPosX], EZAnimation.ANIM_MODE.To, new Vector3 (main.mapObj [i, getPosX].transform.position.x, main.mapObj [i, getPosX].transform.position.y, main.mapObj [i, getPosX].transform.position.z), EZAnimation.linear, 0.65f, 0, null, main.mapObj [i, getPosX].GetComponent<box_script> ().cekIceMove);
						} else if (i == (getPosY + 1 - cekIdxNext)) {
							// A front item of code 1 or 2 records its current cell and looks for a
							// pair.
							if (main.map [i, getPosX] == 1 || main.map [i, getPosX] == 2) {
								main.mapObj [i, getPosX].GetComponent<box_script> ().nextKoorY = (int)(Mathf.Abs (main.mapObj [i, getPosX].transform.position.y - main.yLatarNow) / ConstantScript.tileSize);
								main.mapObj [i, getPosX].GetComponent<box_script> ().nextKoorX = (int)(Mathf.Abs (main.mapObj [i, getPosX].transform.position.x + main.xLatarNow) / ConstantScript.tileSize);
								main.mapObj [i, getPosX].GetComponent<box_script> ().endBox ();	
							}
						} 
					}
				} else if (moveDirection == "bawah") {
					// "bawah", "kiri" and "kanan" walk the mirrored ranges, with the front item at
					// getPosY - 1 + cekIdxNext or the matching column.
					for (int i = getPosY - 1 + cekIdxNext; i >= getPosY + 1; i--) {
						main.mapObj [i, getPosX].transform.parent = GameObject.Find ("allObstacle").transform;
						if (i == (getPosY - 1 + cekIdxNext) && main.map [i, getPosX] == 3) {
							main.mapObj [i, getPosX].GetComponent<box_script> ().getDirection = moveDirection;
							animIce = AnimatePosition.Do (main.mapObj [i, getPosX], EZAnimation.ANIM_MODE.To, new Vector3 (main.mapObj [i, getPosX].transform.position.x, main.mapObj [i, getPosX].transform.position.y, main.mapObj [i, getPosX].transform.position.z), EZAnimation.linear, 0.65f, 0, null, main.mapObj [i, getPosX].GetComponent<box_script> ().cekIceMove);
						} else if (i == (getPosY - 1 + cekIdxNext)) {
							if (main.map [i, getPosX] == 1 || main.map [i, getPosX] == 2) {
								main.mapObj [i, getPosX].GetComponent<box_script> ().nextKoorY = (int)(Mathf.Abs (main.mapObj [i, getPosX].transform.position.y - main.yLatarNow) / ConstantScript.tileSize);
								main.mapObj [i, getPosX].GetComponent<box_script> ().nextKoorX = (int)(Mathf.Abs (main.mapObj [i, getPosX].transform.position.x + main.xLatarNow) / ConstantScript.tileSize);
								main.mapObj [i, getPosX].GetComponent<box_script> ().endBox ();	
							}
						}
					}
				} else if (moveDirection == "kiri") {
					for (int i = getPosX + 1 - cekIdxNext; i <= getPosX - 1; i++) {
						main.mapObj [getPosY, i].transform.parent = GameObject.Find ("allObstacle").transform;
						if (i == (getPosX + 1 - cekIdxNext) && main.map [getPosY, i] == 3) {
							main.mapObj [getPosY, i].GetComponent<box_script> ().getDirection = moveDirection;
							animIce = AnimatePosition.Do (main.mapObj [getPosY, i], EZAnimation.ANIM_MODE.To, new Vector3 (main.mapObj [getPosY, i].transform.position.x, main.mapObj [getPosY, i].transform.position.y, main.mapObj [getPosY, i].transform.position.z), EZAnimation.linear, 0.65f, 0, null, main.mapObj [getPosY, i].GetComponent<box_script> ().cekIceMove);
						} else if (i == (getPosX + 1 - cekIdxNext)) {
							if (main.map [getPosY, i] == 1 || main.map [getPosY, i] == 2) {
								main.mapObj [getPosY, i].GetComponent<box_script> ().nextKoorY = (int)(Mathf.Abs (main.mapObj [getPosY, i].transform.position.y - main.yLatarNow) / ConstantScript.tileSize);
								main.mapObj [getPosY, i].GetComponent<box_script> ().nextKoorX = (int)(Mathf.Abs (main.mapObj [getPosY, i].transform.position.x + main.xLatarNow) / ConstantScript.tileSize);
								main.mapObj [getPosY, i].GetComponent<box_script> ().endBox ();	
							}
						}
					}
				} else if (moveDirection == "kanan") {
					for (int i = getPosX - 1 + cekIdxNext; i >= getPosX + 1; i--) {
						main.mapObj [getPosY, i].transform.parent = GameObject.Find ("allObstacle").transform;
						if (i == (getPosX - 1 + cekIdxNext) && main.map [getPosY, i] == 3) {
							main.mapObj [getPosY, i].GetComponent<box_script> ().getDirection = moveDirection;
							animIce = AnimatePosition.Do (main.mapObj [getPosY, i], EZAnimation.ANIM_MODE.To, new Vector3 (main.mapObj [getPosY, i].transform.position.x, main.mapObj [getPosY, i].transform.position.y, main.mapObj [getPosY, i].transform.position.z), EZAnimation.linear, 0.65f, 0, null, main.mapObj [getPosY, i].GetComponent<box_script> ().cekIceMove);
						} else if (i == (getPosX - 1 + cekIdxNext)) {
							if (main.map [getPosY, i] == 1 || main.map [getPosY, i] == 2) {
								main.mapObj [getPosY, i].GetComponent<box_script> ().nextKoorY = (int)(Mathf.Abs (main.mapObj [getPosY, i].transform.position.y - main.yLatarNow) / ConstantScript.tileSize);
								main.mapObj [getPosY, i].GetComponent<box_script> ().nextKoorX = (int)(Mathf.Abs (main.mapObj [getPosY, i].transform.position.x + main.xLatarNow) / ConstantScript.tileSize);
								main.mapObj [getPosY, i].GetComponent<box_script> ().endBox ();	
							}
						}
					}
				}
			}
			// The next escalator step starts from the new cell; movingBox starts no animation when
			// no escalator is under the item or the way is blocked, which ends the chain.
			movingBox (gameObject.GetComponent<UIButtonMaxi> (), getPosY, getPosX, moveDirection);
		}
	}
}
