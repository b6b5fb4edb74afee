/*
 * Resets the placement board and saves the current layout into the level list held by
 * gameSaveLoad. gameClear marks the clear and calls clean, which puts the swine, door and both
 * levers back at fixed screen positions and empties the map, saveMap and mapObj grids, then calls
 * reset. saveGame walks the l by p grid row by row, flattening every cell code into mapping and
 * building detail records for objects found in cells or in the *InGame lists, then merges the
 * record into dataLevel by level number and calls Save. clean and saveGame both do nothing while
 * startPlay is true. cekStrLatar picks floor and wall asset names from gameMode and jenisLatar.
 */
using System.Collections.Generic;
using UnityEngine;
using static saveSoalStructure;

public partial class Main_Script : MonoBehaviour
{
    private void delayToKlikPlay()
    {
        // Hooks gamePlay to the playGame button, so clicks on it start play only after this method
        // has run.
        playGame.SetValueChangedDelegate(gamePlay);
    }

    //========================== keadaan saat permainan berakhir =================================//
    private void gameClear(IUIObject obj)
    {
		// onClear is set before clean runs, and clean sets it back to false only when its guard
		// passes; while play, rotate or patrol mode is active, onClear stays true.
		onClear = true;
		clean();
	}

	//===================== - akan handle semua clean up game - ==============================//
	private void clean()
    {
		// Clearing is skipped entirely while the game is running or a rotate or patrol edit is in
		// progress, so no object is moved and no grid is touched in those modes.
		if (!startPlay && !modeRotate && !modePatroli)
        {
            doorLever.gotoAndStop(0);
            blhDorong = false;

			clearGame.playAnimCode(0);

			// The swine goes back to a fixed spot with no rotation; -1 grid coordinates and an
			// empty direction mark it as not placed, and saveGame writes these same values if
			// nothing is placed again.
			swine.transform.position = new Vector3 (-780, 530, 700);
			swine.transform.eulerAngles = new Vector3 (0, 0, 0);
			koorSwineX = koorSwineY = -1;
			arahSwine = string.Empty;
			tempArahSwine = string.Empty;

			door.transform.position = new Vector3 (-925, 530, door.transform.position.z);
			// The door angle comes from getDegree toward a point 10 units straight above the door,
			// minus 90, so it depends only on getDegree and not on the door's old rotation.
			door.transform.eulerAngles = new Vector3 (0f, 0f, getDegree (door.transform.position.x, door.transform.position.y, door.transform.position.x, door.transform.position.y + 10) - 90);
            arahkePintu = string.Empty;
			koorPintuX = -1;
			koorPintuY = -1;

			doorLever.transform.position = new Vector3 (-950, -425, doorLever.transform.position.z);
			// Both levers take their angle from getDegree toward a point 10 units to their right,
			// and their grid coordinates return to -1.
			doorLever.transform.eulerAngles = new Vector3 (0f, 0f, getDegree (doorLever.transform.position.x, doorLever.transform.position.y, doorLever.transform.position.x + 10, doorLever.transform.position.y));
			arahDoorLever = string.Empty;
			doorLeverX = -1;
			doorLeverY = -1;

            laserLever.transform.position = new Vector3(-870, -425, laserLever.transform.position.z);
            laserLever.transform.eulerAngles = new Vector3(0f, 0f, getDegree (laserLever.transform.position.x, laserLever.transform.position.y, laserLever.transform.position.x + 10, laserLever.transform.position.y));
			arahLaserLever = string.Empty;
			laserLeverX = -1;
			laserLeverY = -1;

            // Both map and saveMap are zeroed and every mapObj slot is dropped, so a save right
            // after clearing writes an all-zero mapping and no cell-based details.
            for (int i = 0; i < l; i++) {
				for (int j = 0; j < p; j++) {
					map [i, j] = saveMap [i, j] = 0;
                    mapObj[i, j] = null;
				}
			}

			// reset runs only after the grids are empty; the item and shadow counters and onClear
			// are set after it returns.
			reset ();
            idxItem = 0;
            idxShadow = 0;
            onClear = false;
		}
	}

