/*
 * Moves the swine, and boxes it pushes, through the grid using chained EZAnimation completion
 * callbacks for portal trips, jumps and escalator rides. In a portal trip, gotoNextPortal2 runs as
 * the callback of gotoNextPortal1's slide, and endPortalTransmission as the callback of
 * gotoNextPortal2's scale animation. An escalator ride loops through movingObj and
 * cekNextMovingObj one tile at a time until no escalator is under the swine, the way is blocked,
 * or an arrow key is held. Every callback does nothing while stopcek is set, which halts any
 * chain. The shared map and mapObj grids, koorSwineX/koorSwineY, jalur and idx are updated here
 * and then handed to ikutJalur to resume normal path following.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public partial class Main_Script : MonoBehaviour {

	/// <summary>
	/// Coroutine that, half a second after it starts, resets the push state (getType 0, empty
	/// cekArahSwine, swine on frame 0) and re-enables clicks. quietSwine is rescheduled to first
	/// run after 5 s and then every 7 s, the same schedule used wherever movement ends in this
	/// file.
	/// </summary>
	IEnumerator delayPush() {
		yield return new WaitForSeconds(0.5f);
		getType = 0;
		cekArahSwine = string.Empty;
		swine.gotoAndStop(0);
		blhKlik = true;
		InvokeRepeating("quietSwine", 5f, 7f);
	}

	/// <summary>
	/// Animation callback that eases the swine back to unit scale over 0.2 s after a 0.2 s delay.
	/// It chains no further callback.
	/// </summary>
	void setNormalScale(EZAnimation anim) {
		if(!stopcek) scaleSwine = AnimateScale.Do(swine.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(1f, 1f, 1f), EZAnimation.linear, 0.2f, 0.2f, null, null);
	}

	/// <summary>
	/// Completion callback after a jump. It converts the swine's landing world position to grid
	/// coordinates and restarts path following from that tile.
	/// </summary>
	void jumpOver(EZAnimation anim) {
		if(!stopcek) {
			// The row is the vertical distance from yLatarNow in whole tiles: the cast truncates
			// the absolute value and the division by tileSize is integer. For example, an offset
			// of 200 with a tile size of 64 gives row 3. The column uses x + xLatarNow the same
			// way.
			koorSwineY = (int)Mathf.Abs(swine.transform.position.y - yLatarNow) / ConstantScript.tileSize;
			koorSwineX = (int)Mathf.Abs(swine.transform.position.x + xLatarNow) / ConstantScript.tileSize;
			swine.playAnimCode("down");
			// jalur is not cleared here, and resetting idx to 0 makes ikutJalur start from the
			// route's first entry.
			jalur.Add(emptyObj[koorSwineY, koorSwineX]);
			idx = 0;
			ikutJalur();
		}
	}

	/// <summary>
	/// First leg of a portal trip, run as an animation callback. It slides the swine to the tile of
	/// the portal at saveIdxPortal, whose grid coordinates come from that portal's
	/// extraItems_script.
	/// </summary>
	void gotoNextPortal1(EZAnimation anim) {
		if(!stopcek) {
			float cekDiu;
			float posXEmpatGak = swine.transform.position.x;
			float posYEmpatGak = swine.transform.position.y;
			// The destination world position is read from the emptyObj cell at the portal's
			// coordinates, not from the portal object's own transform.
			float posXLagi = emptyObj[portalInGame[saveIdxPortal].gameObject.GetComponent<extraItems_script>().koorPortalY, portalInGame[saveIdxPortal].gameObject.GetComponent<extraItems_script>().koorPortalX].transform.position.x;
			float posYLagi = emptyObj[portalInGame[saveIdxPortal].gameObject.GetComponent<extraItems_script>().koorPortalY, portalInGame[saveIdxPortal].gameObject.GetComponent<extraItems_script>().koorPortalX].transform.position.y;
			// The swine's grid coordinates switch to the destination before the slide starts, so
			// anything reading koorSwineX/koorSwineY during the trip already sees the exit tile.
			koorSwineX = portalInGame[saveIdxPortal].gameObject.GetComponent<extraItems_script>().koorPortalX;
			koorSwineY = portalInGame[saveIdxPortal].gameObject.GetComponent<extraItems_script>().koorPortalY;
			// Duration is straight-line distance divided by 640, a constant speed of 640 world
			// units per second. A 320-unit gap takes 0.5 s; a zero gap gives a zero-length
			// animation.
			cekDiu = Mathf.Sqrt(Mathf.Pow(posXEmpatGak - posXLagi, 2) + Mathf.Pow(posYEmpatGak - posYLagi, 2)) / 640;
			animSwine = AnimatePosition.Do(swine.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(posXLagi, posYLagi, swine.transform.position.z), EZAnimation.linear, cekDiu, 0f, null, gotoNextPortal2);
			// isTransporting stays true until gotoNextPortal2 runs at the end of this slide.
			isTransporting = true;
			// Only wolves already discovered get saveNextMove here, at the start of the trip;
			// cekNextMovingObj does the same after every escalator step.
			if(wolfInGame.Count > 0) {
				for(int a = 0; a<wolfInGame.Count; a++) {
					if(wolfInGame[a].gameObject.GetComponent<wolf_script>().discovered) wolfInGame[a].gameObject.GetComponent<wolf_script>().saveNextMove();
				}
			}
		}
	}

	/// <summary>
	/// Second leg, on arrival. It spins the swine half a turn about z over 0.7 s and scales it back
	/// to 1 over 0.7 s. The scale animation starts 0.1 s after the rotation and is the one that
	/// chains to endPortalTransmission.
	/// </summary>
	void gotoNextPortal2(EZAnimation anim) {
		if(!stopcek) {
			isTransporting = false;
			// Even and odd indexes get the same rotation and scale. Under C# remainder rules, a
			// negative saveIdxPortal matches neither branch, so no animation or
			// endPortalTransmission follows, though the teleport sound below still plays.
			if(saveIdxPortal%2 == 0) {
				// The target angle is relative to the current z rotation, so each arrival turns
				// the swine 180 degrees from wherever it is.
				rotateSwine = AnimateRotation.Do(swine.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(0f, 0f, swine.transform.eulerAngles.z - 180f), EZAnimation.linear, 0.7f, 0.1f, null, null);
				scaleSwine = AnimateScale.Do(swine.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(1f, 1f, 1f), EZAnimation.linear, 0.7f, 0.2f, null, endPortalTransmission);
			} else if(saveIdxPortal%2 == 1) {
				rotateSwine = AnimateRotation.Do(swine.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(0f, 0f, swine.transform.eulerAngles.z - 180f), EZAnimation.linear, 0.7f, 0.1f, null, null);
				scaleSwine = AnimateScale.Do(swine.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(1f, 1f, 1f), EZAnimation.linear, 0.7f, 0.2f, null, endPortalTransmission);
			}
			SC.playTeleport2();
		}
	}

	/// <summary>
	/// Final leg. It records progress toward the achievement at IDAch[19], resets both direction
	/// fields to "default", and resumes path following from the exit tile set in gotoNextPortal1.
	/// </summary>
	void endPortalTransmission(EZAnimation anim) {
		if(!stopcek) {
			SaveValue.Instance.checkRequired(SaveValue.Instance.IDAch[19]);
			cekArahSwine = arahSwine = "default";
			jalur.Add(emptyObj[koorSwineY, koorSwineX]);
			idx = 0;
			ikutJalur();
		}
	}

	/// <summary>
	/// Entry point for escalator movement of the swine or a box. For the swine it locks input until
	/// the ride ends: isMoving is set, clicks are refused and the idle quietSwine repeat is
	/// cancelled. Any other object must carry a box_script and is passed to movingBox only when
	/// animMoveItem is null, so a box already animating ignores the request.
	/// </summary>
	void callMoveObj(UIButtonMaxi obj, int y, int x, string arahEscalator) {
		if(!stopcek) {
			if(obj == swine) {
				isMoving = true;
				blhKlik = false;
				CancelInvoke("quietSwine");
				movingObj(obj, y, x, arahEscalator);
			} else if(obj.gameObject.GetComponent<box_script>().animMoveItem == null){
				obj.gameObject.GetComponent<box_script>().movingBox(obj, y, x, arahEscalator);
			}
		}
	}

	/// <summary>
	/// One escalator step from cell (y, x): "atas" targets row y-1, "bawah" row y+1, "kiri" column
	/// x-1 and "kanan" column x+1. The arguments are copied into getMoveObj, yMoveObj, xMoveObj and
	/// this.arahEscalator so cekNextMovingObj can call back with the new cell. A step happens only
	/// if an escalator stands on (y, x) and the target code is not 1, 2, 3, 7, 8 or 9. A blocked
	/// target still allows a step when it holds an escalator and the cell beyond is clear.
	/// </summary>
	void movingObj(UIButtonMaxi obj, int y, int x, string arahEscalator) {
		if(!stopcek) {
			getMoveObj = obj;
			xMoveObj = x;
			yMoveObj = y;
			this.arahEscalator = arahEscalator;
			int xTurun, yTurun;
			// Stays true when no escalator is on (y, x), or when the direction or bounds check
			// fails; the end of the method then restarts path following.
			bool tidakKetemuEscalator = true;
			// y > 0 guards the read of row y - 1; the branches below use l - 1 and p - 1 the same
			// way for the other directions.
			if(arahEscalator == "atas" && y > 0) {
				for(int a = 0; a<escalatorInGame.Count; a++) {
					// Each escalator's cell is derived from its world position with the same tile
					// conversion used for the swine, so escalators are matched by position, not by
					// stored coordinates.
					xTurun = (int)((Mathf.Abs(escalatorInGame[a].transform.position.x + xLatarNow)) / ConstantScript.tileSize);
					yTurun = (int)(Mathf.Abs(escalatorInGame[a].transform.position.y - yLatarNow) / ConstantScript.tileSize);
					if(yTurun == y && xTurun == x) {
						// Codes 1, 2, 3, 7, 8 and 9 stop the step; any other code lets the swine
						// through.
						if(map[y - 1, x] != 1 && map[y - 1, x] != 2 && map[y - 1, x] != 3 && map[y - 1, x] != 7 && map[y - 1, x] != 8 && map[y - 1, x] != 9) {
							yMoveObj--;
							// Slides the swine one tile up from obj's position over 0.6 s;
							// cekNextMovingObj runs when it finishes and continues the ride.
							animSwine = AnimatePosition.Do(swine.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(obj.transform.position.x, obj.transform.position.y + ConstantScript.tileSize, obj.transform.position.z), EZAnimation.linear, 0.6f, 0f, null, cekNextMovingObj);
							koorSwineY = yMoveObj;
							// Only an empty cell (code 0) is claimed, with code 20 and the swine
							// object; other passable codes are left in place.
							if(map[y - 1, x] == 0) {
								map[y - 1, x] = 20;
								mapObj[y - 1, x] = swine.gameObject;
							}
						} else {
							// Blocked: the only way on is a second escalator on the target cell
							// whose far side, row y - 2, is clear.
							bool gakBisaJalan = false;
							for(int s = 0; s<escalatorInGame.Count; s++) {
								xTurun = (int)((Mathf.Abs(escalatorInGame[s].transform.position.x + xLatarNow)) / ConstantScript.tileSize);
								yTurun = (int)(Mathf.Abs(escalatorInGame[s].transform.position.y - yLatarNow) / ConstantScript.tileSize);
								// (y - 1) > 0 keeps row y - 2 inside the grid.
								if(yTurun == (y - 1) && xTurun == x && (y - 1) > 0) {
									if(map[y - 2, x] != 1 && map[y - 2, x] != 2 && map[y - 2, x] != 3 && map[y - 2, x] != 7 && map[y - 2, x] != 8 && map[y - 2, x] != 9) {
										yMoveObj--;
										animSwine = AnimatePosition.Do(swine.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(obj.transform.position.x, obj.transform.position.y + ConstantScript.tileSize, obj.transform.position.z), EZAnimation.linear, 0.6f, 0f, null, cekNextMovingObj);
										koorSwineY = yMoveObj;
										// The object on the target escalator cell is pushed ahead:
										// its box_script type and reference are written into row y
										// - 2, so mapObj[y - 1, x] must hold an object with a
										// box_script.
										map[y - 2, x] = mapObj[y - 1, x].GetComponent<box_script>().myType;
										mapObj[y - 2, x] = mapObj[y - 1, x];
									} else {
										// The ride ends here. Any held getBox goes back under the
										// "allObstacle" object, and a box of type 1 or 2 gets its
										// next coordinates recomputed from its position before
										// endBox. The swine is then released: isMoving is cleared,
										// clicks are re-enabled and quietSwine is rescheduled.
										if(getBox != null) {
											getBox.transform.parent = GameObject.Find("allObstacle").transform;
											if(getBox.GetComponent<box_script>().myType == 1 || getBox.GetComponent<box_script>().myType == 2) {
												getBox.GetComponent<box_script>().nextKoorY = (int)(Mathf.Abs(getBox.transform.position.y - yLatarNow) / ConstantScript.tileSize);
												getBox.GetComponent<box_script>().nextKoorX = (int)(Mathf.Abs(getBox.transform.position.x + xLatarNow) / ConstantScript.tileSize);
												getBox.GetComponent<box_script>().endBox();
											}
										}
										isMoving = false;
										blhKlik = true;
										InvokeRepeating("quietSwine", 5f, 7f);
									}
									// Set whether or not the push succeeded, so the fallback below
									// runs only when no escalator sits on the target cell.
									gakBisaJalan = true;
									break;
								}
							}
							// No escalator on the blocked target, so the ride ends with the same
							// release sequence.
							if(!gakBisaJalan) {
								if(getBox != null) {
									getBox.transform.parent = GameObject.Find("allObstacle").transform;
									if(getBox.GetComponent<box_script>().myType == 1 || getBox.GetComponent<box_script>().myType == 2) {
										getBox.GetComponent<box_script>().nextKoorY = (int)(Mathf.Abs(getBox.transform.position.y - yLatarNow) / ConstantScript.tileSize);
										getBox.GetComponent<box_script>().nextKoorX = (int)(Mathf.Abs(getBox.transform.position.x + xLatarNow) / ConstantScript.tileSize);
										getBox.GetComponent<box_script>().endBox();
									}
								}
								isMoving = false;
								blhKlik = true;
								InvokeRepeating("quietSwine", 5f, 7f);
							}
						}
						// An escalator was found on (y, x), so the restart at the end is skipped;
						// the ride either continues through cekNextMovingObj or was just ended
						// above.
						tidakKetemuEscalator = false;
						break;
					}
				}
				// No escalator under the current cell: release the box and the swine.
				if(tidakKetemuEscalator) {
					if(getBox != null) {
						getBox.transform.parent = GameObject.Find("allObstacle").transform;
						if(getBox.GetComponent<box_script>().myType == 1 || getBox.GetComponent<box_script>().myType == 2) {
							getBox.GetComponent<box_script>().nextKoorY = (int)(Mathf.Abs(getBox.transform.position.y - yLatarNow) / ConstantScript.tileSize);
							getBox.GetComponent<box_script>().nextKoorX = (int)(Mathf.Abs(getBox.transform.position.x + xLatarNow) / ConstantScript.tileSize);
							getBox.GetComponent<box_script>().endBox();
						}
					}
					isMoving = false;
					blhKlik = true;
					InvokeRepeating("quietSwine", 5f, 7f);
				}
			} else if(arahEscalator == "bawah" && y < l - 1) {
				for(int a = 0; a<escalatorInGame.Count; a++) {
					xTurun = (int)((Mathf.Abs(escalatorInGame[a].transform.position.x + xLatarNow)) / ConstantScript.tileSize);
					yTurun = (int)(Mathf.Abs(escalatorInGame[a].transform.position.y - yLatarNow) / ConstantScript.tileSize);
					if(yTurun == y && xTurun == x) {
						if(map[y + 1, x] != 1 && map[y + 1, x] != 2 && map[y + 1, x] != 3 && map[y + 1, x] != 7 && map[y + 1, x] != 8 && map[y + 1, x] != 9) {
							yMoveObj++;
							animSwine = AnimatePosition.Do(swine.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(obj.transform.position.x, obj.transform.position.y - ConstantScript.tileSize, obj.transform.position.z), EZAnimation.linear, 0.6f, 0f, null, cekNextMovingObj);
							koorSwineY = yMoveObj;
							if(map[y + 1, x] == 0) {
								map[y + 1, x] = 20;
								mapObj[y + 1, x] = swine.gameObject;
							}
						} else {
							bool gakBisaJalan = false;
							for(int s = 0; s<escalatorInGame.Count; s++) {
								xTurun = (int)((Mathf.Abs(escalatorInGame[s].transform.position.x + xLatarNow)) / ConstantScript.tileSize);
								yTurun = (int)(Mathf.Abs(escalatorInGame[s].transform.position.y - yLatarNow) / ConstantScript.tileSize);
								if(yTurun == (y + 1) && xTurun == x && (y + 1) < (l - 1)) {
									if(map[y + 2, x] != 1 && map[y + 2, x] != 2 && map[y + 2, x] != 3 && map[y + 2, x] != 7 && map[y + 2, x] != 8 && map[y + 2, x] != 9) {
										yMoveObj++;
										animSwine = AnimatePosition.Do(swine.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(obj.transform.position.x, obj.transform.position.y - ConstantScript.tileSize, obj.transform.position.z), EZAnimation.linear, 0.6f, 0f, null, cekNextMovingObj);
										koorSwineY = yMoveObj;
										map[y + 2, x] = mapObj[y + 1, x].GetComponent<box_script>().myType;
										mapObj[y + 2, x] = mapObj[y + 1, x];
									} else {
										if(getBox != null) {
											getBox.transform.parent = GameObject.Find("allObstacle").transform;
											if(getBox.GetComponent<box_script>().myType == 1 || getBox.GetComponent<box_script>().myType == 2) {
												getBox.GetComponent<box_script>().nextKoorY = (int)(Mathf.Abs(getBox.transform.position.y - yLatarNow) / ConstantScript.tileSize);
												getBox.GetComponent<box_script>().nextKoorX = (int)(Mathf.Abs(getBox.transform.position.x + xLatarNow) / ConstantScript.tileSize);
												getBox.GetComponent<box_script>().endBox();
											}
										}
										isMoving = false;
										blhKlik = true;
										InvokeRepeating("quietSwine", 5f, 7f);
									}
									gakBisaJalan = true;
									break;
								}
							}
							if(!gakBisaJalan) {
								if(getBox != null) {
									getBox.transform.parent = GameObject.Find("allObstacle").transform;
									if(getBox.GetComponent<box_script>().myType == 1 || getBox.GetComponent<box_script>().myType == 2) {
										getBox.GetComponent<box_script>().nextKoorY = (int)(Mathf.Abs(getBox.transform.position.y - yLatarNow) / ConstantScript.tileSize);
										getBox.GetComponent<box_script>().nextKoorX = (int)(Mathf.Abs(getBox.transform.position.x + xLatarNow) / ConstantScript.tileSize);
										getBox.GetComponent<box_script>().endBox();
									}
								}
								isMoving = false;
								blhKlik = true;
								InvokeRepeating("quietSwine", 5f, 7f);
							}
						}
						tidakKetemuEscalator = false;
						break;
					}
				}
				if(tidakKetemuEscalator) {
					if(getBox != null) {
						getBox.transform.parent = GameObject.Find("allObstacle").transform;
						if(getBox.GetComponent<box_script>().myType == 1 || getBox.GetComponent<box_script>().myType == 2) {
							getBox.GetComponent<box_script>().nextKoorY = (int)(Mathf.Abs(getBox.transform.position.y - yLatarNow) / ConstantScript.tileSize);
							getBox.GetComponent<box_script>().nextKoorX = (int)(Mathf.Abs(getBox.transform.position.x + xLatarNow) / ConstantScript.tileSize);
							getBox.GetComponent<box_script>().endBox();
						}
					}
					isMoving = false;
					blhKlik = true;
					InvokeRepeating("quietSwine", 5f, 7f);
				}
			} else if(arahEscalator == "kiri" && x > 0) {
				for(int a = 0; a<escalatorInGame.Count; a++) {
					xTurun = (int)((Mathf.Abs(escalatorInGame[a].transform.position.x + xLatarNow)) / ConstantScript.tileSize);
					yTurun = (int)(Mathf.Abs(escalatorInGame[a].transform.position.y - yLatarNow) / ConstantScript.tileSize);
					if(yTurun == y && xTurun == x) {
						if(map[y, x - 1] != 1 && map[y, x - 1] != 2 && map[y, x - 1] != 3 && map[y, x - 1] != 7 && map[y, x - 1] != 8 && map[y, x - 1] != 9) {
							xMoveObj--;
							animSwine = AnimatePosition.Do(swine.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(obj.transform.position.x - ConstantScript.tileSize, obj.transform.position.y, obj.transform.position.z), EZAnimation.linear, 0.6f, 0f, null, cekNextMovingObj);
							koorSwineX = xMoveObj;
							if(map[y, x - 1] == 0) {
								map[y, x - 1] = 20;
								mapObj[y, x - 1] = swine.gameObject;
							}
						} else {
							bool gakBisaJalan = false;
							for(int s = 0; s<escalatorInGame.Count; s++) {
								xTurun = (int)((Mathf.Abs(escalatorInGame[s].transform.position.x + xLatarNow)) / ConstantScript.tileSize);
								yTurun = (int)(Mathf.Abs(escalatorInGame[s].transform.position.y - yLatarNow) / ConstantScript.tileSize);
								if(yTurun == y && xTurun == (x - 1) && (x - 1) > 0) {
									if(map[y, x - 2] != 1 && map[y, x - 2] != 2 && map[y, x - 2] != 3 && map[y, x - 2] != 7 && map[y, x - 2] != 8 && map[y, x - 2] != 9) {
										xMoveObj--;
										animSwine = AnimatePosition.Do(swine.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(obj.transform.position.x - ConstantScript.tileSize, obj.transform.position.y, obj.transform.position.z), EZAnimation.linear, 0.6f, 0f, null, cekNextMovingObj);
										koorSwineX = xMoveObj;
										map[y, x - 2] = mapObj[y, x - 1].GetComponent<box_script>().myType;
										mapObj[y, x - 2] = mapObj[y, x - 1];
									} else {
										if(getBox != null) {
											getBox.transform.parent = GameObject.Find("allObstacle").transform;
											if(getBox.GetComponent<box_script>().myType == 1 || getBox.GetComponent<box_script>().myType == 2) {
												getBox.GetComponent<box_script>().nextKoorY = (int)(Mathf.Abs(getBox.transform.position.y - yLatarNow) / ConstantScript.tileSize);
												getBox.GetComponent<box_script>().nextKoorX = (int)(Mathf.Abs(getBox.transform.position.x + xLatarNow) / ConstantScript.tileSize);
												getBox.GetComponent<box_script>().endBox();
											}
										}
										isMoving = false;
										blhKlik = true;
										InvokeRepeating("quietSwine", 5f, 7f);
									}
									gakBisaJalan = true;
									break;
								}
							}
							if(!gakBisaJalan) {
								if(getBox != null) {
									getBox.transform.parent = GameObject.Find("allObstacle").transform;
									if(getBox.GetComponent<box_script>().myType == 1 || getBox.GetComponent<box_script>().myType == 2) {
										getBox.GetComponent<box_script>().nextKoorY = (int)(Mathf.Abs(getBox.transform.position.y - yLatarNow) / ConstantScript.tileSize);
										getBox.GetComponent<box_script>().nextKoorX = (int)(Mathf.Abs(getBox.transform.position.x + xLatarNow) / ConstantScript.tileSize);
										getBox.GetComponent<box_script>().endBox();
									}
								}
								isMoving = false;
								blhKlik = true;
								InvokeRepeating("quietSwine", 5f, 7f);
							}
						}
						tidakKetemuEscalator = false;
						break;
					}
				}
				if(tidakKetemuEscalator) {
					if(getBox != null) {
						getBox.transform.parent = GameObject.Find("allObstacle").transform;
						if(getBox.GetComponent<box_script>().myType == 1 || getBox.GetComponent<box_script>().myType == 2) {
							getBox.GetComponent<box_script>().nextKoorY = (int)(Mathf.Abs(getBox.transform.position.y - yLatarNow) / ConstantScript.tileSize);
							getBox.GetComponent<box_script>().nextKoorX = (int)(Mathf.Abs(getBox.transform.position.x + xLatarNow) / ConstantScript.tileSize);
							getBox.GetComponent<box_script>().endBox();
						}
					}
					isMoving = false;
					blhKlik = true;
					InvokeRepeating("quietSwine", 5f, 7f);
				}
			} else if(arahEscalator == "kanan" && x < p - 1) {
				for(int a = 0; a<escalatorInGame.Count; a++) {
					xTurun = (int)((Mathf.Abs(escalatorInGame[a].transform.position.x + xLatarNow)) / ConstantScript.tileSize);
					yTurun = (int)(Mathf.Abs(escalatorInGame[a].transform.position.y - yLatarNow) / ConstantScript.tileSize);
					if(yTurun == y && xTurun == x) {
						if(map[y, x + 1] != 1 && map[y, x + 1] != 2 && map[y, x + 1] != 3 && map[y, x + 1] != 7 && map[y, x + 1] != 8 && map[y, x + 1] != 9) {
							xMoveObj++;
							animSwine = AnimatePosition.Do(swine.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(obj.transform.position.x + ConstantScript.tileSize, obj.transform.position.y, obj.transform.position.z), EZAnimation.linear, 0.6f, 0f, null, cekNextMovingObj);
							koorSwineX = xMoveObj;
							if(map[y, x + 1] == 0) {
								map[y, x + 1] = 20;
								mapObj[y, x + 1] = swine.gameObject;
							}
						} else {
							bool gakBisaJalan = false;
							for(int s = 0; s<escalatorInGame.Count; s++) {
								xTurun = (int)((Mathf.Abs(escalatorInGame[s].transform.position.x + xLatarNow)) / ConstantScript.tileSize);
								yTurun = (int)(Mathf.Abs(escalatorInGame[s].transform.position.y - yLatarNow) / ConstantScript.tileSize);
								if(yTurun == y && xTurun == (x + 1) && (x + 1) < (p - 1)) {
									if(map[y, x + 2] != 1 && map[y, x + 2] != 2 && map[y, x + 2] != 3 && map[y, x + 2] != 7 && map[y, x + 2] != 8 && map[y, x + 2] != 9) {
										xMoveObj++;
										animSwine = AnimatePosition.Do(swine.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(obj.transform.position.x + ConstantScript.tileSize, obj.transform.position.y, obj.transform.position.z), EZAnimation.linear, 0.6f, 0f, null, cekNextMovingObj);
										koorSwineX = xMoveObj;
										map[y, x + 2] = mapObj[y, x + 1].GetComponent<box_script>().myType;
										mapObj[y, x + 2] = mapObj[y, x + 1];
									} else {
										if(getBox != null) {
											getBox.transform.parent = GameObject.Find("allObstacle").transform;
											if(getBox.GetComponent<box_script>().myType == 1 || getBox.GetComponent<box_script>().myType == 2) {
												getBox.GetComponent<box_script>().nextKoorY = (int)(Mathf.Abs(getBox.transform.position.y - yLatarNow) / ConstantScript.tileSize);
												getBox.GetComponent<box_script>().nextKoorX = (int)(Mathf.Abs(getBox.transform.position.x + xLatarNow) / ConstantScript.tileSize);
												getBox.GetComponent<box_script>().endBox();
											}
										}
										isMoving = false;
										blhKlik = true;
										InvokeRepeating("quietSwine", 5f, 7f);
									}
									gakBisaJalan = true;
									break;
								}
							}
							if(!gakBisaJalan) {
								if(getBox != null) {
									getBox.transform.parent = GameObject.Find("allObstacle").transform;
									if(getBox.GetComponent<box_script>().myType == 1 || getBox.GetComponent<box_script>().myType == 2) {
										getBox.GetComponent<box_script>().nextKoorY = (int)(Mathf.Abs(getBox.transform.position.y - yLatarNow) / ConstantScript.tileSize);
										getBox.GetComponent<box_script>().nextKoorX = (int)(Mathf.Abs(getBox.transform.position.x + xLatarNow) / ConstantScript.tileSize);
										getBox.GetComponent<box_script>().endBox();
									}
								}
								isMoving = false;
								blhKlik = true;
								InvokeRepeating("quietSwine", 5f, 7f);
							}
						}
						tidakKetemuEscalator = false;
						break;
					}
				}
				if(tidakKetemuEscalator) {
					if(getBox != null) {
						getBox.transform.parent = GameObject.Find("allObstacle").transform;
						if(getBox.GetComponent<box_script>().myType == 1 || getBox.GetComponent<box_script>().myType == 2) {
							getBox.GetComponent<box_script>().nextKoorY = (int)(Mathf.Abs(getBox.transform.position.y - yLatarNow) / ConstantScript.tileSize);
							getBox.GetComponent<box_script>().nextKoorX = (int)(Mathf.Abs(getBox.transform.position.x + xLatarNow) / ConstantScript.tileSize);
							getBox.GetComponent<box_script>().endBox();
						}
					}
					isMoving = false;
					blhKlik = true;
					InvokeRepeating("quietSwine", 5f, 7f);
				}
			} else if(tidakKetemuEscalator) {
				if(getBox != null) {
					getBox.transform.parent = GameObject.Find("allObstacle").transform;
					if(getBox.GetComponent<box_script>().myType == 1 || getBox.GetComponent<box_script>().myType == 2) {
						getBox.GetComponent<box_script>().nextKoorY = (int)(Mathf.Abs(getBox.transform.position.y - yLatarNow) / ConstantScript.tileSize);
						getBox.GetComponent<box_script>().nextKoorX = (int)(Mathf.Abs(getBox.transform.position.x + xLatarNow) / ConstantScript.tileSize);
						getBox.GetComponent<box_script>().endBox();
					}
				}
				isMoving = false;
				blhKlik = true;
				InvokeRepeating("quietSwine", 5f, 7f);
			}
			// Whenever the ride did not continue, the route is cleared and rebuilt from the
			// swine's current tile so ikutJalur resumes normal movement there.
			if(tidakKetemuEscalator) {
				jalur.Clear();
				idx = 0;
				jalur.Add(emptyObj[koorSwineY, koorSwineX]);
				ikutJalur();
			}
		}
	}

	/// <summary>
	/// Completion callback of each escalator step; it closes the loop with movingObj.
	/// </summary>
	void cekNextMovingObj(EZAnimation anim) {
		if(!stopcek) {
			if(wolfInGame.Count > 0) {
				for(int a = 0; a < wolfInGame.Count; a++) {
					if(wolfInGame[a].gameObject.GetComponent<wolf_script>().discovered) wolfInGame[a].gameObject.GetComponent<wolf_script>().saveNextMove();
				}
			}
			// If the swine has landed on an escalator, that cell is recorded as code 14 with the
			// escalator as its object, whatever the step left there.
			for(int a = 0; a<escalatorInGame.Count; a++) {
				if((int)(Mathf.Abs(escalatorInGame[a].transform.position.y - yLatarNow) / ConstantScript.tileSize) == yMoveObj) {
					if((int)(Mathf.Abs(escalatorInGame[a].transform.position.x + xLatarNow) / ConstantScript.tileSize) == xMoveObj) {
						map[yMoveObj, xMoveObj] = 14;
						mapObj[yMoveObj, xMoveObj] = escalatorInGame[a].gameObject;
						break;
					}
				}
			}
			// With no arrow key held, the ride continues from the new cell in the same direction.
			// Holding any arrow key ends it, releases the swine and hands over to
			// cekItemOnEscalator.
			if(!Input.GetKey(KeyCode.UpArrow) && !Input.GetKey(KeyCode.DownArrow) && !Input.GetKey(KeyCode.RightArrow) && !Input.GetKey(KeyCode.LeftArrow)) {
				movingObj(getMoveObj, yMoveObj, xMoveObj, arahEscalator);
			} else {
				isMoving = false;
				blhKlik = true;
				InvokeRepeating("quietSwine", 5f, 7f);
				cekItemOnEscalator();
			}
		}
	}
}
