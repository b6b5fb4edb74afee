/*
 * Builds a level's scene objects from stored level data or, when given -1, tears down the anchor
 * grids and rebuilds them through prepare(). For a real index it copies the flattened layout into
 * map and saveMap and reads the door and lever settings. It then scans every cell in order,
 * creating lasers, fans and scouts from their own lists, and one object for each other cell whose
 * code is not 0, -18 or 20, placing and rotating each against the emptyObj and secEmptyObj
 * anchors. Spring, portal, escalator, wolf and wall entries are consumed in that scan order
 * through the in-game list counts or idxWall, so their data must follow it. After the scan it
 * places the door and both levers, and both paths end by starting the camera and ready coroutines
 * and resetting UIcam.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class Main_Script : MonoBehaviour
{
	/// <summary>
	/// Takes an index into gameSaveLoad._DataSoal.dataLevel, or -1 to rebuild the grids instead of
	/// loading. Nearly every placement reads an anchor position from emptyObj or secEmptyObj, so
	/// both grids must already be filled when a real index is passed.
	/// </summary>
	private void loadItem(int idx)
	{
		// Any value other than -1 is used directly as a dataLevel index, so the caller must pass a
		// valid index.
		if(idx != -1)
		{
			// The level number label is only shown in the scene with this exact name. Other
			// scenes, such as the level editor checked further down, leave the label as it is.
			if(Application.loadedLevelName == "PushTheBox - Game")
			{
				textLevel.Hide(false);
				numLevelNow.Text = level.ToString();
				numLevelNow.Hide(false);
			}
			// On level 1 this asks SaveValue to check the achievement whose ID is IDAch[1]. The
			// call is made only while that achievement's flag is still false, so replaying level 1
			// does not repeat it.
			if(level == 1 && SaveValue.Instance.ACHIEVEMENT[SaveValue.Instance.IDAch[1]] == false)
			{
				SaveValue.Instance.checkRequired(SaveValue.Instance.IDAch[1]);
			}

			for(int i = 0; i < l; i++)
			{
				for(int j = 0; j < p; j++)
				{
					// Reads the flattened layout as mapping[p*i+j] into both grids. For example,
					// with p = 8, cell [2,3] takes mapping[19]. saveMap keeps the loaded codes so
					// map can be restored from it.
					map[i,j] = saveMap[i,j] = gameSaveLoad._DataSoal.dataLevel[idx].mapping[p*i+j];
				}
			}

			// The door's direction string and anchor coordinates are stored here but applied only
			// after the cell scan, once all items exist.
			arahkePintu = gameSaveLoad._DataSoal.dataLevel[idx].arahMenujuPintu;
			koorPintuX = gameSaveLoad._DataSoal.dataLevel[idx].koorXPintu;
			koorPintuY = gameSaveLoad._DataSoal.dataLevel[idx].koorYPintu;
			doorClosed = gameSaveLoad._DataSoal.dataLevel[idx].pintuTertutup;

			// The door lever's anchor and direction are also applied after the scan.
			doorLeverX = gameSaveLoad._DataSoal.dataLevel[idx].koorXTuasPintu;
			doorLeverY = gameSaveLoad._DataSoal.dataLevel[idx].koorYTuasPintu;
			arahDoorLever = gameSaveLoad._DataSoal.dataLevel[idx].arahTuasPintu;

			// The laser lever's anchor and direction are handled the same way as the door lever's.
			laserLeverX = gameSaveLoad._DataSoal.dataLevel[idx].koorXTuasLaser;
			laserLeverY = gameSaveLoad._DataSoal.dataLevel[idx].koorYTuasLaser;
			arahLaserLever = gameSaveLoad._DataSoal.dataLevel[idx].arahTuasLaser;

			// idxWall counts the dataWall entries consumed by interior code-19 cells during the
			// scan, so it must start at 0 on every load.
			idxWall = 0;

			// Portal pairing state for this call: notUniqueMapping holds the portalInGame indices
			// already paired, and replaceMapping is the frame number given to the next pair.
			List<int> notUniqueMapping = new List<int>();
			bool isNotUnique = false;
			int replaceMapping = 0;

			for(int baris = 0; baris < l; baris++)
			{
				for(int kolom = 0; kolom < p; kolom++)
				{
					// Each cell's code is reset from saveMap and its mapObj entry is cleared.
					// mapObj therefore stays null for cells that get no object here, and the wall
					// code below relies on this when it tests the neighbours above and to the
					// left.
					map[baris, kolom] = saveMap[baris, kolom];
					mapObj[baris, kolom] = null;

					// Every laser entry that matches this cell is created, because the loop has no
					// break, so one cell can carry several lasers. The match compares laserY with
					// the row and laserX with the column.
					for(int o = 0; o < gameSaveLoad._DataSoal.dataLevel[idx].dataLaser.Count; o++)
					{
						var tempLaserX = gameSaveLoad._DataSoal.dataLevel[idx].dataLaser[o].laserX;
						var tempLaserY = gameSaveLoad._DataSoal.dataLevel[idx].dataLaser[o].laserY;

						if(tempLaserY == baris && tempLaserX == kolom)
						{
							// The cell code is switched to 15 only for the createItem call and
							// restored right after. This way the later checks in this same
							// iteration still see the saved code.
							var buff = map[baris, kolom];
							map[baris, kolom] = 15;
							createItem(15);
							map[baris, kolom] = buff;

							// The newest object is read as item[idxItem-1], so createItem must
							// have appended it and advanced idxItem. The laser starts at the
							// cell's anchor and stays there only if arahLaser matches none of the
							// four strings below.
							item[idxItem-1].transform.position  = new Vector3(emptyObj[baris,kolom].transform.position.x, emptyObj[baris,kolom].transform.position.y, item[idxItem-1].transform.position.z);

							var arahLaser = gameSaveLoad._DataSoal.dataLevel[idx].dataLaser[o].arahLaser;
							item[idxItem-1].gameObject.GetComponent<laser_script>().arahLaser = arahLaser;

							// The data coordinates are written into laser_script and also kept
							// locally to index secEmptyObj, whose indices are shifted by one
							// against emptyObj.
							var laserX = item[idxItem-1].gameObject.GetComponent<laser_script>().laserX = gameSaveLoad._DataSoal.dataLevel[idx].dataLaser[o].laserX;
							var laserY = item[idxItem-1].gameObject.GetComponent<laser_script>().laserY = gameSaveLoad._DataSoal.dataLevel[idx].dataLaser[o].laserY;

							// Worked example for laserX = 3, laserY = 2: "atas" uses
							// secEmptyObj[4,4], one row past the shifted cell [3,4], and adds 50
							// to y. "bawah" uses [0,4] and subtracts 50 from y. "kiri" uses [3,5]
							// and subtracts 50 from x. "kanan" uses [3,0] and adds 50 to x. Each
							// case sets its own z rotation.
							if(arahLaser == "atas")
							{
								item[idxItem-1].transform.position  = new Vector3(secEmptyObj[(laserY+1)+1,(laserX+1)].transform.position.x,  secEmptyObj[(laserY+1)+1,(laserX+1)].transform.position.y + 50,  item[idxItem-1].transform.position.z);

								item[idxItem-1].transform.eulerAngles = new Vector3(0,0,180);
							}
							else if(arahLaser == "bawah")
							{
								item[idxItem-1].transform.position  = new Vector3(secEmptyObj[0,(laserX+1)].transform.position.x,  secEmptyObj[0,(laserX+1)].transform.position.y - 50,  item[idxItem-1].transform.position.z);

								item[idxItem-1].transform.eulerAngles = new Vector3(0,0,0);
							}
							else if(arahLaser == "kiri")
							{
								item[idxItem-1].transform.position  = new Vector3(secEmptyObj[(laserY+1),(laserX+1)+1].transform.position.x - 50,  secEmptyObj[(laserY+1),(laserX+1)+1].transform.position.y,  item[idxItem-1].transform.position.z);

								item[idxItem-1].transform.eulerAngles = new Vector3(0,0,270);
							}
							else if(arahLaser == "kanan")
							{
								item[idxItem-1].transform.position  = new Vector3(secEmptyObj[(laserY+1),0].transform.position.x + 50,  secEmptyObj[(laserY+1),0].transform.position.y,  item[idxItem-1].transform.position.z);

								item[idxItem-1].transform.eulerAngles = new Vector3(0,0,90);
							}
						}
					}

					// Only the first fan entry that matches this cell is used, because the loop
					// breaks after it. The code is swapped to 21 around createItem as in the laser
					// case, and the fan script is given the fan's own row and column.
					for(int fanidx =0; fanidx < gameSaveLoad._DataSoal.dataLevel[idx].dataFan.Count; fanidx++)
					{
						var fanX = gameSaveLoad._DataSoal.dataLevel[idx].dataFan[fanidx].fanX;
						var fanY =  gameSaveLoad._DataSoal.dataLevel[idx].dataFan[fanidx].fanY;
						if(fanY == baris && fanX == kolom)
						{
							var buff1 = map[baris, kolom];
							map[baris, kolom] = 21;
							createItem(21);
							map[baris, kolom] = buff1;

							item[idxItem-1].transform.position  = new Vector3(emptyObj[baris,kolom].transform.position.x, emptyObj[baris,kolom].transform.position.y, item[idxItem-1].transform.position.z);

							var arahFan = gameSaveLoad._DataSoal.dataLevel[idx].dataFan[fanidx].ArahAngin;
							item[idxItem-1].gameObject.GetComponent<fan_script>().arahFan = arahFan;
							item[idxItem-1].gameObject.GetComponent<fan_script>().koorFanY = baris;
							item[idxItem-1].gameObject.GetComponent<fan_script>().koorFanX = kolom;

							// Each direction rotates the fan and moves it 54 units from the anchor
							// along one axis. For example, "atas" rotates it to 270 and lowers y
							// by 54, while "kanan" rotates it to 180 and lowers x by 54.
							if(arahFan == "atas")
							{
								item[idxItem-1].transform.eulerAngles = new Vector3(0,0,270);
								item[idxItem-1].transform.position  = new Vector3(item[idxItem-1].transform.position.x, item[idxItem-1].transform.position.y - 54,  item[idxItem-1].transform.position.z);
							}
							else if(arahFan == "bawah")
							{
								item[idxItem-1].transform.eulerAngles = new Vector3(0,0,90);
								item[idxItem-1].transform.position  = new Vector3(item[idxItem-1].transform.position.x, item[idxItem-1].transform.position.y + 54,  item[idxItem-1].transform.position.z);
							}
							else if(arahFan == "kiri")
							{
								item[idxItem-1].transform.eulerAngles = new Vector3(0,0,0);
								item[idxItem-1].transform.position  = new Vector3(item[idxItem-1].transform.position.x + 54, item[idxItem-1].transform.position.y,  item[idxItem-1].transform.position.z);
							}
							else if(arahFan == "kanan")
							{
								item[idxItem-1].transform.eulerAngles = new Vector3(0,0,180);
								item[idxItem-1].transform.position  = new Vector3(item[idxItem-1].transform.position.x - 54,  item[idxItem-1].transform.position.y,  item[idxItem-1].transform.position.z);
							}
							break;
						}
					}

					// Scouts follow the fan pattern with code 22, but they are shifted by a full
					// tileSize instead of 54. Only the first matching entry is used.
					for(int scoutidx =0; scoutidx < gameSaveLoad._DataSoal.dataLevel[idx].dataScout.Count; scoutidx++)
					{
						var scoutX = gameSaveLoad._DataSoal.dataLevel[idx].dataScout[scoutidx].scoutX;
						var scoutY =  gameSaveLoad._DataSoal.dataLevel[idx].dataScout[scoutidx].scoutY;
						if(scoutY == baris && scoutX == kolom)
						{
							var buff2 = map[baris, kolom];
							map[baris, kolom] = 22;
							createItem(22);
							map[baris, kolom] = buff2;

							item[idxItem-1].transform.position  = new Vector3(emptyObj[baris,kolom].transform.position.x, emptyObj[baris,kolom].transform.position.y, item[idxItem-1].transform.position.z);

							var arahScout = gameSaveLoad._DataSoal.dataLevel[idx].dataScout[scoutidx].arahScout;
							item[idxItem-1].gameObject.GetComponent<scout_script>().arahScout = arahScout;
							item[idxItem-1].gameObject.GetComponent<scout_script>().scoutY = baris;
							item[idxItem-1].gameObject.GetComponent<scout_script>().scoutX = kolom;

							if(arahScout == "atas")
							{
								item[idxItem-1].transform.eulerAngles = new Vector3(0,0,0);
								item[idxItem-1].transform.position  = new Vector3(item[idxItem-1].transform.position.x, item[idxItem-1].transform.position.y - ConstantScript.tileSize,  item[idxItem-1].transform.position.z);
							}
							else if(arahScout == "bawah")
							{
								item[idxItem-1].transform.eulerAngles = new Vector3(0,0,180);
								item[idxItem-1].transform.position  = new Vector3(item[idxItem-1].transform.position.x, item[idxItem-1].transform.position.y + ConstantScript.tileSize,  item[idxItem-1].transform.position.z);
							}
							else if(arahScout == "kiri")
							{
								item[idxItem-1].transform.eulerAngles = new Vector3(0,0,90);
								item[idxItem-1].transform.position  = new Vector3(item[idxItem-1].transform.position.x + ConstantScript.tileSize, item[idxItem-1].transform.position.y,  item[idxItem-1].transform.position.z);
							}
							else if(arahScout == "kanan")
							{
								item[idxItem-1].transform.eulerAngles = new Vector3(0,0,270);
								item[idxItem-1].transform.position  = new Vector3(item[idxItem-1].transform.position.x - ConstantScript.tileSize,  item[idxItem-1].transform.position.y,  item[idxItem-1].transform.position.z);
							}
							break;
						}
					}

					// Code 20 moves the existing swine object rather than creating one, at a fixed
					// z of 800, and records its cell in koorSwineX/Y and mapObj. If several cells
					// hold 20, the last one scanned wins.
					if(map[baris, kolom] == 20)
					{
						swine.transform.position = new Vector3(emptyObj[baris, kolom].transform.position.x, emptyObj[baris, kolom].transform.position.y, 800);
						koorSwineX = kolom;
						koorSwineY = baris;
						mapObj[baris, kolom] = swine.gameObject;
						// The facing is stored in both tempArahSwine and arahSwine. A string that
						// matches none of the four cases leaves the swine's current rotation
						// unchanged.
						tempArahSwine = arahSwine = gameSaveLoad._DataSoal.dataLevel[idx].arahPandangSwine;

						if(arahSwine == "bawah")
						{
							swine.transform.eulerAngles = new Vector3(0, 0, 0);
						}
						else if(arahSwine == "kanan")
						{
							swine.transform.eulerAngles = new Vector3(0, 0, 90);
						}
						else if(arahSwine == "atas")
						{
							swine.transform.eulerAngles = new Vector3(0, 0, 180);
						}
						else if(arahSwine == "kiri")
						{
							swine.transform.eulerAngles = new Vector3(0, 0, 270);
						}
					}
					else if(map[baris, kolom] != 0 && map[baris, kolom] != -18)
					{
						// Each remaining code gets an object from createItem, which is placed at
						// the cell anchor with the prefab's own z and recorded in mapObj. The
						// code-specific branches below then adjust that object.
						createItem(map[baris, kolom]);
						item[idxItem-1].transform.position  = new Vector3(emptyObj[baris, kolom].transform.position.x,  emptyObj[baris, kolom].transform.position.y,  item[idxItem-1].transform.position.z);		//emptyObj digunakan sbg pengganti secEmptyObj
						mapObj[baris, kolom] = item[idxItem-1].gameObject;

						if(map[baris, kolom] == 12)
						{
							// The entry is chosen by springInGame.Count-1, so dataSpring must list
							// its entries in the row-by-row scan order of code-12 cells. The
							// direction goes to extraItems_script and also sets the z rotation.
							var arahPortal = gameSaveLoad._DataSoal.dataLevel[idx].dataSpring[springInGame.Count-1].arahSpring;
							item[idxItem-1].gameObject.GetComponent<extraItems_script>().arahExtraItem = arahPortal;

							if(arahPortal == "atas")
							{
								item[idxItem-1].transform.eulerAngles = new Vector3(0, 0, 0);
							}
							else if(arahPortal == "bawah")
							{
								item[idxItem-1].transform.eulerAngles = new Vector3(0, 0, 180);
							}
							else if(arahPortal == "kiri")
							{
								item[idxItem-1].transform.eulerAngles = new Vector3(0, 0, 90);
							}
							else if(arahPortal == "kanan")
							{
								item[idxItem-1].transform.eulerAngles = new Vector3(0, 0, 270);
							}
						}
						else if(map[baris, kolom] == 13)
						{
							// The portal's stored coordinates come from
							// dataPortal[portalInGame.Count-1], which is again matched to scan
							// order.
							item[idxItem-1].gameObject.GetComponent<extraItems_script>().koorPortalX = gameSaveLoad._DataSoal.dataLevel[idx].dataPortal[portalInGame.Count-1].portalX;
							item[idxItem-1].gameObject.GetComponent<extraItems_script>().koorPortalY = gameSaveLoad._DataSoal.dataLevel[idx].dataPortal[portalInGame.Count-1].portalY;

							// Pairing pass: for each portal index k from 1 that is not yet paired,
							// it looks for a portal n standing on k's stored koorPortalX/Y cell.
							// It shows frame replaceMapping on both and records both indices so
							// neither is paired again. The pass reruns after each portal is
							// created, so a pair forms once both ends exist. A pass starts only
							// while replaceMapping is below 5, but one pass can still raise it
							// further.
							if(replaceMapping < 5)
							{
								for(int k=1; k< portalInGame.Count; k++)
								{
									isNotUnique = false;
									for(int m=0; m < notUniqueMapping.Count; m++)
									{
										if(notUniqueMapping[m] == k)
										{
											isNotUnique = true;
											break;
										}
									}

									if(isNotUnique == false)
									{
										for(int n=0; n < portalInGame.Count; n++)
										{
											// Converts a portal's world position back to a grid
											// cell by removing the background offset, taking the
											// absolute value and truncating after division by
											// tileSize. For example, with tileSize 100, x = -350
											// and xLatarNow = 50, |-300|/100 gives column 3.
											int portalX = (int)(Mathf.Abs(portalInGame[n].transform.position.x+xLatarNow)/ConstantScript.tileSize);
											int portalY = (int)(Mathf.Abs(portalInGame[n].transform.position.y-yLatarNow)/ConstantScript.tileSize);

											if(portalInGame[k].gameObject.GetComponent<extraItems_script>().koorPortalX == portalX && portalInGame[k].gameObject.GetComponent<extraItems_script>().koorPortalY == portalY)
											{
												notUniqueMapping.Add(k);
												notUniqueMapping.Add(n);

												portalInGame[k].gotoAndStop(replaceMapping);
												portalInGame[n].gotoAndStop(replaceMapping);

												replaceMapping++;
												break;
											}
										}
									}
								}
							}
						}

						else if(map[baris, kolom] == 14)
						{
							// The escalator's direction comes from dataEscalator in scan order, is
							// handed to extraItems_script and also picks the z rotation.
							var arahEscalator = gameSaveLoad._DataSoal.dataLevel[idx].dataEscalator[escalatorInGame.Count-1].arahEscalator;
							item[idxItem-1].gameObject.GetComponent<extraItems_script>().arahExtraItem = arahEscalator;

							if(arahEscalator == "atas")
							{
								item[idxItem-1].transform.eulerAngles = new Vector3(0, 0, 90);
							}
							else if(arahEscalator == "bawah")
							{
								item[idxItem-1].transform.eulerAngles = new Vector3(0, 0, 270);
							}
							else if(arahEscalator == "kiri")
							{
								item[idxItem-1].transform.eulerAngles = new Vector3(0, 0, 180);
							}
							else if(arahEscalator == "kanan")
							{
								item[idxItem-1].transform.eulerAngles = new Vector3(0, 0, 0);
							}
						}
						else if(map[baris, kolom] == 17)
						{
							// The wolf reads its entry from dataWolf[wolfInGame.Count-1]. It gets
							// the same facing in both tempArahWolf and arahWolf, and its own row
							// and column.
							var arahWolf = gameSaveLoad._DataSoal.dataLevel[idx].dataWolf[wolfInGame.Count-1].arahPandangWolf;
							mapObj[baris, kolom].GetComponent<wolf_script>().tempArahWolf = mapObj[baris, kolom].GetComponent<wolf_script>().arahWolf = arahWolf;
							mapObj[baris, kolom].GetComponent<wolf_script>().koorWolfY = baris;
							mapObj[baris, kolom].GetComponent<wolf_script>().koorWolfX = kolom;

							if(arahWolf == "bawah")
							{
								mapObj[baris, kolom].transform.eulerAngles = new Vector3(0, 0, 0);
							}
							else if(arahWolf == "kanan")
							{
								mapObj[baris, kolom].transform.eulerAngles = new Vector3(0, 0, 90);
							}
							else if(arahWolf == "atas")
							{
								mapObj[baris, kolom].transform.eulerAngles = new Vector3(0, 0, 180);
							}
							else if(arahWolf == "kiri")
							{
								mapObj[baris, kolom].transform.eulerAngles = new Vector3(0, 0, 270);
							}

							// patroliPathX and patroliPathY are read as parallel lists by the same
							// index. Each point's anchor is appended to the wolf's patroli list in
							// path order.
							if(gameSaveLoad._DataSoal.dataLevel[idx].dataWolf[wolfInGame.Count-1].patroliPathX.Count > 0)
							{
								for(int x1=0; x1< gameSaveLoad._DataSoal.dataLevel[idx].dataWolf[wolfInGame.Count-1].patroliPathX.Count; x1++)
								{
									// tempLine is cleared for each point so that the parenting
									// step at the end only acts on a line made for this point.
									tempLine = null;

									var patroliX = gameSaveLoad._DataSoal.dataLevel[idx].dataWolf[wolfInGame.Count-1].patroliPathX[x1];
									var patroliY = gameSaveLoad._DataSoal.dataLevel[idx].dataWolf[wolfInGame.Count-1].patroliPathY[x1];

									mapObj[baris, kolom].GetComponent<wolf_script>().patroli.Add(emptyObj[patroliY, patroliX]);

									// Path lines are only drawn in the level editor scene. The
									// first point draws from the wolf's own position using
									// "InGame/line"; later points draw between the last two patrol
									// anchors using "InGame/tempLine". A line is made only when
									// the two rounded positions share an x or a y.
									if(Application.loadedLevelName == "PushTheBox - LevelEditor")
									{
											if(mapObj[baris, kolom].GetComponent<wolf_script>().patroli.Count == 1)
											{
												// Horizontal segment: it is placed half a tile from
												// the start toward the point. It shows frame 0, or
												// frame 2 for the path's last point, and is turned
												// 180 degrees when it points toward smaller x.
												if(Mathf.Round(mapObj[baris, kolom].transform.position.x) != Mathf.Round(emptyObj[patroliY, patroliX].transform.position.x))
												{
													if(Mathf.Round(mapObj[baris, kolom].transform.position.y) == Mathf.Round(emptyObj[patroliY, patroliX].transform.position.y))
													{
														if(Mathf.Round(mapObj[baris, kolom].transform.position.x) > Mathf.Round(emptyObj[patroliY, patroliX].transform.position.x))
														{
															tempLine = Instantiate(Resources.Load("InGame/line", typeof(UIButtonMaxi)), new Vector3(mapObj[baris, kolom].transform.position.x - ConstantScript.tileSize/2, mapObj[baris, kolom].transform.position.y, 810), Quaternion.identity) as UIButtonMaxi;

															if(x1 != gameSaveLoad._DataSoal.dataLevel[idx].dataWolf[wolfInGame.Count-1].patroliPathX.Count-1)
															{
																tempLine.gotoAndStop(0);
															}
															else
															{
																tempLine.gotoAndStop(2);
															}
															tempLine.transform.eulerAngles = new Vector3(0, 0, 180);
														}

														else if(Mathf.Round(mapObj[baris, kolom].transform.position.x) < Mathf.Round(emptyObj[patroliY, patroliX].transform.position.x))
														{
															tempLine = Instantiate(Resources.Load("InGame/line", typeof(UIButtonMaxi)), new Vector3(mapObj[baris, kolom].transform.position.x + ConstantScript.tileSize/2, mapObj[baris, kolom].transform.position.y, 810), Quaternion.identity) as UIButtonMaxi;

															if(x1 != gameSaveLoad._DataSoal.dataLevel[idx].dataWolf[wolfInGame.Count-1].patroliPathX.Count-1)
															{
																tempLine.gotoAndStop(0);
															}
															else
															{
																tempLine.gotoAndStop(2);
															}
														}

														editorLine.Add(tempLine);
													}
												}

												if(Mathf.Round(mapObj[baris, kolom].transform.position.x) == Mathf.Round(emptyObj[patroliY, patroliX].transform.position.x))
												{
													// Vertical segment: same placement, but with frames
													// 4 and 6 instead of 0 and 2, turned 180 degrees
													// when it points toward smaller y.
													if(Mathf.Round(mapObj[baris, kolom].transform.position.y) != Mathf.Round(emptyObj[patroliY, patroliX].transform.position.y))
													{
														if(Mathf.Round(mapObj[baris, kolom].transform.position.y) > Mathf.Round(emptyObj[patroliY, patroliX].transform.position.y))
														{
															tempLine = Instantiate(Resources.Load("InGame/line", typeof(UIButtonMaxi)), new Vector3(mapObj[baris, kolom].transform.position.x, mapObj[baris, kolom].transform.position.y - ConstantScript.tileSize/2, 810), Quaternion.identity) as UIButtonMaxi;

															if(x1 != gameSaveLoad._DataSoal.dataLevel[idx].dataWolf[wolfInGame.Count-1].patroliPathX.Count-1)
															{
																tempLine.gotoAndStop(4);
															}
															else
															{
																tempLine.gotoAndStop(6);
															}
															tempLine.transform.eulerAngles = new Vector3(0, 0, 180);
														}

														else if(Mathf.Round(mapObj[baris, kolom].transform.position.y) < Mathf.Round(emptyObj[patroliY, patroliX].transform.position.y))
														{
															tempLine = Instantiate(Resources.Load("InGame/line", typeof(UIButtonMaxi)), new Vector3(mapObj[baris, kolom].transform.position.x, mapObj[baris, kolom].transform.position.y + ConstantScript.tileSize/2, 810), Quaternion.identity) as UIButtonMaxi;

															if(x1 != gameSaveLoad._DataSoal.dataLevel[idx].dataWolf[wolfInGame.Count-1].patroliPathX.Count-1)
															{
																tempLine.gotoAndStop(4);
															}
															else
															{
																tempLine.gotoAndStop(6);
															}
														}

														editorLine.Add(tempLine);
													}
												}
											}
											else if(mapObj[baris, kolom].GetComponent<wolf_script>().patroli.Count > 1)
											{
												// Same rules as for the first point, but measured
												// from patroli[Count-2] to patroli[Count-1], so each
												// later segment starts at the previous patrol
												// anchor.
												if(Mathf.Round(mapObj[baris, kolom].GetComponent<wolf_script>().patroli[mapObj[baris, kolom].GetComponent<wolf_script>().patroli.Count-2].transform.position.x) != Mathf.Round(mapObj[baris, kolom].GetComponent<wolf_script>().patroli[mapObj[baris, kolom].GetComponent<wolf_script>().patroli.Count-1].transform.position.x))
												{
													if(Mathf.Round(mapObj[baris, kolom].GetComponent<wolf_script>().patroli[mapObj[baris, kolom].GetComponent<wolf_script>().patroli.Count-2].transform.position.y) == Mathf.Round(mapObj[baris, kolom].GetComponent<wolf_script>().patroli[mapObj[baris, kolom].GetComponent<wolf_script>().patroli.Count-1].transform.position.y))
													{
														if(Mathf.Round(mapObj[baris, kolom].GetComponent<wolf_script>().patroli[mapObj[baris, kolom].GetComponent<wolf_script>().patroli.Count-2].transform.position.x) > Mathf.Round(mapObj[baris, kolom].GetComponent<wolf_script>().patroli[mapObj[baris, kolom].GetComponent<wolf_script>().patroli.Count-1].transform.position.x))
														{
															tempLine = Instantiate(Resources.Load("InGame/tempLine", typeof(UIButtonMaxi)), new Vector3(mapObj[baris, kolom].GetComponent<wolf_script>().patroli[mapObj[baris, kolom].GetComponent<wolf_script>().patroli.Count-2].transform.position.x - ConstantScript.tileSize/2, mapObj[baris, kolom].GetComponent<wolf_script>().patroli[mapObj[baris, kolom].GetComponent<wolf_script>().patroli.Count-2].transform.position.y, 810), Quaternion.identity) as UIButtonMaxi;

															if(x1 != gameSaveLoad._DataSoal.dataLevel[idx].dataWolf[wolfInGame.Count-1].patroliPathX.Count-1)
															{
																tempLine.gotoAndStop(0);
															}
															else
															{
																tempLine.gotoAndStop(2);
															}
															tempLine.transform.eulerAngles = new Vector3(0, 0, 180);
														}

														else if(Mathf.Round(mapObj[baris, kolom].GetComponent<wolf_script>().patroli[mapObj[baris, kolom].GetComponent<wolf_script>().patroli.Count-2].transform.position.x) < Mathf.Round(mapObj[baris, kolom].GetComponent<wolf_script>().patroli[mapObj[baris, kolom].GetComponent<wolf_script>().patroli.Count-1].transform.position.x))
														{
															tempLine = Instantiate(Resources.Load("InGame/tempLine", typeof(UIButtonMaxi)), new Vector3(mapObj[baris, kolom].GetComponent<wolf_script>().patroli[mapObj[baris, kolom].GetComponent<wolf_script>().patroli.Count-2].transform.position.x + ConstantScript.tileSize/2, mapObj[baris, kolom].GetComponent<wolf_script>().patroli[mapObj[baris, kolom].GetComponent<wolf_script>().patroli.Count-2].transform.position.y, 810), Quaternion.identity) as UIButtonMaxi;

															if(x1 != gameSaveLoad._DataSoal.dataLevel[idx].dataWolf[wolfInGame.Count-1].patroliPathX.Count-1)
															{
																tempLine.gotoAndStop(0);
															}
															else
															{
																tempLine.gotoAndStop(2);
															}
														}
														editorLine.Add(tempLine);
													}
												}

												if(Mathf.Round(mapObj[baris, kolom].GetComponent<wolf_script>().patroli[mapObj[baris, kolom].GetComponent<wolf_script>().patroli.Count-2].transform.position.x) == Mathf.Round(mapObj[baris, kolom].GetComponent<wolf_script>().patroli[mapObj[baris, kolom].GetComponent<wolf_script>().patroli.Count-1].transform.position.x))
												{
													if(Mathf.Round(mapObj[baris, kolom].GetComponent<wolf_script>().patroli[mapObj[baris, kolom].GetComponent<wolf_script>().patroli.Count-2].transform.position.y) != Mathf.Round(mapObj[baris, kolom].GetComponent<wolf_script>().patroli[mapObj[baris, kolom].GetComponent<wolf_script>().patroli.Count-1].transform.position.y))
													{
														if(Mathf.Round(mapObj[baris, kolom].GetComponent<wolf_script>().patroli[mapObj[baris, kolom].GetComponent<wolf_script>().patroli.Count-2].transform.position.y) > Mathf.Round(mapObj[baris, kolom].GetComponent<wolf_script>().patroli[mapObj[baris, kolom].GetComponent<wolf_script>().patroli.Count-1].transform.position.y))
														{
															tempLine = Instantiate(Resources.Load("InGame/tempLine", typeof(UIButtonMaxi)), new Vector3(mapObj[baris, kolom].GetComponent<wolf_script>().patroli[mapObj[baris, kolom].GetComponent<wolf_script>().patroli.Count-2].transform.position.x, mapObj[baris, kolom].GetComponent<wolf_script>().patroli[mapObj[baris, kolom].GetComponent<wolf_script>().patroli.Count-2].transform.position.y - ConstantScript.tileSize/2, 810), Quaternion.identity) as UIButtonMaxi;

															if(x1 != gameSaveLoad._DataSoal.dataLevel[idx].dataWolf[wolfInGame.Count-1].patroliPathX.Count-1)
															{
																tempLine.gotoAndStop(4);
															}
															else
															{
																tempLine.gotoAndStop(6);
															}
															tempLine.transform.eulerAngles = new Vector3(0, 0, 180);
														}

														else if(Mathf.Round(mapObj[baris, kolom].GetComponent<wolf_script>().patroli[mapObj[baris, kolom].GetComponent<wolf_script>().patroli.Count-2].transform.position.y) < Mathf.Round(mapObj[baris, kolom].GetComponent<wolf_script>().patroli[mapObj[baris, kolom].GetComponent<wolf_script>().patroli.Count-1].transform.position.y))
														{
															tempLine = Instantiate(Resources.Load("InGame/tempLine", typeof(UIButtonMaxi)), new Vector3(mapObj[baris, kolom].GetComponent<wolf_script>().patroli[mapObj[baris, kolom].GetComponent<wolf_script>().patroli.Count-2].transform.position.x, mapObj[baris, kolom].GetComponent<wolf_script>().patroli[mapObj[baris, kolom].GetComponent<wolf_script>().patroli.Count-2].transform.position.y + ConstantScript.tileSize/2, 810), Quaternion.identity) as UIButtonMaxi;

															if(x1 != gameSaveLoad._DataSoal.dataLevel[idx].dataWolf[wolfInGame.Count-1].patroliPathX.Count-1)
															{
																tempLine.gotoAndStop(4);
															}
															else
															{
																tempLine.gotoAndStop(6);
															}
														}

														editorLine.Add(tempLine);
													}
												}
											}
										}

										// A line made for this point is parented under the scene
										// object named allLine. GameObject.Find runs once for each
										// line created.
										if(tempLine != null)
											tempLine.transform.parent = GameObject.Find("allLine").transform;
									}
							}
						}
						else if(map[baris, kolom] == 18 || map[baris, kolom] == 19)		//flame
						{
							// Codes 18 and 19 on an outer edge, corners excluded, are shifted a
							// quarter tile and rotated by edge: 270 on the first row, 90 on the
							// last row, 0 on the first column and 180 on the last column. On each
							// edge the two codes shift in opposite directions; for example, on the
							// first row 18 lowers y and 19 raises it. Corner cells keep the anchor
							// position and the prefab's rotation.
							if(baris == 0 && kolom != 0 && kolom != p-1)
							{
								if(map[baris, kolom] == 18)
								{
									mapObj[baris, kolom].transform.position = new Vector3(mapObj[baris, kolom].transform.position.x, mapObj[baris, kolom].transform.position.y - ConstantScript.tileSize/4, mapObj[baris, kolom].transform.position.z);
								}
								else if(map[baris, kolom] == 19)
								{
									mapObj[baris, kolom].transform.position = new Vector3(mapObj[baris, kolom].transform.position.x, mapObj[baris, kolom].transform.position.y + ConstantScript.tileSize/4, mapObj[baris, kolom].transform.position.z);
								}

								mapObj[baris, kolom].transform.eulerAngles = new Vector3(0, 0, 270);
							}
							else if(baris == l-1 && kolom != 0 && kolom != p-1)
							{
								if(map[baris, kolom] == 18)
								{
									mapObj[baris, kolom].transform.position = new Vector3(mapObj[baris, kolom].transform.position.x, mapObj[baris, kolom].transform.position.y + ConstantScript.tileSize/4, mapObj[baris, kolom].transform.position.z);
								}
								else if(map[baris, kolom] == 19)
								{
									mapObj[baris, kolom].transform.position = new Vector3(mapObj[baris, kolom].transform.position.x, mapObj[baris, kolom].transform.position.y - ConstantScript.tileSize/4, mapObj[baris, kolom].transform.position.z);
								}

								mapObj[baris, kolom].transform.eulerAngles = new Vector3(0, 0, 90);
							}
							else if(kolom == 0 && baris != 0 && baris != l-1)
							{
								if(map[baris, kolom] == 18)
								{
									mapObj[baris, kolom].transform.position = new Vector3(mapObj[baris, kolom].transform.position.x + ConstantScript.tileSize/4, mapObj[baris, kolom].transform.position.y, mapObj[baris, kolom].transform.position.z);
								}
								else if(map[baris, kolom] == 19)
								{
									mapObj[baris, kolom].transform.position = new Vector3(mapObj[baris, kolom].transform.position.x - ConstantScript.tileSize/4, mapObj[baris, kolom].transform.position.y, mapObj[baris, kolom].transform.position.z);
								}

								mapObj[baris, kolom].transform.eulerAngles = new Vector3(0, 0, 0);
							}
							else if(kolom == p-1 && baris != 0 && baris != l-1)
							{
								if(map[baris, kolom] == 18)
								{
									mapObj[baris, kolom].transform.position = new Vector3(mapObj[baris, kolom].transform.position.x - ConstantScript.tileSize/4, mapObj[baris, kolom].transform.position.y, mapObj[baris, kolom].transform.position.z);
								}
								else if(map[baris, kolom] == 19)
								{
									mapObj[baris, kolom].transform.position = new Vector3(mapObj[baris, kolom].transform.position.x + ConstantScript.tileSize/4, mapObj[baris, kolom].transform.position.y, mapObj[baris, kolom].transform.position.z);
								}

								mapObj[baris, kolom].transform.eulerAngles = new Vector3(0, 0, 180);
							}

							//wall
							if(map[baris, kolom] == 19 && baris != 0 && baris != l-1 && kolom != 0 && kolom != p-1)
							{
								// Interior code-19 cells take their rotation from
								// dataWall[idxWall], in scan order. The interior test ensures that
								// baris-1 and kolom-1 below stay in range. eulerAngles reads back
								// in the 0 to 360 range, so a stored -90 matches the 270 case.
								mapObj[baris, kolom].transform.eulerAngles = new Vector3(0, 0, (float)gameSaveLoad._DataSoal.dataLevel[idx].dataWall[idxWall].rotateZ);
								idxWall++;

								// For 270 the wall is raised a quarter tile and its z is set one
								// below the object above it, or one below its own z when that cell
								// is empty. If the held tmpWallH sits directly to the left, that
								// wall is moved one below this z and released.
								if((int)mapObj[baris, kolom].transform.eulerAngles.z == 270)
								{
									if(mapObj[baris-1, kolom] != null)
									{
										mapObj[baris, kolom].transform.position = new Vector3(mapObj[baris, kolom].transform.position.x, mapObj[baris, kolom].transform.position.y + ConstantScript.tileSize/4, mapObj[baris-1, kolom].transform.position.z - 1);
									}
									else
									{
										mapObj[baris, kolom].transform.position = new Vector3(mapObj[baris, kolom].transform.position.x, mapObj[baris, kolom].transform.position.y + ConstantScript.tileSize/4, mapObj[baris, kolom].transform.position.z - 1);
									}

									if( mapObj[baris, kolom-1] == tmpWallH && tmpWallH != null)
									{
										tmpWallH.transform.position = new Vector3(tmpWallH.transform.position.x, tmpWallH.transform.position.y, mapObj[baris, kolom].transform.position.z - 1);
										tmpWallH = null;
									}
								}
								else if((int)mapObj[baris, kolom].transform.eulerAngles.z == 90)
								{
									// For 90 the wall is lowered a quarter tile and its z is
									// dropped by 10. A held tmpWallV directly above, or a held
									// tmpWallH directly to the left, is moved one below this z and
									// released. This wall then becomes the held tmpWallV for the
									// cell below it.
									mapObj[baris, kolom].transform.position = new Vector3(mapObj[baris, kolom].transform.position.x, mapObj[baris, kolom].transform.position.y - ConstantScript.tileSize/4, mapObj[baris, kolom].transform.position.z- 10);

									if(mapObj[baris-1, kolom] == tmpWallV && tmpWallV != null)
									{
										tmpWallV.transform.position = new Vector3(tmpWallV.transform.position.x, tmpWallV.transform.position.y, mapObj[baris, kolom].transform.position.z - 1);
										tmpWallV = null;
									}

									if(mapObj[baris, kolom-1] == tmpWallH && tmpWallH != null)
									{
										tmpWallH.transform.position = new Vector3(tmpWallH.transform.position.x, tmpWallH.transform.position.y, mapObj[baris, kolom].transform.position.z - 1);
										tmpWallH = null;
									}
									tmpWallV = mapObj[baris, kolom];
								}
								else if((int)mapObj[baris, kolom].transform.eulerAngles.z == 0)
								{
									// For 0 the wall moves a quarter tile toward smaller x, with z
									// set five below the left neighbour's z, or one below its own
									// when that cell is empty. A held tmpWallV directly above is
									// moved one below this z and released.
									if(mapObj[baris, kolom-1] != null)
									{
										mapObj[baris, kolom].transform.position = new Vector3(mapObj[baris, kolom].transform.position.x - ConstantScript.tileSize/4, mapObj[baris, kolom].transform.position.y, mapObj[baris, kolom-1].transform.position.z - 5);
									}
									else
									{
										mapObj[baris, kolom].transform.position = new Vector3(mapObj[baris, kolom].transform.position.x - ConstantScript.tileSize/4, mapObj[baris, kolom].transform.position.y, mapObj[baris, kolom].transform.position.z - 1);
									}

									if(mapObj[baris-1, kolom] == tmpWallV && tmpWallV != null)
									{
										tmpWallV.transform.position = new Vector3(tmpWallV.transform.position.x, tmpWallV.transform.position.y, mapObj[baris, kolom].transform.position.z - 1);
										tmpWallV = null;
									}
								}
								else if((int)mapObj[baris, kolom].transform.eulerAngles.z == 180)
								{
									// For 180 the wall moves a quarter tile toward larger x and
									// its z is dropped by 10. A held tmpWallV above is pushed one
									// below it. If tmpWallH is directly to the left, this wall
									// instead takes that wall's z plus one. The wall then becomes
									// the held tmpWallH for the cell to its right.
									mapObj[baris, kolom].transform.position = new Vector3(mapObj[baris, kolom].transform.position.x + ConstantScript.tileSize/4, mapObj[baris, kolom].transform.position.y, mapObj[baris, kolom].transform.position.z - 10);

									if(mapObj[baris-1, kolom] == tmpWallV && tmpWallV != null)
									{
										tmpWallV.transform.position = new Vector3(tmpWallV.transform.position.x, tmpWallV.transform.position.y, mapObj[baris, kolom].transform.position.z - 1);
										tmpWallV = null;
									}

									if(mapObj[baris, kolom-1] == tmpWallH && tmpWallH != null)
									{
										mapObj[baris, kolom].transform.position = new Vector3(mapObj[baris, kolom].transform.position.x, mapObj[baris, kolom].transform.position.y, tmpWallH.transform.position.z + 1);
										tmpWallH = null;
									}

									tmpWallH = mapObj[baris, kolom];
								}
							}
						}
					}
				}
			}

			// An empty arahkePintu leaves the door where it is. Otherwise the door moves two
			// thirds of a tile from its anchor cell along the axis named by the string, for
			// example up in y for "atas".
			if(arahkePintu != "")
			{
				if(arahkePintu == "atas")
				{
					door.transform.position  = new Vector3(emptyObj[koorPintuY,koorPintuX].transform.position.x,  emptyObj[koorPintuY,koorPintuX].transform.position.y + ConstantScript.tileSize * 2/3,  door.transform.position.z);
				}
				else if(arahkePintu == "bawah")
				{
					door.transform.position  = new Vector3(emptyObj[koorPintuY,koorPintuX].transform.position.x,  emptyObj[koorPintuY,koorPintuX].transform.position.y - ConstantScript.tileSize * 2/3,  door.transform.position.z);
				}
				else if(arahkePintu == "kiri")
				{
					door.transform.position  = new Vector3(emptyObj[koorPintuY,koorPintuX].transform.position.x - ConstantScript.tileSize * 2/3,  emptyObj[koorPintuY,koorPintuX].transform.position.y,  door.transform.position.z);
				}
				else if(arahkePintu == "kanan")
				{
					door.transform.position  = new Vector3(emptyObj[koorPintuY,koorPintuX].transform.position.x + ConstantScript.tileSize * 2/3,  emptyObj[koorPintuY,koorPintuX].transform.position.y,  door.transform.position.z);
				}

				// The door's rotation is getDegree from its new position to its anchor, plus 90.
				// The -1 check skips the rotation when the door coordinates are unset.
				if(koorPintuX != -1 && koorPintuY != -1)
				{
					door.transform.eulerAngles = new Vector3(0,0,getDegree(door.transform.position.x, door.transform.position.y, emptyObj[koorPintuY,koorPintuX].transform.position.x, emptyObj[koorPintuY,koorPintuX].transform.position.y) + 90);
				}
			}

			// The door frame depends on doorClosed and gameMode: a closed door shows 1 or 3 and an
			// open door shows 0 or 2, for gameMode 1 or 2. Any other gameMode leaves the frame
			// unchanged.
			if(doorClosed)
			{
				if(gameMode == 1)
				{
					door.gotoAndStop(1);
				}
				else if(gameMode == 2)
				{
					door.gotoAndStop(3);
				}
			}
			else
			{
				if(gameMode == 1)
				{
					door.gotoAndStop(0);
				}
				else if(gameMode == 2)
				{
					door.gotoAndStop(2);
				}
			}

			// With TimeBombActive from level 37 on, the door, which has already been placed above,
			// is pushed to z 1000. Its coordinates and direction are then cleared to -1 and an
			// empty string.
			if(GlobalInstance.Instance.TimeBombActive && level >= 37)
			{
				door.transform.position = new Vector3(door.transform.position.x, door.transform.position.y, 1000);
				koorPintuX = -1;
				koorPintuY = -1;
				arahkePintu = "";
			}

			// The levers sit half a tile from their anchor, on the side opposite to the door's
			// rule: "atas" lowers y here but raises the door. Their rotation uses getDegree
			// without the +90 offset.
			if(arahDoorLever != "")
			{
				if(arahDoorLever == "atas")
				{
					doorLever.transform.position  = new Vector3(emptyObj[doorLeverY,doorLeverX].transform.position.x,  emptyObj[doorLeverY,doorLeverX].transform.position.y - ConstantScript.tileSize/2,  doorLever.transform.position.z);
				}
				else if(arahDoorLever == "bawah")
				{
					doorLever.transform.position  = new Vector3(emptyObj[doorLeverY,doorLeverX].transform.position.x,  emptyObj[doorLeverY,doorLeverX].transform.position.y + ConstantScript.tileSize/2,  doorLever.transform.position.z);
				}
				else if(arahDoorLever == "kiri")
				{
					doorLever.transform.position  = new Vector3(emptyObj[doorLeverY,doorLeverX].transform.position.x + ConstantScript.tileSize/2,  emptyObj[doorLeverY,doorLeverX].transform.position.y,  doorLever.transform.position.z);
				}
				else if(arahDoorLever == "kanan")
				{
					doorLever.transform.position  = new Vector3(emptyObj[doorLeverY,doorLeverX].transform.position.x - ConstantScript.tileSize/2,  emptyObj[doorLeverY,doorLeverX].transform.position.y,  doorLever.transform.position.z);
				}
				if(doorLeverX != -1 && doorLeverY != -1)
				{
					doorLever.transform.eulerAngles = new Vector3(0,0,getDegree(doorLever.transform.position.x, doorLever.transform.position.y, emptyObj[doorLeverY,doorLeverX].transform.position.x, emptyObj[doorLeverY,doorLeverX].transform.position.y));
				}
			}

			// The laser lever follows exactly the same placement and rotation rules as the door
			// lever.
			if(arahLaserLever != "")
			{
				if(arahLaserLever == "atas")
				{
					laserLever.transform.position  = new Vector3(emptyObj[laserLeverY,laserLeverX].transform.position.x,  emptyObj[laserLeverY,laserLeverX].transform.position.y - ConstantScript.tileSize/2,  laserLever.transform.position.z);
				}
				else if(arahLaserLever == "bawah")
				{
					laserLever.transform.position  = new Vector3(emptyObj[laserLeverY,laserLeverX].transform.position.x,  emptyObj[laserLeverY,laserLeverX].transform.position.y + ConstantScript.tileSize/2,  laserLever.transform.position.z);
				}
				else if(arahLaserLever == "kiri")
				{
					laserLever.transform.position  = new Vector3(emptyObj[laserLeverY,laserLeverX].transform.position.x + ConstantScript.tileSize/2,  emptyObj[laserLeverY,laserLeverX].transform.position.y,  laserLever.transform.position.z);
				}
				else if(arahLaserLever == "kanan")
				{
					laserLever.transform.position  = new Vector3(emptyObj[laserLeverY,laserLeverX].transform.position.x - ConstantScript.tileSize/2,  emptyObj[laserLeverY,laserLeverX].transform.position.y,  laserLever.transform.position.z);
				}
				if(laserLeverX != -1 && laserLeverY != -1)
				{
					laserLever.transform.eulerAngles = new Vector3(0,0,getDegree(laserLever.transform.position.x, laserLever.transform.position.y, emptyObj[laserLeverY,laserLeverX].transform.position.x, emptyObj[laserLeverY,laserLeverX].transform.position.y));
				}
			}
		}
		else
		{
			// For index -1, gameMode returns to 1 and every existing emptyObj and secEmptyObj
			// anchor is destroyed before prepare() is called. The null checks allow partly built
			// grids to be torn down.
			gameMode = 1;

			for(int i = 0; i < l; i ++)
			{
				for(int j = 0; j < p; j++)
				{
					if(emptyObj[i,j]!= null)
					{
						Destroy(emptyObj[i,j].gameObject);
					}
				}
			}

			// secEmptyObj is walked as l+2 by p+2, one cell larger than emptyObj on each side.
			for(int i = 0;i < l+2; i ++)
			{
				for(int j = 0; j < p+2; j++)
				{
					if(secEmptyObj[i,j]!= null)
					{
						Destroy(secEmptyObj[i,j].gameObject);
					}
				}
			}
			prepare();
		}

		// Unity's overloaded null comparison makes this false once the component has been
		// destroyed, so the coroutines are not started on a destroyed object.
		if(this != null)
		{
			StartCoroutine(delayCheckCam());
			StartCoroutine(delayReady());
		}

		// These resets run on both paths: the UI camera returns to the origin and blhMove is
		// cleared.
		UIcam.transform.position  = new Vector3(0,0,0);
		blhMove=false;
	}
}