    //============================ save map =================================================//
    private void saveGame(IUIObject obj)
    {
		// Stays -1 unless dataLevel already holds an entry whose levelGame equals the current
		// level.
		int position = -1;

		if (!startPlay) {
			saveBut.playAnimCode (0);

            SusunanSoal.LevelDetail levelDetail = new SusunanSoal.LevelDetail();
            levelDetail.mapping = new List<int>();
            
            List<SusunanSoal.LevelDetail.WolfDetail> wolves = new List<SusunanSoal.LevelDetail.WolfDetail>();
            // One detail object of each kind is made up front; the loops below replace it with a
            // fresh one only when the matching InGame list holds more than one object, otherwise
            // this same object is filled and added.
            SusunanSoal.LevelDetail.WolfDetail wolf = new SusunanSoal.LevelDetail.WolfDetail();
            wolf.patroliPathX = new List<int>();
            wolf.patroliPathY = new List<int>();

            List<SusunanSoal.LevelDetail.FanDetail> fans = new List<SusunanSoal.LevelDetail.FanDetail>();
            SusunanSoal.LevelDetail.FanDetail fan = new SusunanSoal.LevelDetail.FanDetail();
            
            List<SusunanSoal.LevelDetail.SpringDetail> springs = new List<SusunanSoal.LevelDetail.SpringDetail>();
            SusunanSoal.LevelDetail.SpringDetail spring = new SusunanSoal.LevelDetail.SpringDetail();
           
            List<SusunanSoal.LevelDetail.PortalDetail> portals = new List<SusunanSoal.LevelDetail.PortalDetail>();
            SusunanSoal.LevelDetail.PortalDetail portal = new SusunanSoal.LevelDetail.PortalDetail();
           
            List<SusunanSoal.LevelDetail.EscalatorDetail> escalators = new List<SusunanSoal.LevelDetail.EscalatorDetail>();
            SusunanSoal.LevelDetail.EscalatorDetail escalator = new SusunanSoal.LevelDetail.EscalatorDetail();
           
            List<SusunanSoal.LevelDetail.LaserDetail> lasers = new List<SusunanSoal.LevelDetail.LaserDetail>();
            SusunanSoal.LevelDetail.LaserDetail laser = new SusunanSoal.LevelDetail.LaserDetail();
            
            List<SusunanSoal.LevelDetail.ScoutDetail> scouts = new List<SusunanSoal.LevelDetail.ScoutDetail>();
            SusunanSoal.LevelDetail.ScoutDetail scout = new SusunanSoal.LevelDetail.ScoutDetail();
            
            List<SusunanSoal.LevelDetail.WallDetail> walls = new List<SusunanSoal.LevelDetail.WallDetail>();
            SusunanSoal.LevelDetail.WallDetail wall = new SusunanSoal.LevelDetail.WallDetail();

            // Header values come from the editor's current mode, background type and level number.
            levelDetail.tipeLatar = gameMode;
            levelDetail.jenisLatar = jenisLatar;
            levelDetail.levelGame = level;

            // Cells are read row by row, so cell (i, j) lands at mapping index i * p + j; with p =
            // 10, cell (2, 3) is entry 23.
            for (int i = 0; i < l; i++)
            {
				for (int j = 0; j < p; j++)
                {
					levelDetail.mapping.Add(map[i, j]);

					if (map [i, j] == 12) {
						// The spring, portal and escalator cases share one pattern: find the
						// InGame entry whose GameObject is the object stored in this cell and copy
						// its data; if none matches, the record is added with whatever values it
						// already holds.
						if (springInGame.Count > 1)
                        {
							spring = new SusunanSoal.LevelDetail.SpringDetail ();
						}

						for (int k = 0; k < springInGame.Count; k++) {
							if (mapObj[i, j] == springInGame [k].gameObject) {
								spring.arahSpring = springInGame [k].gameObject.GetComponent<extraItems_script> ().arahExtraItem;
								break;
							}
						}

						springs.Add (spring);
					} else if (map [i, j] == 13) {
						if (portalInGame.Count > 1)
                        {
							portal = new SusunanSoal.LevelDetail.PortalDetail ();
						}

						for (int k = 0; k < portalInGame.Count; k++) {
							if (mapObj[i, j] == portalInGame [k].gameObject) {
								portal.portalX = portalInGame [k].gameObject.GetComponent<extraItems_script> ().koorPortalX;
								portal.portalY = portalInGame [k].gameObject.GetComponent<extraItems_script> ().koorPortalY;
								break;
							}
						}

						portals.Add (portal);
					} else if (map [i, j] == 14) {
						if (escalatorInGame.Count > 1)
                        {
							escalator = new SusunanSoal.LevelDetail.EscalatorDetail ();
						}

						for (int k = 0; k < escalatorInGame.Count; k++) {
							if (mapObj[i, j] == escalatorInGame [k].gameObject) {
								escalator.arahEscalator = escalatorInGame [k].gameObject.GetComponent<extraItems_script> ().arahExtraItem;
								break;
							}
						}

						escalators.Add (escalator);
					} else if (map [i, j] == 17) {
						if (wolfInGame.Count > 1)
                        {
							wolf = new SusunanSoal.LevelDetail.WolfDetail ();
							wolf.patroliPathX = new List<int> ();
							wolf.patroliPathY = new List<int> ();
						}
						
                        // mapObj at this cell must hold an object with wolf_script, since its
                        // components are read without a null check.
                        wolf.arahPandangWolf = mapObj [i, j].GetComponent<wolf_script> ().tempArahWolf;
						if (mapObj [i, j].GetComponent<wolf_script> ().patroli.Count > 0) {
							for (int k = 0; k < mapObj [i, j].GetComponent<wolf_script> ().patroli.Count; k++)
                            {
								UIButtonMaxi btn = mapObj [i, j].GetComponent<wolf_script> ().patroli [k];
								// A patrol button's screen position becomes a tile index: x adds
								// xLatarNow, y subtracts yLatarNow, then the absolute value is
								// divided by the tile size and truncated; taking a tile size of
								// 100 just as an example, x = -450 with xLatarNow = 900 gives 450
								// / 100 = 4.
								int x = (int)(Mathf.Abs (btn.transform.position.x + xLatarNow) / ConstantScript.tileSize);
								int y = (int)(Mathf.Abs (btn.transform.position.y - yLatarNow) / ConstantScript.tileSize);
								wolf.patroliPathX.Add (x);
								wolf.patroliPathY.Add (y);
							}
						}

						wolves.Add (wolf);
					} else if (map [i, j] == 19 && i > 0 && j > 0
						&& i < l - 1 && j < p - 1) {
						// Only walls strictly inside the grid get a detail record; walls on the
						// first or last row or column are kept only as code 19 in mapping.
						wall = new SusunanSoal.LevelDetail.WallDetail ();
						// Euler angles come back in the 0 to 360 range and the cast truncates, so
						// 89.9 is stored as 89.
						wall.rotateZ = (int)mapObj [i, j].transform.eulerAngles.z;
						walls.Add (wall);
					}
				}
			}

			// Fans, lasers and scouts are taken from their InGame lists rather than from the grid,
			// so their saved order is list order and their coordinates come from each script's own
			// fields.
			if (fanInGame.Count > 0)
            {
				for (int i = 0; i < fanInGame.Count; i++)
                {
					if (fanInGame.Count > 1)
                    {
						fan = new SusunanSoal.LevelDetail.FanDetail ();
					}
					fan.ArahAngin = fanInGame [i].gameObject.GetComponent<fan_script> ().arahFan;
					fan.fanX = fanInGame [i].gameObject.GetComponent<fan_script> ().koorFanX;
					fan.fanY = fanInGame [i].gameObject.GetComponent<fan_script> ().koorFanY;
					fans.Add (fan);
				}
			}

			if (laserInGame.Count > 0) {
				for (int i = 0; i < laserInGame.Count; i++)
                {
					if (laserInGame.Count > 1)
                    {
						laser = new SusunanSoal.LevelDetail.LaserDetail ();
					}
					laser.arahLaser = laserInGame [i].gameObject.GetComponent<laser_script> ().arahLaser;
					laser.laserX = laserInGame [i].gameObject.GetComponent<laser_script>().laserX;
					laser.laserY = laserInGame [i].gameObject.GetComponent<laser_script>().laserY;
					lasers.Add (laser);
				}
			}

            if (scoutInGame.Count > 0)
            {
                for (int i = 0; i < scoutInGame.Count; i++)
                {
                    if (scoutInGame.Count > 1)
                    {
                        scout = new SusunanSoal.LevelDetail.ScoutDetail();
                    }
                    scout.arahScout = scoutInGame[i].gameObject.GetComponent<scout_script>().arahScout;
                    scout.scoutX = scoutInGame[i].gameObject.GetComponent<scout_script>().scoutX;
                    scout.scoutY = scoutInGame[i].gameObject.GetComponent<scout_script>().scoutY;
                    scouts.Add(scout);
                }
            }
			
			// Door, lever and swine values are copied as they stand, including -1 and empty
			// strings when an object was never placed.
			levelDetail.arahPandangSwine = tempArahSwine;
			levelDetail.koorXPintu = koorPintuX;
			levelDetail.koorYPintu = koorPintuY;
			levelDetail.arahMenujuPintu = arahkePintu;
            levelDetail.pintuTertutup = doorClosed;
            levelDetail.koorXTuasPintu = doorLeverX;
			levelDetail.koorYTuasPintu = doorLeverY;
			levelDetail.arahTuasPintu = arahDoorLever;
            levelDetail.koorXTuasLaser = laserLeverX;
            levelDetail.koorYTuasLaser = laserLeverY;
            levelDetail.arahTuasLaser = arahLaserLever;

			// The detail lists are emptied before the collected records are added, so every list
			// starts from zero entries.
			levelDetail.dataWolf.Clear ();
			levelDetail.dataFan.Clear ();
			levelDetail.dataSpring.Clear ();
			levelDetail.dataPortal.Clear ();
			levelDetail.dataEscalator.Clear ();
			levelDetail.dataLaser.Clear ();
            levelDetail.dataScout.Clear();
            levelDetail.dataWall.Clear ();

			// The first stored level with the same number is the one that gets replaced; any later
			// duplicate is left as it is.
			for (int m = 0; m < gameSaveLoad._DataSoal.dataLevel.Count; m++)
            {
				if (gameSaveLoad._DataSoal.dataLevel [m].levelGame == level) {
					position = m;
					break;
				}
			}

			if (position == -1) {
				// The new record is appended, so dataLevel's last index is the entry just added
				// and each loop below fills that entry.
				gameSaveLoad._DataSoal.dataLevel.Add (levelDetail);

				for (int m = 0; m < wolves.Count; m++)
                {
					gameSaveLoad._DataSoal.dataLevel [gameSaveLoad._DataSoal.dataLevel.Count - 1].dataWolf.Add (wolves [m]);
				}

				for (int m = 0; m < fans.Count; m++)
                {
					gameSaveLoad._DataSoal.dataLevel [gameSaveLoad._DataSoal.dataLevel.Count - 1].dataFan.Add (fans [m]);
				}

				for (int m = 0; m < springs.Count; m++)
                {
					gameSaveLoad._DataSoal.dataLevel [gameSaveLoad._DataSoal.dataLevel.Count - 1].dataSpring.Add (springs [m]);
				}

				for (int m = 0; m < portals.Count; m++)
                {
					gameSaveLoad._DataSoal.dataLevel [gameSaveLoad._DataSoal.dataLevel.Count - 1].dataPortal.Add (portals [m]);
				}

				for (int m = 0; m < escalators.Count; m++)
                {
					gameSaveLoad._DataSoal.dataLevel [gameSaveLoad._DataSoal.dataLevel.Count - 1].dataEscalator.Add (escalators [m]);
				}

				for (int m = 0; m < lasers.Count; m++)
                {
					gameSaveLoad._DataSoal.dataLevel [gameSaveLoad._DataSoal.dataLevel.Count - 1].dataLaser.Add (lasers [m]);
				}

                for (int m = 0; m < scouts.Count; m++)
                {
                    gameSaveLoad._DataSoal.dataLevel[gameSaveLoad._DataSoal.dataLevel.Count - 1].dataScout.Add(scouts[m]);
                }

				for (int m = 0; m < walls.Count; m++)
                {
					gameSaveLoad._DataSoal.dataLevel [gameSaveLoad._DataSoal.dataLevel.Count - 1].dataWall.Add (walls [m]);
				}
			} else {
				// The stored entry is replaced by the new record, whose lists were emptied above.
				gameSaveLoad._DataSoal.dataLevel [position] = levelDetail;

				for (int m = 0; m < wolves.Count; m++) {
					// Each record m ends up at index m: it is appended when the list holds exactly
					// m entries and written over index m otherwise, which keeps the saved order
					// the same as the collection order.
					if (gameSaveLoad._DataSoal.dataLevel [position].dataWolf.Count == m) {
						gameSaveLoad._DataSoal.dataLevel [position].dataWolf.Add (wolves [m]);
					} else {
						gameSaveLoad._DataSoal.dataLevel [position].dataWolf [m] = wolves [m];
					}
				}

				for (int m = 0; m < fans.Count; m++) {
					if (gameSaveLoad._DataSoal.dataLevel [position].dataFan.Count == m) {
						gameSaveLoad._DataSoal.dataLevel [position].dataFan.Add (fans [m]);
					} else {
						gameSaveLoad._DataSoal.dataLevel [position].dataFan [m] = fans [m];
					}
				}

				for (int m = 0; m < springs.Count; m++) {
					if (gameSaveLoad._DataSoal.dataLevel [position].dataSpring.Count == m) {
						gameSaveLoad._DataSoal.dataLevel [position].dataSpring.Add (springs [m]);
					} else {
						gameSaveLoad._DataSoal.dataLevel [position].dataSpring [m] = springs [m];
					}
				}

				for (int m = 0; m < portals.Count; m++) {
					if (gameSaveLoad._DataSoal.dataLevel [position].dataPortal.Count == m) {
						gameSaveLoad._DataSoal.dataLevel [position].dataPortal.Add (portals [m]);
					} else {
						gameSaveLoad._DataSoal.dataLevel [position].dataPortal [m] = portals [m];
					}
				}

				for (int m = 0; m < escalators.Count; m++) {
					if (gameSaveLoad._DataSoal.dataLevel [position].dataEscalator.Count == m) {
						gameSaveLoad._DataSoal.dataLevel [position].dataEscalator.Add (escalators [m]);
					} else {
						gameSaveLoad._DataSoal.dataLevel [position].dataEscalator [m] = escalators [m];
					}
				}

				for (int m = 0; m < lasers.Count; m++) {
					if (gameSaveLoad._DataSoal.dataLevel [position].dataLaser.Count == m) {
						gameSaveLoad._DataSoal.dataLevel [position].dataLaser.Add (lasers [m]);
					} else {
						gameSaveLoad._DataSoal.dataLevel [position].dataLaser [m] = lasers [m];
					}
				}

                for (int m = 0; m < scouts.Count; m++)
                {
                    if (gameSaveLoad._DataSoal.dataLevel[position].dataScout.Count == m)
                    {
                        gameSaveLoad._DataSoal.dataLevel[position].dataScout.Add(scouts[m]);
                    }
                    else
                    {
                        gameSaveLoad._DataSoal.dataLevel[position].dataScout[m] = scouts[m];
                    }
                }

                for (int m = 0; m < walls.Count; m++) {
					if (gameSaveLoad._DataSoal.dataLevel [position].dataWall.Count == m) {
						gameSaveLoad._DataSoal.dataLevel [position].dataWall.Add (walls [m]);
					} else {
						gameSaveLoad._DataSoal.dataLevel [position].dataWall [m] = walls [m];
					}
				}
			}

			// The merged level list is written only after every list has been filled, so Save sees
			// the complete record.
			gameSaveLoad.Save ();
		}
	}

