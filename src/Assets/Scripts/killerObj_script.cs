/*
 * Drives one hazard tile on the puzzle grid: spikes, fire, or a tile that can be clicked away in
 * the level editor. In the editor, a click either spawns a new item from a palette copy or removes
 * a placed tile from Main_Script's grid arrays and hazard lists. During play, duriLoop raises the
 * spikes and checks whether the swine is inside a 200-unit box around the tile, then keeps
 * checking through cekSwinePos1 every 0.3 s until duriTurun lowers them three seconds later and
 * lets a matching fan push the waiting item. fireLoop lights the fire, melts an ice box sharing
 * its cell, and polls the same way through cekSwinePos2. All state shared with the rest of the
 * game lives in Main_Script (map, mapObj, lose, swine, wolfInGame), so these methods only work
 * after Start has found it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

public class killerObj_script : MonoBehaviour {
	
	/// <summary>
	/// Controller's Main_Script, resolved in Start; every other method reads and writes the shared
	/// grid and game flags through it, so none may run before Start.
	/// </summary>
	private Main_Script main;
	/// <summary>
	/// Item code passed to main.createItem when a palette copy of this tile is clicked; dangerous
	/// takes its own type argument and does not read this.
	/// </summary>
	public int myType;
	
	/// <summary>
	/// Column (saveX) and row (saveY) of the cell duriTurun checks; they index map[saveY, saveX]
	/// and are compared with a fan's koorFanX or koorFanY.
	/// </summary>
	public int saveX;
	public int saveY;
	/// <summary>
	/// Compared with a fan's arahFan in duriTurun; only "atas" and "bawah" (column scan) and "kiri"
	/// and "kanan" (row scan) lead anywhere.
	/// </summary>
	public string moveDirection;
	/// <summary>
	/// Object expected to still sit at mapObj[saveY, saveX] when the spikes retract; if it is null,
	/// duriTurun skips the fan search entirely.
	/// </summary>
	public GameObject saveWaitingItem;
	/// <summary>
	/// Grid cell of the fire, computed once in fireLoop and reused by every cekSwinePos2 tick.
	/// </summary>
	private int fireX;
	private int fireY;
	/// <summary>
	/// Set once the fire has melted an ice box; fireLoop then does not start the cekSwinePos2
	/// polling.
	/// </summary>
	private bool melting;
	/// <summary>
	/// Child buttons of the ice box; index 1 is hidden while melting, so the box must have at least
	/// two UIButtonMaxi in its hierarchy.
	/// </summary>
	private UIButtonMaxi[] arr;
	
	void Start () {
		main = GameObject.Find("Controller").GetComponent<Main_Script>();
		// The click handler is registered only in the editor, so during play clicks on this tile
		// do nothing here.
		if(main.onLevelEditor){
			gameObject.GetComponent<UIButtonMaxi>().SetValueChangedDelegate(klikObs);
		}
	}
	
	void Update () {
		
	}
	
	private void klikObs(IUIObject obj){
		// Ignored while a test play runs or while the rotate or patrol modes are active.
		if(main.onLevelEditor && !main.startPlay && !main.modeRotate && !main.modePatroli){
			// A tile whose rounded x is exactly -925 or 785 is treated as a palette entry:
			// clicking it creates a new item of myType instead of deleting itself.
			if(Mathf.Round(gameObject.transform.position.x) == -925 || Mathf.Round(gameObject.transform.position.x) == 785){
				main.createItem(myType);
			}else{
				// Converts world position to a grid cell relative to the scrolled background; e.g.
				// with tileSize 100 and yLatarNow 300, a tile at y = 100 gets row |100 - 300| /
				// 100 = 2, truncated by the int cast.
				main.getBaris = (int)(Mathf.Abs(gameObject.transform.position.y - main.yLatarNow)/ConstantScript.tileSize);
				main.getKolom = (int)(Mathf.Abs(gameObject.transform.position.x + main.xLatarNow)/ConstantScript.tileSize);
				
				// The cell is emptied in both the code map and the object map before the object is
				// destroyed, so later scans see no obstacle there.
				main.map[main.getBaris,main.getKolom] = 0;
				main.mapObj[main.getBaris,main.getKolom] = null;
				
				// Unregisters this object from the spike, fire and hole lists so no list keeps a
				// reference to a destroyed object.
				for(int i = 0; i < main.duri.Count; i++){
					if(main.duri[i].gameObject == gameObject){
						main.duri.RemoveAt(i);
					}
				}
				for(int i = 0; i < main.fire.Count; i++){
					if(main.fire[i].gameObject == gameObject){
						main.fire.RemoveAt(i);
					}
				}
				for(int i = 0; i < main.holeInGame.Count; i++){
					if(main.holeInGame[i].gameObject == gameObject){
						main.holeInGame.RemoveAt(i);
					}
				}
				
				Destroy(gameObject);
			}
		}
	}
	
	/// <summary>
	/// Codes 4 and 6 only raise the found-fire or found-thorn flags, codes 5 and 10 mark the player
	/// dead, and any other code changes nothing.
	/// </summary>
	public void dangerous(int type){
		if(type == 4){
			main.foundFire = true;
		}else if(type == 5){
			main.dead = true;
		}else if(type == 6){
			main.foundThorn = true;
		}else if(type == 10){
			main.dead = true;
		}
	}
	
	private void duriLoop(){
		// Does nothing once the level is already lost, so a second hazard cannot replay the
		// failure sequence.
		if(!main.lose){
			main.SC.playDuri();
			// Frame 1 is the raised state; duriTurun returns to frame 0.
			gameObject.GetComponent<UIButtonMaxi>().gotoAndStop(1);
			// Hit test is an open box of 100 units on each side of the tile centre; a swine
			// exactly 100 units away is not hit.
			if(main.swine.transform.position.x > gameObject.transform.position.x - 100){
				if(main.swine.transform.position.x < gameObject.transform.position.x + 100){
					if(main.swine.transform.position.y < gameObject.transform.position.y + 100){
						if(main.swine.transform.position.y > gameObject.transform.position.y - 100){
							// While the swine is being transported it is immune.
							if(!main.isTransporting){
								CancelInvoke("duriLoop");
								// The position is read before animSwine.End() and written back
								// after it, so the swine stays where it was hit rather than where
								// ending the movement animation would leave it.
								float px = main.swine.transform.position.x;
								float py = main.swine.transform.position.y;
								main.lose = true;
								main.blhKlik = false;
								main.blhGerak = false;
								main.stopcek = true;
								main.next = true;
								if(main.animSwine != null){
									main.animSwine.End();
								}
								main.swine.transform.position = new Vector3(px,py, main.swine.transform.position.z);
								// levelFailed runs when the "gagal" animation finishes; the UI
								// camera is moved to x -3000 and the hazard achievement at index
								// 16 is checked.
								main.swine.SetAnimCompleteDelegate(main.levelFailed);
								main.swine.playAnimCode("gagal");
								main.UIcam.transform.position = new Vector3(-3000,0,0);
								main.SC.playTeriak();
								SaveValue.Instance.checkRequired(SaveValue.Instance.IDAch[16]);
								// Every wolf with a running movement animation is frozen in place
								// the same way: coroutines stopped, patrol and return flags
								// cleared, position kept across End(), frame 0 shown.
								for(int j = 0; j < main.wolfInGame.Count; j ++){
									if(main.wolfInGame[j].gameObject.GetComponent<wolf_script>().animWolf != null){
										main.wolfInGame[j].gameObject.GetComponent<wolf_script>().StopAllCoroutines();
										main.wolfInGame[j].gameObject.GetComponent<wolf_script>().blhPatroli = false;
										main.wolfInGame[j].gameObject.GetComponent<wolf_script>().balikPos = false;
										float wolfX = main.wolfInGame[j].transform.position.x;
										float wolfY = main.wolfInGame[j].transform.position.y;
										main.wolfInGame[j].gameObject.GetComponent<wolf_script>().animWolf.End();
										main.wolfInGame[j].transform.position = new Vector3(wolfX,wolfY, main.wolfInGame[j].transform.position.z);
										main.wolfInGame[j].gotoAndStop(0);
									}
								}
								main.StopAllCoroutines();
								// Returning here skips the polling and the retract coroutine, so
								// the spikes stay up after a hit.
								return;
							}
						}
					}
				}
			}
			// Cancelling first keeps repeated duriLoop calls from stacking several 0.3 s pollers;
			// the first check runs at once.
			CancelInvoke("cekSwinePos1");
			InvokeRepeating("cekSwinePos1",0,0.3f);
			// Unity's overloaded comparison makes this false for a destroyed component, in which
			// case the coroutine is not started.
			if(this != null){
				StartCoroutine(duriTurun());
			}
		}
	}
	
	/// <summary>
	/// Repeats the duriLoop hit test each 0.3 s while the spikes are up, because the swine may walk
	/// onto the tile after they rise.
	/// </summary>
	void cekSwinePos1(){
		if(!main.lose){
			if(main.swine.transform.position.x > gameObject.transform.position.x - 100){
				if(main.swine.transform.position.x < gameObject.transform.position.x + 100){
					if(main.swine.transform.position.y < gameObject.transform.position.y + 100){
						if(main.swine.transform.position.y > gameObject.transform.position.y - 100){
							if(!main.isTransporting){
								// Both the spike cycle and this poller are cancelled on a hit so
								// neither fires again for this tile.
								CancelInvoke("duriLoop");
								CancelInvoke("cekSwinePos1");
								float px = main.swine.transform.position.x;
								float py = main.swine.transform.position.y;
								main.lose = true;
								main.blhKlik = false;
								main.blhGerak = false;
								main.stopcek = true;
								main.next = true;
								if(main.animSwine != null){
									main.animSwine.End();
								}
								main.swine.transform.position = new Vector3(px,py, main.swine.transform.position.z);
								main.swine.SetAnimCompleteDelegate(main.levelFailed);
								main.swine.playAnimCode("gagal");
								main.UIcam.transform.position = new Vector3(-3000,0,0);
								main.SC.playTeriak();
								SaveValue.Instance.checkRequired(SaveValue.Instance.IDAch[16]);
								for(int j = 0; j < main.wolfInGame.Count; j ++){
									if(main.wolfInGame[j].gameObject.GetComponent<wolf_script>().animWolf != null){
										main.wolfInGame[j].gameObject.GetComponent<wolf_script>().StopAllCoroutines();
										main.wolfInGame[j].gameObject.GetComponent<wolf_script>().blhPatroli = false;
										main.wolfInGame[j].gameObject.GetComponent<wolf_script>().balikPos = false;
										float wolfX = main.wolfInGame[j].transform.position.x;
										float wolfY = main.wolfInGame[j].transform.position.y;
										main.wolfInGame[j].gameObject.GetComponent<wolf_script>().animWolf.End();
										main.wolfInGame[j].transform.position = new Vector3(wolfX,wolfY, main.wolfInGame[j].transform.position.z);
										main.wolfInGame[j].gotoAndStop(0);
									}
								}
								main.StopAllCoroutines();
							}
						}
					}
				}
			}
		}
	}
	
	IEnumerator duriTurun(){
		// The spikes stay up for 3 seconds; the poller is then cancelled and the tile returns to
		// frame 0.
		yield return new WaitForSeconds(3);
		CancelInvoke("cekSwinePos1");
		
		gameObject.GetComponent<UIButtonMaxi>().gotoAndStop(0);
		// After the spikes drop, the item they held back may now be pushed by a fan facing the
		// same way.
		if(main.fanInGame.Count > 0 && saveWaitingItem != null){
			for(int i = 0; i < main.fanInGame.Count; i++){
				var fs = main.fanInGame[i].gameObject.GetComponent<fan_script>();
				if(fs.arahFan == moveDirection){
					if(moveDirection == "atas" || moveDirection == "bawah"){
						print(fs.koorFanX + " - " + saveX);
						// Only a fan on the item's column can push it up or down.
						if(fs.koorFanX == saveX){
							if(fs.arahFan == "atas"){
								// Walks the column from row l-1 toward row 1, checking each row
								// below the item for a blocker; e.g. with l = 8 and saveY = 3 rows
								// 7, 6, 5, 4 are checked before row 3 is handled. Row 0 is never
								// reached, so an item in row 0 is not pushed.
								for(int k = main.l-1; k > 0; k --){
									if(saveY == k){
										// The item is pushed only if it still occupies its saved
										// cell.
										if(main.mapObj[saveY,saveX] != null && main.mapObj[saveY,saveX] == saveWaitingItem){
											// Cells coded 3 are not blown; instead a zero-length
											// move animation is started so cekIceMove runs on its
											// completion.
											if(main.map[saveY,saveX] != 3){
												fs.blowItem(saveWaitingItem,saveY,saveX,saveWaitingItem.GetComponent<box_script>().myType);
											}else{
												saveWaitingItem.GetComponent<box_script>().animIce = AnimatePosition.Do(saveWaitingItem, EZAnimation.ANIM_MODE.To, 
												new Vector3(saveWaitingItem.transform.position.x, saveWaitingItem.transform.position.y, saveWaitingItem.transform.position.z), 
												EZAnimation.linear, 0, 0, null, saveWaitingItem.GetComponent<box_script>().cekIceMove);
											}
										}
										break;
									}else{
										// Code -18, or any occupied cell not coded 4 or 6, blocks
										// the push and ends the scan; 4 is the code fireLoop
										// writes for its own cell.
										if(main.map[k,saveX] == -18 || (main.mapObj[k,saveX] != null && main.map[k,saveX] != 4 && main.map[k,saveX] != 6)){
											print("terhalang");
											break;
										}
									}
								}
							}else if(fs.arahFan == "bawah"){
								// Mirror of the "atas" case, scanning from row 0 down to row l-2.
								for(int k = 0; k < main.l-1; k++){
									if(saveY == k){
										if(main.mapObj[saveY,saveX] != null && main.mapObj[saveY,saveX] == saveWaitingItem){
											if(main.map[saveY,saveX] != 3){
												fs.blowItem(saveWaitingItem,saveY,saveX,saveWaitingItem.GetComponent<box_script>().myType);
											}else{
												saveWaitingItem.GetComponent<box_script>().animIce = AnimatePosition.Do(saveWaitingItem, EZAnimation.ANIM_MODE.To, 
												new Vector3(saveWaitingItem.transform.position.x, saveWaitingItem.transform.position.y, saveWaitingItem.transform.position.z), 
												EZAnimation.linear, 0, 0, null, saveWaitingItem.GetComponent<box_script>().cekIceMove);
											}
										}
										break;
									}else{
										if(main.map[k,saveX] == -18 || (main.mapObj[k,saveX] != null && main.map[k,saveX] != 4 && main.map[k,saveX] != 6)){
											print("terhalang");
											break;
									}
								}	
							}
							}
							// Once the fan on the item's column has been handled, the search over
							// the remaining fans ends.
							break;
						}
					}else if(moveDirection == "kiri" || moveDirection == "kanan"){
						// Horizontal pushes use the same scan along row saveY with column count p.
						if(fs.koorFanY == saveY){
							if(fs.arahFan == "kiri"){
								// Scans from column p-1 down to 1 toward the item; column 0 is
								// never reached.
								for(int k = main.p-1; k > 0; k --){
									if(saveX == k){
										if(main.mapObj[saveY,saveX] != null && main.mapObj[saveY,saveX] == saveWaitingItem){
											if(main.map[saveY,saveX] != 3){
												fs.blowItem(saveWaitingItem,saveY,saveX,saveWaitingItem.GetComponent<box_script>().myType);
											}else{
												saveWaitingItem.GetComponent<box_script>().animIce = AnimatePosition.Do(saveWaitingItem, EZAnimation.ANIM_MODE.To, 
												new Vector3(saveWaitingItem.transform.position.x, saveWaitingItem.transform.position.y, saveWaitingItem.transform.position.z), 
												EZAnimation.linear, 0, 0, null, saveWaitingItem.GetComponent<box_script>().cekIceMove);
											}
										}
										break;
									}else{
										print(main.map[saveY,k]);
										print(main.mapObj[saveY,k]);
										if(main.map[saveY,k] == -18 || (main.mapObj[saveY,k] != null && main.map[saveY,k] != 4 && main.map[saveY,k] != 6)){
											print("terhalang");
											break;
										}
									}
								}
							}else if(fs.arahFan == "kanan"){
								// Scans from column 0 up to p-2.
								for(int k = 0; k < main.p-1; k++){
									if(saveX == k){
										if(main.mapObj[saveY,saveX] != null && main.mapObj[saveY,saveX] == saveWaitingItem){
											if(main.map[saveY,saveX] != 3){
												fs.blowItem(saveWaitingItem,saveY,saveX,saveWaitingItem.GetComponent<box_script>().myType);
											}else{
												saveWaitingItem.GetComponent<box_script>().animIce = AnimatePosition.Do(saveWaitingItem, EZAnimation.ANIM_MODE.To, 
												new Vector3(saveWaitingItem.transform.position.x, saveWaitingItem.transform.position.y, saveWaitingItem.transform.position.z), 
												EZAnimation.linear, 0, 0, null, saveWaitingItem.GetComponent<box_script>().cekIceMove);
											}
										}
										break;
									}else{
										if(main.map[saveY,k] == -18 || (main.mapObj[saveY,k] != null && main.map[saveY,k] != 4 && main.map[saveY,k] != 6)){
											print("terhalang");
											break;
									}
								}	
							}
							}
							break;
						}
					}
				}
			}
		}
	}
	
	private void fireLoop(){
		// Resets the melt flag for this cycle and drops any still-pending scheduled call to
		// itself.
		melting = false;
		CancelInvoke("fireLoop");
		// When "fireOn" finishes, burning switches to the "fire1" animation.
		gameObject.GetComponent<UIButtonMaxi>().SetAnimCompleteDelegate(burning);
		gameObject.GetComponent<UIButtonMaxi>().playAnimCode("fireOn");
		// Same world-to-grid conversion as klikObs, stored in fireX and fireY for cekSwinePos2.
		fireX = (int)(Mathf.Abs(gameObject.transform.position.x + main.xLatarNow)/ConstantScript.tileSize);
		fireY = (int)(Mathf.Abs(gameObject.transform.position.y - main.yLatarNow)/ConstantScript.tileSize);
		// An ice box (code 3) in the fire's cell and inside the 100-unit box is melted
		// immediately.
		if(main.map[fireY,fireX] == 3){	
			if(main.mapObj[fireY,fireX].transform.position.x > gameObject.transform.position.x - 100){
				if(main.mapObj[fireY,fireX].transform.position.x < gameObject.transform.position.x + 100){
					if(main.mapObj[fireY,fireX].transform.position.y < gameObject.transform.position.y + 100){
						if(main.mapObj[fireY,fireX].transform.position.y > gameObject.transform.position.y - 100){
							print(main.mapObj[fireY,fireX].name);
							float iceX = main.mapObj[fireY,fireX].transform.position.x;
							float iceY = main.mapObj[fireY,fireX].transform.position.y;
							// The ice is stopped and its slide animation ended, then placed at z
							// 750 at its current x and y.
							main.mapObj[fireY,fireX].GetComponent<box_script>().iceStop = true;
							if(main.mapObj[fireY,fireX].GetComponent<box_script>().animIce != null){
								main.mapObj[fireY,fireX].GetComponent<box_script>().animIce.End();
							}
							main.mapObj[fireY,fireX].transform.position = new Vector3(iceX, iceY, 750);
							arr = main.mapObj[fireY,fireX].GetComponentsInChildren<UIButtonMaxi>();
							arr[1].Hide(true);
							// box_script.melted runs when the "melt" animation finishes; the fire
							// plays "fireOff" at the same time.
							main.mapObj[fireY,fireX].GetComponent<UIButtonMaxi>().SetAnimCompleteDelegate(main.mapObj[fireY,fireX].GetComponent<box_script>().melted);
							main.mapObj[fireY,fireX].GetComponent<UIButtonMaxi>().playAnimCode("melt");
							main.SC.playEs_Uap();
							gameObject.GetComponent<UIButtonMaxi>().playAnimCode("fireOff");
							CancelInvoke("cekSwinePos2");
							// The cell is handed to the fire (code 4, mapObj = this object), which
							// fan scans do not treat as blocking.
							main.map[fireY,fireX] = 4;
							main.mapObj[fireY,fireX] = gameObject;
							melting = true;
							main.SC.playEs_Uap();
						}
					}
				}
			}
		}
		
		// The swine test runs even after a melt, so a swine standing in the fire is still burnt.
		if(!main.lose){
		if(main.swine.transform.position.x > gameObject.transform.position.x - 100){
			if(main.swine.transform.position.x < gameObject.transform.position.x + 100){
				if(main.swine.transform.position.y < gameObject.transform.position.y + 100){
					if(main.swine.transform.position.y > gameObject.transform.position.y - 100){
						if(!main.isTransporting){
							// Clears the anim-complete delegate so burning does not switch the
							// animation after the swine is hit.
							gameObject.GetComponent<UIButtonMaxi>().SetAnimCompleteDelegate(null);
							float px = main.swine.transform.position.x;
							float py = main.swine.transform.position.y;
							main.lose = true;
							main.blhKlik = false;
							
							main.blhGerak = false;
							main.stopcek = true;
							main.next = true;
							if(main.animSwine != null){
								main.animSwine.End();
							}
							main.swine.transform.position = new Vector3(px,py, main.swine.transform.position.z);
							main.swine.SetAnimCompleteDelegate(main.levelFailed);
							// Same failure sequence as the spikes, but with the "terpanggang"
							// animation and the achievement at index 17.
							main.swine.playAnimCode("terpanggang");
							main.SC.playEs_Uap();
							SaveValue.Instance.checkRequired(SaveValue.Instance.IDAch[17]);
							main.UIcam.transform.position = new Vector3(-3000,0,0);
							for(int j = 0; j < main.wolfInGame.Count; j ++){
								if(main.wolfInGame[j].gameObject.GetComponent<wolf_script>().animWolf != null){
									main.wolfInGame[j].gameObject.GetComponent<wolf_script>().StopAllCoroutines();
									main.wolfInGame[j].gameObject.GetComponent<wolf_script>().blhPatroli = false;
									main.wolfInGame[j].gameObject.GetComponent<wolf_script>().balikPos = false;
									float wolfX = main.wolfInGame[j].transform.position.x;
									float wolfY = main.wolfInGame[j].transform.position.y;
									main.wolfInGame[j].gameObject.GetComponent<wolf_script>().animWolf.End();
									main.wolfInGame[j].transform.position = new Vector3(wolfX,wolfY, main.wolfInGame[j].transform.position.z);
									main.wolfInGame[j].gotoAndStop(0);
								}
							}
							main.StopAllCoroutines();
							return;
						}
					}
				}
			}
		}
		
		// Polling starts only if nothing melted and the level is not lost; it is restarted
		// cleanly, as with the spikes.
		if(!melting){
			CancelInvoke("cekSwinePos2");
			InvokeRepeating("cekSwinePos2",0,0.3f);
		}
		}
	}
	
	/// <summary>
	/// Runs every 0.3 s while the fire burns: ice that slides into the fire's cell later is melted,
	/// and the swine hit test repeats.
	/// </summary>
	void cekSwinePos2(){
		if(main.map[fireY,fireX] == 3){	
			if(main.mapObj[fireY,fireX].transform.position.x > gameObject.transform.position.x - 100){
				if(main.mapObj[fireY,fireX].transform.position.x < gameObject.transform.position.x + 100){
					if(main.mapObj[fireY,fireX].transform.position.y < gameObject.transform.position.y + 100){
						if(main.mapObj[fireY,fireX].transform.position.y > gameObject.transform.position.y - 100){
							float iceX = main.mapObj[fireY,fireX].transform.position.x;
							float iceY = main.mapObj[fireY,fireX].transform.position.y;
							main.mapObj[fireY,fireX].GetComponent<box_script>().iceStop = true;
							if(main.mapObj[fireY,fireX].GetComponent<box_script>().animIce != null){
								main.mapObj[fireY,fireX].GetComponent<box_script>().animIce.End();
							}
							main.mapObj[fireY,fireX].transform.position = new Vector3(iceX, iceY, 750);
							arr = main.mapObj[fireY,fireX].GetComponentsInChildren<UIButtonMaxi>();
							arr[1].Hide(true);
							main.mapObj[fireY,fireX].GetComponent<UIButtonMaxi>().SetAnimCompleteDelegate(main.mapObj[fireY,fireX].GetComponent<box_script>().melted);
							main.mapObj[fireY,fireX].GetComponent<UIButtonMaxi>().playAnimCode("melt");
							main.SC.playEs_Uap();
							gameObject.GetComponent<UIButtonMaxi>().playAnimCode("fireOff");
							// Melting also ends this poller, so a swine entering the cell
							// afterwards is no longer checked by this fire.
							CancelInvoke("cekSwinePos2");
							main.map[fireY,fireX] = 4;
							main.mapObj[fireY,fireX] = gameObject;
							melting = true;
						}
					}
				}
			}
		}
		if(!main.lose){
			if(main.swine.transform.position.x > gameObject.transform.position.x - 100){
				if(main.swine.transform.position.x < gameObject.transform.position.x + 100){
					if(main.swine.transform.position.y < gameObject.transform.position.y + 100){
						if(main.swine.transform.position.y > gameObject.transform.position.y - 100){
							if(!main.isTransporting){
								// On a hit only this poller is cancelled before the shared failure
								// sequence runs.
								CancelInvoke("cekSwinePos2");
								float px = main.swine.transform.position.x;
								float py = main.swine.transform.position.y;
								main.lose = true;
								main.blhKlik = false;
								
								main.blhGerak = false;
								main.stopcek = true;
								main.next = true;
								if(main.animSwine != null){
									main.animSwine.End();
								}
								main.swine.transform.position = new Vector3(px,py, main.swine.transform.position.z);
								main.swine.SetAnimCompleteDelegate(main.levelFailed);
								main.swine.playAnimCode("terpanggang");
								main.SC.playEs_Uap();
								SaveValue.Instance.checkRequired(SaveValue.Instance.IDAch[17]);
								main.UIcam.transform.position = new Vector3(-3000,0,0);
								for(int j = 0; j < main.wolfInGame.Count; j ++){
									if(main.wolfInGame[j].gameObject.GetComponent<wolf_script>().animWolf != null){
										main.wolfInGame[j].gameObject.GetComponent<wolf_script>().StopAllCoroutines();
										main.wolfInGame[j].gameObject.GetComponent<wolf_script>().blhPatroli = false;
										main.wolfInGame[j].gameObject.GetComponent<wolf_script>().balikPos = false;
										float wolfX = main.wolfInGame[j].transform.position.x;
										float wolfY = main.wolfInGame[j].transform.position.y;
										main.wolfInGame[j].gameObject.GetComponent<wolf_script>().animWolf.End();
										main.wolfInGame[j].transform.position = new Vector3(wolfX,wolfY, main.wolfInGame[j].transform.position.z);
										main.wolfInGame[j].gotoAndStop(0);
									}
								}
								main.StopAllCoroutines();
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Runs once after "fireOn": the delegate is cleared first, so the "fire1" animation does not
	/// call back into this method.
	/// </summary>
	void burning(SpriteBase spr){
		gameObject.GetComponent<UIButtonMaxi>().SetAnimCompleteDelegate(null);
		gameObject.GetComponent<UIButtonMaxi>().playAnimCode("fire1");
	}
}
