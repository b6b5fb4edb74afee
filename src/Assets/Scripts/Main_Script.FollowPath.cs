/*
 * Advances the swine one tile along the path list jalur at position idx, turning the target
 * marker's world position into a grid row di and column dj on the tile grid map. It then decides
 * through blhGerak whether the step is allowed, weighing fans, feather tiles (code 14),
 * escalators, pushable boxes, hazards, wolves and freed friends. An allowed step starts a tween
 * toward the marker, updates map, mapObj, koorSwineY/X and idx, and passes nextMove as the tween's
 * completion callback. A blocked step stops the walk sound, destroys the drawn line sprites and
 * plays a push animation or an idle pose.
 */
using UnityEngine;

public partial class Main_Script : MonoBehaviour
{
	/// <summary>
	/// Only reads and writes shared Main_Script fields and returns nothing; the map and mapObj
	/// grids are indexed [row, column], with rows computed from y and columns from x.
	/// </summary>
	public void ikutJalur() {
		// Nothing runs while stopcek, blhKlik or caughtUp is set; the idle branches below set
		// blhKlik, which keeps later calls from moving the swine.
		if(!stopcek && !blhKlik && !caughtUp) {
			if (swine !=null) {
				if(jalur!=null) {
					// Unity's overloaded comparison reports a destroyed component as null, so this
					// stops the work once the script has been destroyed.
					if (this!=null) {
						//ukur koordinat jalur
						di = (int) ((Mathf.Abs(jalur[idx].transform.position.y - yLatarNow))/ConstantScript.tileSize); 
						// Rows come from the distance below yLatarNow and columns from x offset by
						// xLatarNow, both divided by tileSize and cut to an int; if tileSize were
						// 64, a vertical offset of 200 gives row 3. nextDi and nextDj start at the
						// target and are later moved one tile further in the walking direction.
						dj = (int) ((Mathf.Abs (jalur[idx].transform.position.x + xLatarNow))/ConstantScript.tileSize);
						int nextDi = di;
						int nextDj = dj;
						// Resets the current tile's object to frame 0 when the swine leaves a code
						// 8 tile; the blocked branch near the end sets frame 1 instead when the
						// swine stays on it.
						if (map[koorSwineY,koorSwineX]==8) {
							if(di != koorSwineY || dj != koorSwineX) {
								mapObj[koorSwineY,koorSwineX].GetComponent<UIButtonMaxi>().gotoAndStop(0);
							}
						}
						if(jalur[idx]!=null) {
							
							// getType keeps the target code from before this step changes map, and
							// the flags reset here are read in the later branches.
							getType = map[di,dj];
							push = false;
							foundFire = false;
							foundThorn = false;
							blhGerak = true;
							getBox = null;
							// Frames 9 to 11 are treated as the push pose; they switch to frame 5
							// when the target is not one of the codes 1, 2, 3, 7 or 9.
							if (map[di,dj]!=1 && map[di,dj]!=2 && map[di,dj]!=3 && map[di,dj]!=7 && map[di,dj]!=9) {
								if(swine.GetCurrentFrame()>=9 && swine.GetCurrentFrame()<12) {
									swine.gotoAndStop(5);
								}
							}
							//tentukan arah swine melangkah
							if (Mathf.Round(swine.transform.position.x) > Mathf.Round(jalur[idx].transform.position.x)) {
								arahSwine = "kiri";
								nextDj--;
							} 
							else if (Mathf.Round(swine.transform.position.x) < Mathf.Round(jalur[idx].transform.position.x)) {
								arahSwine = "kanan";
								nextDj++;
							}
							else if (Mathf.Round(swine.transform.position.y) < Mathf.Round(jalur[idx].transform.position.y)) {
								arahSwine = "atas";
								nextDi--;
							}
							else if (Mathf.Round(swine.transform.position.y) > Mathf.Round(jalur[idx].transform.position.y)) {
								arahSwine = "bawah";
								nextDi++;
							}
							// The sprite is only rotated when the direction changes; the blocked
							// branch resets cekArahSwine to " " so the next step always rotates
							// again.
							if (cekArahSwine != arahSwine) {
								swine.transform.eulerAngles = new Vector3(0,0,getDegree(swine.transform.position.x, swine.transform.position.y, jalur[idx].transform.position.x, jalur[idx].transform.position.y)+90);
								cekArahSwine = arahSwine;
							}
							//tentukan langkah connection
							if (jalur[idx]== door || jalur[idx]== doorLever) {
								Vector3 gotoPos = new Vector3(swine.transform.position.x, swine.transform.position.y, swine.transform.position.z);
								animSwine = AnimatePosition.Do(swine.gameObject, EZAnimation.ANIM_MODE.To, gotoPos, EZAnimation.linear, 0,0, null, nextMove);
							}
							else {
								//tentukan langkah mengikuti arah swine
								if (fanInGame.Count>0) {
									// onFan is only cleared when at least one fan exists. Only the
									// first fan that matches both column and direction is used,
									// because each matching branch breaks out of the fan loop.
									onFan = false; //true jika swine ada di atas fan, menempel pada dinding atas, bawah, kanan, kiri
									for (int fan=0; fan<fanInGame.Count; fan++) {
										bool stucked = false;
										if (fanInGame[fan].gameObject.GetComponent<fan_script>().koorFanX== koorSwineX) {
											if(fanInGame[fan].gameObject.GetComponent<fan_script>().arahFan == "atas") {
												if(arahSwine=="bawah" && map[di,dj] !=8) {
													// Scans rows from the bottom edge up to two rows
													// below the swine for a blocking code. Finding one
													// means the wall stops the fan and the step stays
													// allowed; if koorSwineY >= l-2 the loop does not
													// run and stucked stays false.
													for (int i=l-1; (i>koorSwineY+1 && koorSwineY<(l-2)); i--) {
														if (map[i,koorSwineX]==1 || map[i,koorSwineX]==2 || map[i,koorSwineX]==3 || map[i,koorSwineX]==7 || map[i,koorSwineX]==8 || map[i,koorSwineX]==9 || map[i,koorSwineX]==18 || map[i,koorSwineX]==-18 || map[i,koorSwineX]==19) {
															stucked = true;
															blhGerak = true;
															break;
														}
													}
													if (!stucked) {
														// With no blocker in the column, the step is allowed
														// only when the tile just below holds code 7;
														// otherwise the fan holds the swine and onFan is
														// set.
														if (map[koorSwineY+1,koorSwineX]==7) {
															blhGerak = true;
														}
														else {
															blhGerak = false;
															onFan = true;
														}
													} 
													break;
												}
											}
											else if(fanInGame[fan].gameObject.GetComponent<fan_script>().arahFan == "bawah" && arahSwine=="atas" && map[di,dj] !=8) {
												// Mirror of the check above for a fan blowing
												// "bawah" against upward movement, scanning from row
												// 0 down to two rows above the swine.
												for (int i=0; (i<koorSwineY-1 && koorSwineY>1); i++) {
													if (map[i,koorSwineX]==1 || map[i,koorSwineX]==2 || map[i,koorSwineX]==3 || map[i,koorSwineX]==7 || map[i,koorSwineX]==8 || map[i,koorSwineX]==9 || map[i,koorSwineX]==18 || map[i,koorSwineX]==-18 || map[i,koorSwineX]==19) {
														stucked = true;
														blhGerak = true;
														break;
													}
												}
												if (!stucked) {
													if (map[koorSwineY-1,koorSwineX]==7) {
														blhGerak = true;
													}
													else {
														blhGerak = false;
														onFan = true;
													}
												} 
												break;
											}
										}
										if (fanInGame[fan].gameObject.GetComponent<fan_script>().koorFanY== koorSwineY) {
											if(fanInGame[fan].gameObject.GetComponent<fan_script>().arahFan == "kiri") {
												if(arahSwine=="kanan" && map[di,dj] !=8) {
													// Same check along the swine's row for a "kiri" fan
													// against rightward movement, scanning from the
													// right edge p-1 inward.
													for (int j=p-1; (j>koorSwineX+1 && koorSwineX<(p-2)); j--) {
														if (map[koorSwineY,j]==1 || map[koorSwineY,j]==2 || map[koorSwineY,j]==3 || map[koorSwineY,j]==7 || map[koorSwineY,j]==8 || map[koorSwineY,j]==9 || map[koorSwineY,j]==18 || map[koorSwineY,j]==-18 || map[koorSwineY,j]==19) {
															stucked = true;
															blhGerak = true;
															break;
														}
													}
													if (!stucked) {
														if (map[koorSwineY,koorSwineX+1]==7) {
															blhGerak = true;
														}
														else {
															blhGerak = false;
															onFan = true;
														}
													} 
													break;
												}
											}
											else if(fanInGame[fan].gameObject.GetComponent<fan_script>().arahFan == "kanan" && arahSwine=="kiri" && map[di,dj] !=8) {
												// Same check for a "kanan" fan against leftward
												// movement, scanning from column 0.
												for (int k=0; (k<koorSwineX-1 && koorSwineX>1); k++) {
													if (map[koorSwineY,k]==1 || map[koorSwineY,k]==2 || map[koorSwineY,k]==3 || map[koorSwineY,k]==7 || map[koorSwineY,k]==8 || map[koorSwineY,k]==9 || map[koorSwineY,k]==18 || map[koorSwineY,k]==-18 || map[koorSwineY,k]==19){
														stucked = true;
														blhGerak = true;
														break;
													}
												}
												if (!stucked) {
													if (map[koorSwineY,koorSwineX-1]==7) {
														blhGerak = true;
													}
													else {
														blhGerak = false;
														onFan = true;
													}
												} 
												break;
											}
										}
									}
								}
								//cek extraItem arah feather		
								if(	map[koorSwineY, koorSwineX]==14 && mapObj[koorSwineY, koorSwineX].GetComponent <extraItems_script>().arahExtraItem != arahSwine) {
									if(mapObj[koorSwineY, koorSwineX].GetComponent <extraItems_script>().arahExtraItem == "atas") {
										if(arahSwine != "bawah") {
											swine.gotoAndStop(0);
											blhGerak = false;
										}
									}
									else if(mapObj[koorSwineY, koorSwineX].GetComponent <extraItems_script>().arahExtraItem == "bawah") {
										if(arahSwine != "atas") {
											swine.gotoAndStop(0);
											blhGerak = false;
										}
									}
									else if(mapObj[koorSwineY, koorSwineX].GetComponent <extraItems_script>().arahExtraItem == "kiri") {
										if(arahSwine != "kanan") {
											swine.gotoAndStop(0);
											blhGerak = false;
										}
									}
									else if(mapObj[koorSwineY, koorSwineX].GetComponent <extraItems_script>().arahExtraItem == "kanan") {
										if(arahSwine != "kiri") {
											swine.gotoAndStop(0);
											blhGerak = false;
										}
									}
								}
								if(blhGerak) {
									if(mapObj[di,dj]!=null) {
										saveObj = mapObj[di,dj];
										int getItem = map[di,dj];
										// Codes 1, 2, 3, 7, 8 and 9 are objects the swine must
										// push; the tile beyond (nextDi, nextDj) is checked first.
										if(getItem==1 || getItem==2 ||getItem==3 ||getItem==7 ||getItem==8 ||getItem==9) {
											for (int i=0; i<escalatorInGame.Count; i++) {
												if( (int)(Mathf.Abs(escalatorInGame[i].transform.position.y-yLatarNow)/ConstantScript.tileSize) == nextDi) {
													if( (int)(Mathf.Abs(escalatorInGame[i].transform.position.x+xLatarNow)/ConstantScript.tileSize) == nextDj) {
														// An escalator on the tile beyond, facing another
														// way, blocks the push and re-parents the target
														// object under the scene object "allObstacle". The
														// loop stops at the first escalator on that tile
														// whatever its direction.
														if (escalatorInGame[i].gameObject.GetComponent<extraItems_script>().arahExtraItem != arahSwine) {
															mapObj[di,dj].transform.parent = GameObject.Find("allObstacle").transform;
															blhGerak = false;
														}
														break;
													}
												}
											} 
											if (blhGerak) {
												// A pushable tile whose object has no box_script is
												// treated as blocking; otherwise checkBox decides
												// using the direction and the target cell.
												box_script BS = mapObj[di,dj].GetComponent<box_script>();
												if(BS != null) {
													blhGerak = BS.checkBox(arahSwine,di,dj);
												}
												else {
													blhGerak = false;
												}
												// Achievement slot 25 is checked only when a code 9
												// object is actually pushed.
												if (getItem == 9 && blhGerak) {
													SaveValue.Instance.checkRequired(SaveValue.Instance.IDAch[25]);
												}
											}
											
										}
										else if (getItem == 4 || getItem==5 || getItem ==6 || getItem ==10) {
											// Hazard codes 4, 5, 6 and 10 never block; the
											// object's dangerous handler is called with the code
											// and the swine walks on.
											killerObj_script KS = mapObj[di,dj].GetComponent<killerObj_script>();
											KS.dangerous(getItem);
											blhGerak = true;
											swine.playAnimCode("jalan");
										}
										else if(getItem==11 || getItem==12 || getItem==13 || getItem==14)
										{
											
											// For codes 11 and 12, a target equal to the swine's
											// own tile counts as movable.
											if((getItem == 11 || getItem == 12) && koorSwineY == di && koorSwineX == dj) {
												blhGerak = true;
											}
											else {
												//wolf connection
												bool found = false;
												// A code 13 tile blocks only if a wolf's grid
												// position lands exactly on the target; null wolf
												// entries are skipped.
												if (getItem==13) {
													for (int o=0; o<wolfInGame.Count; o++) {
														if (wolfInGame[o] !=null) {
															if( (int)(Mathf.Abs(wolfInGame[o].gameObject.transform.position.y-yLatarNow)/ConstantScript.tileSize) == di) {
																if( (int)(Mathf.Abs(wolfInGame[o].gameObject.transform.position.x+xLatarNow)/ConstantScript.tileSize) == dj) {
																	//objek wolf ada dijalur, berikan efek wolf !
																	found = true;
																	break;
																}
															}
														}
													}
												}
												if ((koorSwineY != di || koorSwineX!=dj) && !found) {
													swine.playAnimCode("jalan");
													blhGerak = true;
													//khusus feather
													if (getItem ==14 && mapObj[di,dj].gameObject.GetComponent<extraItems_script>().arahExtraItem != arahSwine) {
														if(mapObj[di,dj].gameObject.GetComponent <extraItems_script>().arahExtraItem == "atas") {
															if(arahSwine != "bawah") {
																swine.gotoAndStop(0);
																blhGerak = false;
															}
														}
														else if(mapObj[di,dj].gameObject.GetComponent <extraItems_script>().arahExtraItem == "bawah") {
															if(arahSwine != "atas") {
																swine.gotoAndStop(0);
																blhGerak = false;
															}
														}
														else if(mapObj[di,dj].gameObject.GetComponent <extraItems_script>().arahExtraItem == "kiri") {
															if(arahSwine != "kanan") {
																swine.gotoAndStop(0);
																blhGerak = false;
															}
														}
														else if(mapObj[di,dj].gameObject.GetComponent <extraItems_script>().arahExtraItem == "kanan") {
															if(arahSwine != "kiri") {
																swine.gotoAndStop(0);
																blhGerak = false;
															}
														}
													}
												}
												else {
													blhGerak = false;
												}
											}
										}
										else if(getItem == 16) {
											releasedSwine++;
											// The achievement check fires when the counter reaches
											// exactly 3, so it runs once per count.
											if(releasedSwine==3) {
												SaveValue.Instance.checkRequired(SaveValue.Instance.IDAch[2]);
											}
											SC.playSaveFriend();
											blhGerak = true;
											if (swine.GetCurrentFrame()==5 || swine.GetCurrentFrame()==0) {
												swine.playAnimCode("jalan");
											}
											// Clearing the code makes the later step write code 20
											// here, so the swine takes the freed friend's tile.
											map[di,dj] = 0;
											for (int i=0; i<star.Count; i++) {
												// Finds the star whose rounded position matches the
												// friend's object and runs the effect for that star
												// only, because of the break below.
												if(Mathf.Round(star[i].transform.position.x) == Mathf.Round((mapObj[di,dj].transform.position.x)) 
												   && Mathf.Round(star[i].transform.position.y) == Mathf.Round((mapObj[di,dj].transform.position.y))) {
													star[i].transform.parent = null;
													star[i].transform.position = new Vector3(star[i].transform.position.x, star[i].transform.position.y, 800);
													star[i].playAnimCode(0);
													UIButtonMaxi[] childObj = mapObj[di,dj].GetComponentsInChildren<UIButtonMaxi>();
													// Looks in the first idxItem entries of item for the
													// friend's first child button; the last matching
													// index is kept.
													for (int j=0; j<idxItem; j++) {
														if(item[j]==childObj[0]) {
															getIdxItem = j;
														}
													}
													mapObj[di,dj].GetComponent<UIButtonMaxi>().playAnimCode("free");
													mapObj[di,dj] = null;
													Vector3 gotoPos = new Vector3(star[i].transform.position.x, star[i].transform.position.y+ConstantScript.tileSize, 800);
													AnimatePosition.Do(star[i].gameObject, EZAnimation.ANIM_MODE.To, gotoPos, EZAnimation.linear, 0.8f, 0, null, null);
													// Two slots let a second star fade while the first
													// is still animating, each with its own end
													// callback. Otherwise the star goes into slot 1.
													if (star[getIdxStar1].IsAnimating() && getIdxStar1!=i) {
														getIdxStar2 = i;
														FadeSprite.Do(star[i], EZAnimation.ANIM_MODE.To, new Color(1,1,1,0), EZAnimation.linear, 1, 0, null, endFadeStar2);
													}
													else {
														getIdxStar1 = i;
														FadeSprite.Do(star[i], EZAnimation.ANIM_MODE.To, new Color(1,1,1,0), EZAnimation.linear, 1, 0, null, endFadeStar1);
													}
													FadeSprite.Do(childObj[0], EZAnimation.ANIM_MODE.To, new Color(1,1,1,0), EZAnimation.linear, 0.6f, 0, null, endFade2);
													FadeSprite.Do(childObj[1], EZAnimation.ANIM_MODE.To, new Color(1,1,1,0), EZAnimation.linear, 0.6f, 0, null, null);
													break;
												}
											}
										}
										else if (getItem == 17 || getItem == 18 || getItem == 19) {
											blhGerak = false;
										}
									}
									else {
										// An empty tile is open unless its code is -18. The walk
										// animation restarts only when the current frame is below
										// 17.
										if(getType == -18) {
											blhGerak = false;
										}
										else {
											if(swine.GetCurrentFrame()<17) {
												swine.playAnimCode("jalan");
											}
											blhGerak = true;
										}
									}
								}
								if (blhGerak) {
									//dorongan kalo gerak dorong !
									if (push)
									{
										getBox = mapObj[di,dj];
									}
									//berikan langkah tiap obnject ... SWINE
									if (myLine.Count==0 && flagLine && !keyPress) {
										Vector3 gotoPos = new Vector3(jalur[idx].transform.position.x, jalur[idx].transform.position.y, swine.transform.position.z);
										animSwine = AnimatePosition.Do(swine.gameObject, EZAnimation.ANIM_MODE.To, gotoPos, EZAnimation.linear, 0,0, null, nextMove);
									}
									else if (map[koorSwineY, koorSwineX]==14) {
										// Leaving a feather tile in its own direction takes 0.55
										// s; any other allowed direction takes 0.85 s and checks
										// achievement slot 23. A normal step takes 0.7 s.
										if(mapObj[koorSwineY, koorSwineX].GetComponent <extraItems_script>().arahExtraItem == arahSwine) {
											Vector3 gotoPos = new Vector3(jalur[idx].transform.position.x, jalur[idx].transform.position.y, swine.transform.position.z);
											animSwine = AnimatePosition.Do(swine.gameObject, EZAnimation.ANIM_MODE.To, gotoPos, EZAnimation.linear, 0.55f,0, null, nextMove);
											
										}
										else {
											Vector3 gotoPos = new Vector3(jalur[idx].transform.position.x, jalur[idx].transform.position.y, swine.transform.position.z);
											animSwine = AnimatePosition.Do(swine.gameObject, EZAnimation.ANIM_MODE.To, gotoPos, EZAnimation.linear, 0.85f,0, null, nextMove);
											SaveValue.Instance.checkRequired(SaveValue.Instance.IDAch[23]);
										}
									}
									else {
										if (push) {
											SC.playDorong();
										}
										else if(this != null) {
											// The walk sound restarts only when it is not already
											// playing, so steps in a row do not cut it off.
											if (!SC.jalan.isPlaying) {
												SC.playJalan();
											}
										}
										Vector3 gotoPos = new Vector3(jalur[idx].transform.position.x, jalur[idx].transform.position.y, swine.transform.position.z);
										animSwine = AnimatePosition.Do(swine.gameObject, EZAnimation.ANIM_MODE.To, gotoPos, EZAnimation.linear, 0.7f,0, null, nextMove);
									}
									
									//tentukan garis
									if (myLine.Count > 0) {
										FadeSprite.Do(myLine[0], EZAnimation.ANIM_MODE.To, new Color(1,1,1,0), EZAnimation.linear, 1, 0, null, null);
										flagLine = false;
									}
									else {
										flagLine = true;
									}
									//kosongkan tile koordinat awal {falsheSection, discovered} {inOutTile, fire, wolf, secondTimeFire, escalator, holeTile }
									if (map[koorSwineY,koorSwineX] !=4 && map[koorSwineY,koorSwineX] !=6 && map[koorSwineY,koorSwineX] !=8 
									    && map[koorSwineY,koorSwineX] !=11 && map[koorSwineY,koorSwineX] !=12 && map[koorSwineY,koorSwineX] !=13 && map[koorSwineY,koorSwineX] !=14) {
										map[koorSwineY,koorSwineX] = 0;
										mapObj[koorSwineY,koorSwineX] = null;
									}
									//lokasikan map swine baru
									if(!foundFire && !foundThorn) {
										// Code 20 marks the swine's cell; targets with codes 8,
										// 12, 13 or 14 keep their own code.
										if (map[di,dj] !=8 && map[di,dj]!=12 && map[di,dj]!=13 && map[di,dj]!=14) {
											map[di,dj] = 20;
										}
										//cek holeObj
										if(push) {
											// After a push, a hole whose grid position equals the
											// target sets dead and records getType 10.
											for(int o=0; o<holeInGame.Count;o++) {
												if(checkMatrix(holeInGame[o].transform.position.y, "y") == di) {
													if(checkMatrix(holeInGame[o].transform.position.x, "x") == dj) {
														dead = true;
														getType = 10;
													}
												}
											}
										}
									}
									else if (foundFire) {
										// If a fire or thorn flag is set, the target is written as
										// code 4 or 6 instead of 20.
										map[di,dj] = 4;
									}
									else if (foundThorn) {
										map[di,dj] = 6;
									}
									// An escalator on the target tile overrides whatever was just
									// written, marking it code 14.
									for (int i=0; i<escalatorInGame.Count; i++) {
										if(escalatorInGame[i]!=null) {
											if( (int)(Mathf.Abs(escalatorInGame[i].transform.position.y-yLatarNow)/ConstantScript.tileSize) == di) {
												if( (int)(Mathf.Abs(escalatorInGame[i].transform.position.x+xLatarNow)/ConstantScript.tileSize) == dj) {
													map[di,dj] = 14;
													break;
												}
											}
										}
									}
									koorSwineY = di ;
									koorSwineX = dj ;
									// Advancing idx makes the next call aim at the following path
									// marker.
									idx++;
									if (wolfInGame.Count>0) {
										for (int i=0; i<wolfInGame.Count; i++) {
											// Only discovered wolves record their next move, once
											// per step the swine takes.
											if(wolfInGame[i].gameObject.GetComponent<wolf_script>().discovered) {
												wolfInGame[i].gameObject.GetComponent<wolf_script>().saveNextMove();
											}
										}
									}
								}
								else { 
									if (map[koorSwineY,koorSwineX] == 8) {
										// A code 8 tile under a blocked swine shows frame 1, the
										// counterpart of the frame 0 reset at the top.
										mapObj[koorSwineY,koorSwineX].GetComponent<UIButtonMaxi>().gotoAndStop(1);
									}
									SC.stopJalan();
									for (int i=0; i<myLine.Count; i++) {
										if (myLine[i]!=null){
											// Blocking ends the path, so every drawn line sprite
											// is destroyed.
											Destroy(myLine[i].gameObject);
										}
									}
									//stop agar swine tidak kemana-mana
									if (map[koorSwineY,koorSwineX]!=14) {
										if (getType != 17 && getType !=18 && getType != 19) {
											// A normal block plays the push animation, unless a
											// frame from 9 to 11 is already showing, and starts
											// delayPush. A wolf (code 13) off a fan makes the
											// swine idle and sets blhKlik, then starts quietSwine
											// after 5 s, repeating every 7 s.
											if(!onFan && getType != 13) {
												if (swine.GetCurrentFrame()<9 || swine.GetCurrentFrame()>11) {
													swine.playAnimCode("dorong");
												}
												if (this != null) {
													StartCoroutine(delayPush());
												}
											}
											else if (onFan) {
												// Held by a fan, the swine plays push when pushing
												// codes 1, 2, 3 or 9 or when frames 4 to 7 are
												// showing; otherwise it plays the walk animation.
												if (swine.GetCurrentFrame()<4 || swine.GetCurrentFrame()>7) {
													if (getType != 1 && getType != 2 && getType != 3 && getType != 9) {
														swine.playAnimCode("jalan");
													}
													else {
														swine.playAnimCode("dorong");
													}
												}
												else {
													swine.playAnimCode("dorong");
												}
												if (this != null) {
													StartCoroutine(delayPush());
												}
											}
											else {
												swine.gotoAndStop(0);
												blhKlik = true ;
												InvokeRepeating("quietSwine", 5, 7);
											}
										}
										else if (getType == 17) {
											swine.gotoAndStop(0);
											blhKlik = true ;
											InvokeRepeating("quietSwine", 5, 7);
										}
										else {
											// Codes 18 and 19 play push off a fan and idle on one.
											if (this != null) {
												if(!onFan) {
													swine.playAnimCode("dorong");
													if (this != null) {
														StartCoroutine(delayPush());
													}
												}
												else {
													swine.gotoAndStop(0);
													blhKlik = true ;
													InvokeRepeating("quietSwine", 5, 7);
												}
											}
										}
									}
									else {
										swine.gotoAndStop(0);
										// Blocked on a feather, idx jumps to the end of jalur, and
										// a zero-length tween hands control to nextMove with the
										// swine standing still.
										idx = jalur.Count;
										Vector3 gotoPos = new Vector3(swine.transform.position.x, swine.transform.position.y, swine.transform.position.z);
										animSwine = AnimatePosition.Do(swine.gameObject, EZAnimation.ANIM_MODE.To, gotoPos, EZAnimation.linear, 0,0, null, nextMove);
									}
									cekArahSwine=" ";
								}
							}
						}
					}
				}
			}
		}
	}
}