    private void cekStrLatar()
    {
        // gameMode 1 has three background types and gameMode 2 has two; any other pair leaves
        // namaLatarLantai and namaLatarDinding unchanged from their last values.
        if (gameMode == 1)
        {
            if (jenisLatar == 1)
            {
                namaLatarLantai = "latar_kecil-kayu-lantai";
                namaLatarDinding = "latar_kecil-kayu-dinding";
            }
            else if (jenisLatar == 2)
            {
                namaLatarLantai = "latar_kecil-lantai";
                namaLatarDinding = "latar_kecil-dinding";
            }
            else if (jenisLatar == 3)
            {
                namaLatarLantai = "latar_kecil-warehouse-lantai";
                namaLatarDinding = "latar_kecil-warehouse-dinding";
            }
        }
        else if (gameMode == 2)
        {
            // The same jenisLatar number gives different asset names here than under gameMode 1,
            // so both values must be set before this method is called.
            if (jenisLatar == 1)
            {
                namaLatarLantai = "latar_besar-lantai";
                namaLatarDinding = "latar_besar-dinding";
            }
            else if (jenisLatar == 2)
            {
                namaLatarLantai = "latar_besar-dungeon-lantai";
                namaLatarDinding = "latar_besar-dungeon-dinding";
            }
        }
    }
}
