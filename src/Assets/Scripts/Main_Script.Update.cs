/*
 * Runs every frame and drives the interactive loop. It finishes button-press animations, toggles
 * zoom on the Z key and turns arrow keys into a one-step path for the swine. It also handles
 * pointer drags: while the pointer is held it moves the object chosen by a mode flag (dragJalur,
 * blhMove, moveSwine, moveDoor, moveDoorLever, moveLaserLever). On release it hands the drawn path
 * to cekJalur or to a wolf's patroli list, or it snaps the dropped object onto the inner grid
 * emptyObj or the border ring secEmptyObj and records it in map, mapObj and the per-type lists.
 * Each release handler clears its own flag first, so a drop is processed once.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;


public partial class Main_Script : MonoBehaviour {

	/// <summary>
	/// The stages are separate if-blocks, so several of them can act in the same frame. Only the
	/// pointer stage is split into a held branch (onDown) and a released branch (onUp), and it runs
	/// last.
	/// </summary>
	void Update () {
		// The press animation has two stages timed from befAnimatingTime with the real clock, so
		// it does not depend on Time.timeScale.
		if(isAnimasi){
			// After 0.1 s the button switches to frame 1 once. The else-if below is reached only
			// while this condition fails, that is, before 0.1 s or once the frame has left 0.
			if(Time.realtimeSinceStartup-befAnimatingTime > 0.1f && clickedButton.GetCurrentFrame() == 0){
				if(clickedButton.GetCurrentFrame() == 0){
					clickedButton.gotoAndStop(1);
				}
			}
			else if(Time.realtimeSinceStartup-befAnimatingTime > 0.2f){
				if(clickedButton.GetCurrentFrame() == 1){
					clickedButton.gotoAndStop(0);
					// The action is chosen by comparing clickedButton with each known button:
					// optionBut and ach call getReadyOpt and getReadyAch, and backOpt and backAch
					// destroy objOpt and ObjAch.
					if(clickedButton == optionBut){
						getReadyOpt();
					}
					else if(clickedButton == ach){
						getReadyAch();
					}
					else if(clickedButton == backOpt){
						Destroy(objOpt);
					}
					else if(clickedButton == backAch){
						Destroy(ObjAch);
					}
					// Clearing both fields ends the animation, so this block is skipped next
					// frame. clickedButton must be set again together with isAnimasi before
					// another run, because the checks above dereference it.
					isAnimasi = false;
					clickedButton = null;
				}
			}
		}		

		// Z-key zoom is only read in gameMode 2 while onPlay holds. Holding Z zooms out and
		// releasing it zooms back in.
		if(gameMode == 2){
			if(onPlay){
				if(Input.GetKeyDown("z")){
					// zoomWithKeyDown marks that this zoom came from the key. A release therefore
					// only undoes a zoom the key started, and a zoom already running (isZooming)
					// is not started twice.
					if(!isZooming && !zoomWithKeyDown){
						zoomWithKeyDown = true;
						zoomOut();
					}
				}
				else if(Input.GetKeyUp("z")){
					if(isZooming && zoomWithKeyDown){
						zoomWithKeyDown = false;
						zoomIn();
					}
				}
			}
		}

		// Arrow input is read only while blhKlik is set, no zoom is running and onPlay holds.
		// GetKey is true on every frame a key is held, so a held arrow re-enters this block each
		// frame that blhKlik is still true.
		if(blhKlik){
			if(!isZooming){
				if(onPlay){
					// The order of the branches sets the priority when several arrows are held: up
					// wins over down, down over left, and left over right.
					if(Input.GetKey(KeyCode.UpArrow)){
						// Each arrow branch rebuilds jalur from scratch with a single target and
						// resets idx to 0 and tmp to 1 before cekJalur reads them.
						idx = 0;
						tmp = 1;
						jalur.Clear();

						// A step is allowed when the swine's rounded y differs from yLatarNow and
						// koorSwineY is above 0. The target is emptyObj[koorSwineY-1, koorSwineX],
						// so the up arrow lowers the first index. keyPress and arrow feed the
						// release tracking below, and the repeating quietSwine call is cancelled
						// while moving.
						if(Mathf.Round(swine.transform.position.y) != yLatarNow && koorSwineY > 0){
							keyPress = true;
							arrow = "up";
							CancelInvoke("quietSwine");
							// Example: from cell (3, 2) the target is emptyObj[2, 2].
							jalur.Add(emptyObj[koorSwineY-1,koorSwineX]);
							cekJalur();
						}
						else if(koorSwineY == koorPintuY && koorSwineX == koorPintuX && arahkePintu == "atas"){
							jalur.Add(door);
							cekJalur();
						}
						else if(koorSwineY == doorLeverY && koorSwineX == doorLeverX && arahDoorLever == "bawah"){
							if(doorLever.GetCurrentFrame() == 0){
								jalur.Add (doorLever);
								cekJalur();
							}
							else{
								// 180 degrees is the angle the swine drop code reads back as
								// "atas", so the swine faces the lever side.
								swine.transform.eulerAngles = new Vector3(0,0,180);
								cekArahSwine = "";
							}
						}
						else{
							blhKlik = false;
							swine.transform.eulerAngles = new Vector3(0,0,180);
							swine.playAnimCode("dorong");

							if(this != null){
								StartCoroutine(delayPush());
							}
						}
					}
					else if(Input.GetKey(KeyCode.DownArrow)){
						idx = 0;
						tmp = 1;
						jalur.Clear();
						
						// Example: from (3, 2) the target is emptyObj[4, 2], provided 3 < l-1.
						if(Mathf.Round(swine.transform.position.y) != yLimitLatar && koorSwineY < l-1){
							keyPress = true;
							arrow = "down";
							CancelInvoke("quietSwine");
							jalur.Add(emptyObj[koorSwineY+1,koorSwineX]);
							cekJalur();
						}
						else if(koorSwineY == koorPintuY && koorSwineX == koorPintuX && arahkePintu == "bawah"){
							jalur.Add(door);
							cekJalur();
						}
						else if(koorSwineY == doorLeverY && koorSwineX == doorLeverX && arahDoorLever == "atas"){
							if(doorLever.GetCurrentFrame() == 0){
								jalur.Add (doorLever);
								cekJalur();
							}
							else{
								// Rotation 0 is the angle the drop code maps to "bawah".
								swine.transform.eulerAngles = new Vector3(0,0,0);
								cekArahSwine = "";
							}
						}
						else{
							blhKlik = false;
							swine.transform.eulerAngles = new Vector3(0,0,0);
							swine.playAnimCode("dorong");

							if(this != null){
								StartCoroutine(delayPush());
							}
						}
					}
					else if(Input.GetKey(KeyCode.LeftArrow)){
						idx = 0;
						tmp = 1;
						jalur.Clear();

						if(Mathf.Round(swine.transform.position.x) != -1*xLatarNow && koorSwineX > 0){
							keyPress = true;
							arrow = "left";
							CancelInvoke("quietSwine");
							// Example: from (3, 2) the target is emptyObj[3, 1].
							jalur.Add(emptyObj[koorSwineY,koorSwineX-1]);
							cekJalur();
						}
						else if(koorSwineY == koorPintuY && koorSwineX == koorPintuX && arahkePintu == "kiri"){
							jalur.Add (door);
							cekJalur();
						}
						else if(koorSwineY == doorLeverY && koorSwineX == doorLeverX && arahDoorLever == "kanan"){
							if(doorLever.GetCurrentFrame() == 0){
								jalur.Add (doorLever);
								cekJalur();
							}
							else{
								swine.transform.eulerAngles = new Vector3(0,0,270);
								cekArahSwine = "";
							}
						}
						else{
							blhKlik = false;
							swine.transform.eulerAngles = new Vector3(0,0,270);
							swine.playAnimCode("dorong");

							if(this != null){
								StartCoroutine(delayPush());
							}
						}
					}
					else if(Input.GetKey(KeyCode.RightArrow)){
						idx = 0;
						tmp = 1;
						jalur.Clear();

						if(Mathf.Round(swine.transform.position.x) != xLimitLatar && koorSwineX < p-1){
							keyPress = true;
							arrow = "right";
							CancelInvoke("quietSwine");
							// Example: from (3, 2) the target is emptyObj[3, 3].
							jalur.Add(emptyObj[koorSwineY,koorSwineX+1]);
							cekJalur();
						}
						else if(koorSwineY == koorPintuY && koorSwineX == koorPintuX && arahkePintu == "kanan"){
							jalur.Add(door);
							cekJalur();
						}
						else if(koorSwineY == doorLeverY && koorSwineX == doorLeverX && arahDoorLever == "kiri"){
							if(doorLever.GetCurrentFrame() == 0){
								jalur.Add (doorLever);
								cekJalur();
							}
							else{
								swine.transform.eulerAngles = new Vector3(0,0,90);
								cekArahSwine = "";
							}
						}
						else{
							blhKlik = false;
							swine.transform.eulerAngles = new Vector3(0,0,90);
							swine.playAnimCode("dorong");

							if(this != null){
								StartCoroutine(delayPush());
							}
						}
					}
				}
			}
		}

		// keyPress stays true from the first step until the arrow named in arrow is released.
		// Unity accepts "up", "down", "left" and "right" as key names, so GetKeyUp(arrow) tests
		// the matching arrow key. Pressing another arrow meanwhile renames arrow, so only
		// releasing the most recently pressed arrow ends the hold.
		if(keyPress){
			if(Input.GetKeyUp(arrow)){
				keyPress = false;
				arrow = "";
			}	
			else if(Input.GetKeyDown(KeyCode.UpArrow)){
				arrow = "up";
			}	
			else if(Input.GetKeyDown(KeyCode.DownArrow)){
				arrow = "down";
			}
			else if(Input.GetKeyDown(KeyCode.LeftArrow)){
				arrow = "left";
			}
			else if(Input.GetKeyDown(KeyCode.RightArrow)){
				arrow = "right";
			}
		}	//--> untuk tangkep yang button atas-bawah-kiri-kanan udah dilepasin apa belum --> supaya ga ada bug

		// This branch runs while onDown() holds. Each position update converts Input.mousePosition
		// to world space through cam and keeps the dragged object's own z.
		if(onDown()){

			if(dragJalur){
				Vector3 posMouse = cam.ScreenToWorldPoint(Input.mousePosition);
				// check follows the pointer at z 850 and serves as the probe for which cell the
				// pointer is over.
				check.transform.position = new Vector3(posMouse.x,posMouse.y,850);
				// A cell is appended only when jalur already holds a start entry and modePatroli
				// is off, so in patrol mode nothing is added here.
				if(jalur.Count > 0){
					if(!modePatroli){
						// The pointer must be in a different checkMatrix cell from the last path
						// entry on either axis, or the last entry must be doorLever. Example: the
						// last entry is in column 3 and the pointer enters column 4, so akhirDrag
						// takes the pointer position and addJalur starts as a coroutine.
						if(checkMatrix(check.transform.position.x,"x") != checkMatrix(jalur[(jalur.Count-1)].transform.position.x,"x") || checkMatrix(check.transform.position.y,"y") != checkMatrix(jalur[(jalur.Count-1)].transform.position.y,"y") || jalur[jalur.Count-1] == doorLever){
							akhirDrag = check.transform.position;
							StartCoroutine(addJalur());
						}
					}
				}
			}

			// The held-object modes form an else-if chain, so at most one object follows the
			// pointer. blhMove moves the most recently added item, item[idxItem-1].
			if(blhMove){
				Vector3 posMouse = cam.ScreenToWorldPoint(Input.mousePosition);
				if(item[idxItem-1] != null){
					// The null test skips the move when that slot holds no item.
					item[idxItem-1].transform.position = new Vector3(posMouse.x,posMouse.y,item[idxItem-1].transform.position.z);
				}
			}
			else if(moveSwine){
				Vector3 posMouse = cam.ScreenToWorldPoint(Input.mousePosition);
				swine.transform.position = new Vector3(posMouse.x,posMouse.y,swine.transform.position.z);
			}
			else if(moveDoor){
				Vector3 posMouse = cam.ScreenToWorldPoint(Input.mousePosition);
				door.transform.position = new Vector3(posMouse.x,posMouse.y,door.transform.position.z);
			}
			else if(moveDoorLever){
				Vector3 posMouse = cam.ScreenToWorldPoint(Input.mousePosition);
				doorLever.transform.position = new Vector3(posMouse.x,posMouse.y,doorLever.transform.position.z);
			}
			else if(moveLaserLever){
				Vector3 posMouse = cam.ScreenToWorldPoint(Input.mousePosition);
				laserLever.transform.position = new Vector3(posMouse.x,posMouse.y,laserLever.transform.position.z);
			}
		}
		else if(onUp()){

			if(dragJalur){
				dragJalur = false;
				// Ending a path drag hides the probe object check.
				check.Hide(true);

				// jika path terjadi
				if(jalur.Count > 1){
					blhKlik = true;
					idx = 1;
					tmp = 1;
					if(!modePatroli){
						cekJalur(); //move swine
					}
					else{
						// In modePatroli the drawn cells are appended to the selected wolf's
						// patroli list. The wolf's own cell emptyObj[koorWolfY, koorWolfX] is
						// added first unless jalur already starts there, so the appended segment
						// begins at the wolf.
						if(!wrongWay){
							if(jalur.Count > 0){
								if(jalur[0] != emptyObj[wolfSelected.GetComponent<wolf_script>().koorWolfY, wolfSelected.GetComponent<wolf_script>().koorWolfX]){
									wolfSelected.GetComponent<wolf_script>().patroli.Add(emptyObj[wolfSelected.GetComponent<wolf_script>().koorWolfY, wolfSelected.GetComponent<wolf_script>().koorWolfX]);
								}
								for(int i = 0; i < jalur.Count; i++){
									wolfSelected.GetComponent<wolf_script>().patroli.Add(jalur[i]);
								}
							}
						}
						else{
							wolfSelected.GetComponent<wolf_script>().patroli.Clear();
							for(int i = 0; i < wolfSelected.GetComponent<wolf_script>().patrolLine.Count; i++){
								if(wolfSelected.GetComponent<wolf_script>().patrolLine[i] != null){
									Destroy(wolfSelected.GetComponent<wolf_script>().patrolLine[i].gameObject);
								}
							}
						}
					}
				}
				//jika path belum terjadi
				else{
					// A drag of one entry or none counts as no path. Outside patrol mode blhKlik
					// is restored and quietSwine is scheduled with InvokeRepeating, first after 5
					// s and then every 7 s; each arrow-key step cancels it again with
					// CancelInvoke.
					if(!modePatroli){
						blhKlik = true;
						InvokeRepeating("quietSwine",5,7);
					}
				}
			}

			// This handles dropping an item. alpha is local, so portal frame numbering restarts at
			// 0 on every drop.
			if(blhMove){
				blhMove = false;
				ketemu = false;
				int alpha = 0;
				// Every type other than 15, 21 and 22 goes on the inner grid emptyObj. Those three
				// use the border ring further down.
				if(getTipeItem != 15 && getTipeItem != 21 && getTipeItem != 22){
					for (int i = 0; i < l; i++) {
						for (int j = 0; j < p; j++) {
							if(item[idxItem-1] != null){
								// The item counts as over cell (i, j) when it lies within 64 units
								// of the cell centre on both axes. The bounds are inclusive, so a
								// point on a shared boundary matches whichever cell comes first in
								// row-major order.
								if(item[idxItem-1].transform.position.x >= emptyObj[i,j].transform.position.x - 64){
									if(item[idxItem-1].transform.position.x <= emptyObj[i,j].transform.position.x + 64){
										if(item[idxItem-1].transform.position.y >= emptyObj[i,j].transform.position.y - 64){
											if(item[idxItem-1].transform.position.y <= emptyObj[i,j].transform.position.y + 64){
												// A free cell (map value 0) takes the item. It is
												// snapped to the cell centre, map stores the type
												// code, mapObj stores the object, and the
												// type-specific setup follows.
												if(map[i,j] == 0){
													item[idxItem-1].transform.position = new Vector3(emptyObj[i,j].transform.position.x,emptyObj[i,j].transform.position.y,item[idxItem-1].transform.position.z); 
													
													map[i,j] = getTipeItem;
													mapObj[i,j] = item[idxItem-1].gameObject;	

													// Type 12 starts with arahExtraItem "atas" and type
													// 14 with "kanan". On an occupied cell these types
													// are taken out of springInGame and escalatorInGame.
													if(getTipeItem == 12){
														item[idxItem-1].gameObject.GetComponent<extraItems_script>().arahExtraItem = "atas";
													}
													else if(getTipeItem == 13){ //--> utk tipe portalnya

														List<int> tmpAlpha = new List<int>();
														bool ada = false;

														// Pairing runs when portalInGame holds an even count
														// of at least 2, meaning the portal just placed
														// completes a pair with the one before it. The
														// earlier portal's target is set to this cell (j,
														// i), and the new portal's target is the earlier
														// portal's cell worked out from its world position.
														if(portalInGame.Count%2 == 0 && portalInGame.Count > 1){
															portalInGame[(portalInGame.Count-2)].gameObject.GetComponent<extraItems_script>().koorPortalX = j;
															portalInGame[(portalInGame.Count-2)].gameObject.GetComponent<extraItems_script>().koorPortalY = i;

															// The column is |x + xLatarNow| / tileSize and the
															// row is |y - yLatarNow| / tileSize, cast to int.
															// For instance, with x + xLatarNow = -300 and
															// tileSize 128, the column is 300 / 128 = 2.
															portalInGame[(portalInGame.Count-1)].gameObject.GetComponent<extraItems_script>().koorPortalX = (int)Mathf.Abs(portalInGame[(portalInGame.Count-2)].transform.position.x + xLatarNow)/ConstantScript.tileSize;
															portalInGame[(portalInGame.Count-1)].gameObject.GetComponent<extraItems_script>().koorPortalY = (int)Mathf.Abs(portalInGame[(portalInGame.Count-2)].transform.position.y - yLatarNow)/ConstantScript.tileSize;

															if(alpha < 5){
																// Each portal k from index 1 that is not yet in
																// tmpAlpha is matched with the first portal x
																// standing on k's target cell. Both get animation
																// frame alpha, and alpha then rises. Example: with
																// pairs A-B and C-D, k=1 (B) finds A and both get
																// frame 0, k=2 (C) finds D and both get frame 1, and
																// k=3 is skipped because it is already recorded.
																for(int k = 1; k < portalInGame.Count; k++){
																	ada = false;
																	for(int m = 0; m < tmpAlpha.Count; m++){
																		if(tmpAlpha[m]==k){
																			ada = true;
																			break;
																		}
																	}
																	if(!ada){
																		for(int x = 0; x < portalInGame.Count; x++){
																			if(portalInGame[k].gameObject.GetComponent<extraItems_script>().koorPortalX == (int)Mathf.Abs(portalInGame[x].transform.position.x + xLatarNow)/ConstantScript.tileSize && portalInGame[k].gameObject.GetComponent<extraItems_script>().koorPortalY == (int)Mathf.Abs(portalInGame[x].transform.position.y - yLatarNow)/ConstantScript.tileSize){
																				tmpAlpha.Add(k); //-->simpen angka "k" ke dlm tmp
																				tmpAlpha.Add(x); //-->simpen angka "x" ke dlm tmp
																				portalInGame[k].gotoAndStop(alpha);
																				portalInGame[x].gotoAndStop(alpha);

																				alpha++;
																				break; //--> keluar dr for ini jika ketemu
																			}
																		}
																	}
																}
															}
														}
													}
													else if(getTipeItem == 14){
														item[idxItem-1].gameObject.GetComponent<extraItems_script>().arahExtraItem = "kanan";
													}
													else if(getTipeItem == 17){
														// Type 17 is set up through wolf_script: arahWolf
														// and tempArahWolf both start as "bawah", and the
														// wolf stores its cell as koorWolfY=i and
														// koorWolfX=j, which the patrol code above reads.
														mapObj[i,j].GetComponent<wolf_script>().arahWolf = mapObj[i,j].GetComponent<wolf_script>().tempArahWolf = "bawah";
														mapObj[i,j].GetComponent<wolf_script>().koorWolfY = i;
														mapObj[i,j].GetComponent<wolf_script>().koorWolfX = j;
													}
													else if(getTipeItem == 18 || getTipeItem == 19){
														// Types 18 and 19 stay only on an edge cell that is
														// not a corner. Type 18 also needs the inward
														// neighbour free, marks it -18 and shifts 32 units
														// toward it, while type 19 shifts 32 units outward.
														// The rotation depends on the edge: 270 on the first
														// row, 90 on the last row, 0 on the first column and
														// 180 on the last column.
														if (i == 0 && j != 0 && j != p-1) {
															if (getTipeItem == 18) {
																if (map [i + 1, j] == 0) {
																	map [i + 1, j] = -18;
																	mapObj [i, j].transform.position = new Vector3 (mapObj [i, j].transform.position.x, mapObj [i, j].transform.position.y - 32, mapObj [i, j].transform.position.z);
																} else {
																	// If the neighbour is taken, the placement is
																	// undone: the cell is cleared, the object destroyed
																	// and idxItem lowered. mapObj is then null, which is
																	// why the rotation below checks for null.
																	map [i, j] = 0;
																	mapObj [i, j] = null;
																	Destroy (item [idxItem - 1].gameObject);
																	idxItem -= 1;
																}
															} else if (getTipeItem == 19) {
																mapObj [i, j].transform.position = new Vector3 (mapObj [i, j].transform.position.x, mapObj [i, j].transform.position.y + 32, mapObj [i, j].transform.position.z);
															}
															if (mapObj [i, j] != null) {
																mapObj [i, j].transform.eulerAngles = new Vector3 (0, 0, 270);
															}
														} else if (i == l-1 && j != 0 && j != p-1) {
															if (getTipeItem == 18) {
																if (map [i - 1, j] == 0) {
																	map [i - 1, j] = -18;
																	mapObj [i, j].transform.position = new Vector3 (mapObj [i, j].transform.position.x, mapObj [i, j].transform.position.y + 32, mapObj [i, j].transform.position.z);
																} else {
																	map [i, j] = 0;
																	mapObj [i, j] = null;
																	Destroy (item [idxItem - 1].gameObject);
																	idxItem -= 1;
																}
															} else if (getTipeItem == 19) {
																mapObj [i, j].transform.position = new Vector3 (mapObj [i, j].transform.position.x, mapObj [i, j].transform.position.y - 32, mapObj [i, j].transform.position.z);
															}
															if (mapObj [i, j] != null) {
																mapObj [i, j].transform.eulerAngles = new Vector3 (0, 0, 90);
															}
														} else if (j == 0 && i != 0 && i != l-1) {
															if (getTipeItem == 18) {
																if (map [i, j + 1] == 0) {
																	map [i, j + 1] = -18;
																	mapObj [i, j].transform.position = new Vector3 (mapObj [i, j].transform.position.x + 32, mapObj [i, j].transform.position.y, mapObj [i, j].transform.position.z);
																} else {
																	map [i, j] = 0;
																	mapObj [i, j] = null;
																	Destroy (item [idxItem - 1].gameObject);
																	idxItem -= 1;
																}
															} else if (getTipeItem == 19) {
																mapObj [i, j].transform.position = new Vector3 (mapObj [i, j].transform.position.x - 32, mapObj [i, j].transform.position.y, mapObj [i, j].transform.position.z);
															}
															if (mapObj [i, j] != null) {
																mapObj [i, j].transform.eulerAngles = new Vector3 (0, 0, 0);
															}
														} else if (j == p-1 && i != 0 && i != l-1) {
															if (getTipeItem == 18) {
																if (map [i, j - 1] == 0) {
																	map [i, j - 1] = -18;
																	mapObj [i, j].transform.position = new Vector3 (mapObj [i, j].transform.position.x - 32, mapObj [i, j].transform.position.y, mapObj [i, j].transform.position.z);
																} else {
																	map [i, j] = 0;
																	mapObj [i, j] = null;
																	Destroy (item [idxItem - 1].gameObject);
																	idxItem -= 1;
																}
															} else if (getTipeItem == 19) {
																mapObj [i, j].transform.position = new Vector3 (mapObj [i, j].transform.position.x + 32, mapObj [i, j].transform.position.y, mapObj [i, j].transform.position.z);
															}
															if (mapObj [i, j] != null) {
																mapObj [i, j].transform.eulerAngles = new Vector3 (0, 0, 180);
															}
														}
														else if (getTipeItem == 18) {
															map [i, j] = 0;
															mapObj [i, j] = null;
															Destroy (item [idxItem - 1].gameObject);
															idxItem -= 1;
														}
														else if (getTipeItem == 19) {
															// An interior type 19 attaches to the first
															// neighbour holding -18 or 19, checked in the order
															// i-1, i+1, j-1, j+1, and turns and shifts 32 units
															// toward it. Example: -18 at (i-1, j) gives rotation
															// 270 and y+32. With no such neighbour, or on a
															// corner, the item is removed.
															if (i != 0 && i != l-1 && j != 0 && j != p-1) {
																if (map [i - 1, j] == -18 || map [i - 1, j] == 19) {
																	mapObj [i, j].transform.eulerAngles = new Vector3 (0, 0, 270);
																	mapObj [i, j].transform.position = new Vector3 (mapObj [i, j].transform.position.x, mapObj [i, j].transform.position.y + 32, mapObj [i, j].transform.position.z);
																} else if (map [i + 1, j] == -18 || map [i + 1, j] == 19) {
																	mapObj [i, j].transform.eulerAngles = new Vector3 (0, 0, 90);
																	mapObj [i, j].transform.position = new Vector3 (mapObj [i, j].transform.position.x, mapObj [i, j].transform.position.y - 32, mapObj [i, j].transform.position.z);
																} else if (map [i, j - 1] == -18 || map [i, j - 1] == 19) {
																	mapObj [i, j].transform.eulerAngles = new Vector3 (0, 0, 0);
																	mapObj [i, j].transform.position = new Vector3 (mapObj [i, j].transform.position.x - 32, mapObj [i, j].transform.position.y, mapObj [i, j].transform.position.z);
																} else if (map [i, j + 1] == -18 || map [i, j + 1] == 19) {
																	mapObj [i, j].transform.eulerAngles = new Vector3 (0, 0, 180);
																	mapObj [i, j].transform.position = new Vector3 (mapObj [i, j].transform.position.x + 32, mapObj [i, j].transform.position.y, mapObj [i, j].transform.position.z);
																} else {
																	map [i, j] = 0;
																	mapObj [i, j] = null;
																	Destroy (item [idxItem - 1].gameObject);
																	idxItem -= 1;
																}
															} else {
																map [i, j] = 0;
																mapObj [i, j] = null;
																Destroy (item [idxItem - 1].gameObject);
																idxItem -= 1;
															}
														}
													}

													// ketemu marks the drop as handled. This break
													// leaves the j loop, and the test after it leaves
													// the i loop.
													ketemu = true;
													break;
												}
												else{
													// On an occupied cell, the last entry of the
													// matching type list is removed. The item is also
													// removed from fire, duri and holeInGame, where
													// Remove does nothing for items it does not hold,
													// and is then destroyed.
													if(getTipeItem == 12){
														springInGame.RemoveAt(springInGame.Count-1);
													}
													else if(getTipeItem == 13){
														portalInGame.RemoveAt(portalInGame.Count-1);
													}
													else if(getTipeItem == 14){
														escalatorInGame.RemoveAt(escalatorInGame.Count-1);
													}
													else if(getTipeItem == 17){
														wolfInGame.RemoveAt(wolfInGame.Count-1);
													}
													fire.Remove(item[idxItem-1]);
													duri.Remove(item[idxItem-1]);
													holeInGame.Remove(item[idxItem-1]);
													Destroy(item[idxItem-1].gameObject);
													idxItem--;
													ketemu = true;
													break;
												}
											}
										}
									}
								}
							}
						}
						if(ketemu){
							break;
						}
					}
				}
				else if(getTipeItem == 15 || getTipeItem == 21 || getTipeItem == 22){
					// secEmptyObj is scanned as l+2 by p+2 with the inner grid offset by one. A
					// border cell on row 0 faces inner cell (0, j-1), on row l+1 it faces (l-1,
					// j-1), on column 0 it faces (i-1, 0) and on column p+1 it faces (i-1, p-1).
					// The flags ketemu1, ketemu2 and ketemu3 turn false when a laser, fan or scout
					// placement is rejected.
					bool ketemu1 = true;
					bool ketemu2 = true;
					bool ketemu3 = true;
					for (int i = 0; i < l+2; i++) {
						for (int j = 0; j < p+2; j++) {
							if(item[idxItem-1].transform.position.x >= secEmptyObj[i,j].transform.position.x - 64){
								if(item[idxItem-1].transform.position.x <= secEmptyObj[i,j].transform.position.x + 64){
									if(item[idxItem-1].transform.position.y >= secEmptyObj[i,j].transform.position.y - 64){
										if(item[idxItem-1].transform.position.y <= secEmptyObj[i,j].transform.position.y + 64){
											// This is the top border, not a corner, and the facing
											// inner cell must not hold 18 or 19. Example: j = 4
											// faces map[0, 3], and an accepted item stores row 0
											// and column 3.
											if(i == 0 && (j!=0 && j!=p+1) && map[i,j-1] != 18 && map[i,j-1] != 19){
												if(getTipeItem == 15){
													// The laser sits 50 units inward from the border
													// cell centre, the fan 74 units inward, and the
													// scout stays at the centre.
													item[idxItem-1].transform.position = new Vector3(secEmptyObj[i,j].transform.position.x,secEmptyObj[i,j].transform.position.y-50,item[idxItem-1].transform.position.z);
													// A duplicate test compares rounded positions with
													// every entry of laserInGame except the last, which
													// is the entry the rejection path removes. A match
													// at the same spot rejects the new laser.
													for(int x = 0; x < (laserInGame.Count-1); x++){
														int snyn1 = Mathf.RoundToInt(laserInGame[x].transform.position.x);
														int gmbr1 = Mathf.RoundToInt(item[idxItem-1].transform.position.x);
														if(snyn1 == gmbr1){
															int snyn2 = Mathf.RoundToInt(laserInGame[x].transform.position.y);
															int gmbr2 = Mathf.RoundToInt(item[idxItem-1].transform.position.y);
															if(snyn2 == gmbr2){
																ketemu1 = false;
																break;
															}
														}
													}
												}
												else if(getTipeItem == 21){
													item[idxItem-1].transform.position = new Vector3(secEmptyObj[i,j].transform.position.x,secEmptyObj[i,j].transform.position.y-74,item[idxItem-1].transform.position.z);
													for(int x = 0; x < (fanInGame.Count-1); x++){
														int snyn1 = Mathf.RoundToInt(fanInGame[x].transform.position.x);
														int gmbr1 = Mathf.RoundToInt(item[idxItem-1].transform.position.x);
														if(snyn1 == gmbr1){
															int snyn2 = Mathf.RoundToInt(fanInGame[x].transform.position.y);
															int gmbr2 = Mathf.RoundToInt(item[idxItem-1].transform.position.y);
															if(snyn2 == gmbr2){
																ketemu2 = false;
																break;
															}
														}
													}
												}
												else if(getTipeItem == 22){
													item[idxItem-1].transform.position = new Vector3(secEmptyObj[i,j].transform.position.x,secEmptyObj[i,j].transform.position.y,item[idxItem-1].transform.position.z);
													// A scout may not sit next to a corner: j == 1 or j
													// == p on the top and bottom rows, and i == 1 or i
													// == l on the side columns.
													if(j == 1 || j == p) ketemu3 = false;
													for(int x = 0; x < (scoutInGame.Count-1); x++){
														if(j == 1 || j == p){
															ketemu3 = false;
															break;
														}
														int snyn1 = Mathf.RoundToInt(scoutInGame[x].transform.position.x);
														int gmbr1 = Mathf.RoundToInt(item[idxItem-1].transform.position.x);
														if(snyn1 == gmbr1){
															int snyn2 = Mathf.RoundToInt(scoutInGame[x].transform.position.y);
															int gmbr2 = Mathf.RoundToInt(item[idxItem-1].transform.position.y);
															if(snyn2 == gmbr2){
																ketemu3 = false;
																break;
															}
														}
													}
												}

												// An accepted item stores its facing string,
												// rotation and inner coordinates. On the top row the
												// laser faces "bawah" at 0 degrees and the scout
												// faces "bawah" at 180 with normal 180.
												if(ketemu1 == true && getTipeItem == 15){
													item[idxItem-1].transform.eulerAngles = new Vector3(0,0,0);
													item[idxItem-1].gameObject.GetComponent<laser_script>().arahLaser = "bawah";
													item[idxItem-1].gameObject.GetComponent<laser_script>().laserY = i;
													item[idxItem-1].gameObject.GetComponent<laser_script>().laserX = j-1;
												}
												else if(ketemu2 == true && getTipeItem == 21){
													item[idxItem-1].gameObject.GetComponent<fan_script>().arahFan = "bawah";
													// The fan's angle is getDegree between the border
													// cell centre and the fan's new position, plus 180.
													item[idxItem-1].transform.eulerAngles = new Vector3(0,0,getDegree(secEmptyObj[i,j].transform.position.x,secEmptyObj[i,j].transform.position.y,item[idxItem-1].transform.position.x,item[idxItem-1].transform.position.y)+180);
													item[idxItem-1].gameObject.GetComponent<fan_script>().koorFanY = i;
													item[idxItem-1].gameObject.GetComponent<fan_script>().koorFanX = j-1;
												}
												else if(ketemu3 == true && getTipeItem == 22){
													item[idxItem-1].gameObject.GetComponent<scout_script>().arahScout = "bawah";
													item[idxItem-1].transform.eulerAngles = new Vector3(0,0,180);
													item[idxItem-1].gameObject.GetComponent<scout_script>().normal = 180;
													item[idxItem-1].gameObject.GetComponent<scout_script>().scoutY = i;
													item[idxItem-1].gameObject.GetComponent<scout_script>().scoutX = j-1;
												}
												else{
													if(getTipeItem == 15){
														laserInGame.RemoveAt(laserInGame.Count-1);
													}
													else if(getTipeItem == 21){
														fanInGame.RemoveAt(fanInGame.Count-1);
													}
													else if(getTipeItem == 22){
														scoutInGame.RemoveAt(scoutInGame.Count-1);
													}
													Destroy(item[idxItem-1].gameObject);
													idxItem--;
												}

												ketemu = true;
												break;

											}
											else if(i == l+1 && (j!=0 && j!=p+1) && map[i-2,j-1] != 18 && map[i-2,j-1] != 19){
												if(getTipeItem == 15){
													item[idxItem-1].transform.position = new Vector3(secEmptyObj[i,j].transform.position.x,secEmptyObj[i,j].transform.position.y+50,item[idxItem-1].transform.position.z);
													for(int x = 0; x < (laserInGame.Count-1); x++){
														int snyn1 = Mathf.RoundToInt(laserInGame[x].transform.position.x);
														int gmbr1 = Mathf.RoundToInt(item[idxItem-1].transform.position.x);
														if(snyn1 == gmbr1){
															int snyn2 = Mathf.RoundToInt(laserInGame[x].transform.position.y);
															int gmbr2 = Mathf.RoundToInt(item[idxItem-1].transform.position.y);
															if(snyn2 == gmbr2){
																ketemu1 = false;
																break;
															}
														}
													}
												}
												else if(getTipeItem == 21){
													item[idxItem-1].transform.position = new Vector3(secEmptyObj[i,j].transform.position.x,secEmptyObj[i,j].transform.position.y+74,item[idxItem-1].transform.position.z);
													for(int x = 0; x < (fanInGame.Count-1); x++){
														int snyn1 = Mathf.RoundToInt(fanInGame[x].transform.position.x);
														int gmbr1 = Mathf.RoundToInt(item[idxItem-1].transform.position.x);
														if(snyn1 == gmbr1){
															int snyn2 = Mathf.RoundToInt(fanInGame[x].transform.position.y);
															int gmbr2 = Mathf.RoundToInt(item[idxItem-1].transform.position.y);
															if(snyn2 == gmbr2){
																ketemu2 = false;
																break;
															}
														}
													}
												}
												else if(getTipeItem == 22){
													item[idxItem-1].transform.position = new Vector3(secEmptyObj[i,j].transform.position.x,secEmptyObj[i,j].transform.position.y,item[idxItem-1].transform.position.z);
													if(j == 1 || j == p) ketemu3 = false;
													for(int x = 0; x < (scoutInGame.Count-1); x++){
														if(j == 1 || j == p){
															ketemu3 = false;
															break;
														}
														int snyn1 = Mathf.RoundToInt(scoutInGame[x].transform.position.x);
														int gmbr1 = Mathf.RoundToInt(item[idxItem-1].transform.position.x);
														if(snyn1 == gmbr1){
															int snyn2 = Mathf.RoundToInt(scoutInGame[x].transform.position.y);
															int gmbr2 = Mathf.RoundToInt(item[idxItem-1].transform.position.y);
															if(snyn2 == gmbr2){
																ketemu3 = false;
																break;
															}
														}
													}
												}

												if(ketemu1 == true && getTipeItem == 15){
													item[idxItem-1].transform.eulerAngles = new Vector3(0,0,180);
													item[idxItem-1].gameObject.GetComponent<laser_script>().arahLaser = "atas";
													item[idxItem-1].gameObject.GetComponent<laser_script>().laserY = i-2;
													item[idxItem-1].gameObject.GetComponent<laser_script>().laserX = j-1;
												}
												else if(ketemu2 == true && getTipeItem == 21){
													item[idxItem-1].gameObject.GetComponent<fan_script>().arahFan = "atas";
													item[idxItem-1].transform.eulerAngles = new Vector3(0,0,getDegree(secEmptyObj[i,j].transform.position.x,secEmptyObj[i,j].transform.position.y,item[idxItem-1].transform.position.x,item[idxItem-1].transform.position.y)+180);
													item[idxItem-1].gameObject.GetComponent<fan_script>().koorFanY = i-2;
													item[idxItem-1].gameObject.GetComponent<fan_script>().koorFanX = j-1;
												}
												else if(ketemu3 == true && getTipeItem == 22){
													item[idxItem-1].gameObject.GetComponent<scout_script>().arahScout = "atas";
													item[idxItem-1].transform.eulerAngles = new Vector3(0,0,0);
													item[idxItem-1].gameObject.GetComponent<scout_script>().normal = 0;
													item[idxItem-1].gameObject.GetComponent<scout_script>().scoutY = i-2;
													item[idxItem-1].gameObject.GetComponent<scout_script>().scoutX = j-1;
												}
												else{
													if(getTipeItem == 15){
														laserInGame.RemoveAt(laserInGame.Count-1);
													}
													else if(getTipeItem == 21){
														fanInGame.RemoveAt(fanInGame.Count-1);
													}
													else if(getTipeItem == 22){
														scoutInGame.RemoveAt(scoutInGame.Count-1);
													}
													Destroy(item[idxItem-1].gameObject);
													idxItem--;
												}
												ketemu = true;
												break;
											}
											else if(j == 0 && (i!=0 && i!=l+1) && map[i-1,j] != 18 && map[i-1,j] != 19){
												if(getTipeItem == 15){
													item[idxItem-1].transform.position = new Vector3(secEmptyObj[i,j].transform.position.x+50,secEmptyObj[i,j].transform.position.y,item[idxItem-1].transform.position.z);
													for(int x = 0; x < (laserInGame.Count-1); x++){
														int snyn1 = Mathf.RoundToInt(laserInGame[x].transform.position.x);
														int gmbr1 = Mathf.RoundToInt(item[idxItem-1].transform.position.x);
														if(snyn1 == gmbr1){
															int snyn2 = Mathf.RoundToInt(laserInGame[x].transform.position.y);
															int gmbr2 = Mathf.RoundToInt(item[idxItem-1].transform.position.y);
															if(snyn2 == gmbr2){
																ketemu1 = false;
																break;
															}
														}
													}
												}
												else if(getTipeItem == 21){
													item[idxItem-1].transform.position = new Vector3(secEmptyObj[i,j].transform.position.x+74,secEmptyObj[i,j].transform.position.y,item[idxItem-1].transform.position.z);
													for(int x = 0; x < (fanInGame.Count-1); x++){
														int snyn1 = Mathf.RoundToInt(fanInGame[x].transform.position.x);
														int gmbr1 = Mathf.RoundToInt(item[idxItem-1].transform.position.x);
														if(snyn1 == gmbr1){
															int snyn2 = Mathf.RoundToInt(fanInGame[x].transform.position.y);
															int gmbr2 = Mathf.RoundToInt(item[idxItem-1].transform.position.y);
															if(snyn2 == gmbr2){
																ketemu2 = false;
																break;
															}
														}
													}
												}
												else if(getTipeItem == 22){
													item[idxItem-1].transform.position = new Vector3(secEmptyObj[i,j].transform.position.x,secEmptyObj[i,j].transform.position.y,item[idxItem-1].transform.position.z);
													if(i == 1 || i == l) ketemu3 = false;
													for(int x = 0; x < (scoutInGame.Count-1); x++){
														if(i == 1 || i == l){
															ketemu3 = false;
															break;
														}
														int snyn1 = Mathf.RoundToInt(scoutInGame[x].transform.position.x);
														int gmbr1 = Mathf.RoundToInt(item[idxItem-1].transform.position.x);
														if(snyn1 == gmbr1){
															int snyn2 = Mathf.RoundToInt(scoutInGame[x].transform.position.y);
															int gmbr2 = Mathf.RoundToInt(item[idxItem-1].transform.position.y);
															if(snyn2 == gmbr2){
																ketemu3 = false;
																break;
															}
														}
													}
												}

												if(ketemu1 == true && getTipeItem == 15){
													item[idxItem-1].transform.eulerAngles = new Vector3(0,0,90);
													item[idxItem-1].gameObject.GetComponent<laser_script>().arahLaser = "kanan";
													item[idxItem-1].gameObject.GetComponent<laser_script>().laserY = i-1;
													item[idxItem-1].gameObject.GetComponent<laser_script>().laserX = j;	
												}
												else if(ketemu2 == true && getTipeItem == 21){
													item[idxItem-1].gameObject.GetComponent<fan_script>().arahFan = "kanan";
													item[idxItem-1].transform.eulerAngles = new Vector3(0,0,getDegree(secEmptyObj[i,j].transform.position.x,secEmptyObj[i,j].transform.position.y,item[idxItem-1].transform.position.x,item[idxItem-1].transform.position.y)+180);																	
													item[idxItem-1].gameObject.GetComponent<fan_script>().koorFanY = i-1;
													item[idxItem-1].gameObject.GetComponent<fan_script>().koorFanX = j;
												}
												else if(ketemu3 == true && getTipeItem == 22){
													item[idxItem-1].gameObject.GetComponent<scout_script>().arahScout = "kanan";
													item[idxItem-1].transform.eulerAngles = new Vector3(0,0,270);
													item[idxItem-1].gameObject.GetComponent<scout_script>().normal = 270;
													item[idxItem-1].gameObject.GetComponent<scout_script>().scoutY = i-1;
													item[idxItem-1].gameObject.GetComponent<scout_script>().scoutX = j;
												}
												else{
													if(getTipeItem == 15){
														laserInGame.RemoveAt(laserInGame.Count-1);
													}
													else if(getTipeItem == 21){
														fanInGame.RemoveAt(fanInGame.Count-1);
													}
													else if(getTipeItem == 22){
														scoutInGame.RemoveAt(scoutInGame.Count-1);
													}
													Destroy(item[idxItem-1].gameObject);
													idxItem--;
												}
												ketemu = true;
												break;
											}
											else if(j == p+1 && (i!=0 && i!=l+1) && map[i-1,j-2] != 18 && map[i-1,j-2] != 19){
												if(getTipeItem == 15){
													item[idxItem-1].transform.position = new Vector3(secEmptyObj[i,j].transform.position.x-50,secEmptyObj[i,j].transform.position.y,item[idxItem-1].transform.position.z);
													for(int x = 0; x < (laserInGame.Count-1); x++){
														int snyn1 = Mathf.RoundToInt(laserInGame[x].transform.position.x);
														int gmbr1 = Mathf.RoundToInt(item[idxItem-1].transform.position.x);
														if(snyn1 == gmbr1){
															int snyn2 = Mathf.RoundToInt(laserInGame[x].transform.position.y);
															int gmbr2 = Mathf.RoundToInt(item[idxItem-1].transform.position.y);
															if(snyn2 == gmbr2){
																ketemu1 = false;
																break;
															}
														}
													}
												}
												else if(getTipeItem == 21){
													item[idxItem-1].transform.position = new Vector3(secEmptyObj[i,j].transform.position.x-74,secEmptyObj[i,j].transform.position.y,item[idxItem-1].transform.position.z);
													for(int x = 0; x < (fanInGame.Count-1); x++){
														int snyn1 = Mathf.RoundToInt(fanInGame[x].transform.position.x);
														int gmbr1 = Mathf.RoundToInt(item[idxItem-1].transform.position.x);
														if(snyn1 == gmbr1){
															int snyn2 = Mathf.RoundToInt(fanInGame[x].transform.position.y);
															int gmbr2 = Mathf.RoundToInt(item[idxItem-1].transform.position.y);
															if(snyn2 == gmbr2){
																ketemu2 = false;
																break;
															}
														}
													}
												}
												else if(getTipeItem == 22){
													item[idxItem-1].transform.position = new Vector3(secEmptyObj[i,j].transform.position.x,secEmptyObj[i,j].transform.position.y,item[idxItem-1].transform.position.z);
													if(i == 1 || i == l) ketemu3 = false;
													for(int x = 0; x < (scoutInGame.Count-1); x++){
														if(i == 1 || i == l){
															ketemu3 = false;
															break;
														}
														int snyn1 = Mathf.RoundToInt(scoutInGame[x].transform.position.x);
														int gmbr1 = Mathf.RoundToInt(item[idxItem-1].transform.position.x);
														if(snyn1 == gmbr1){
															int snyn2 = Mathf.RoundToInt(scoutInGame[x].transform.position.y);
															int gmbr2 = Mathf.RoundToInt(item[idxItem-1].transform.position.y);
															if(snyn2 == gmbr2){
																ketemu3 = false;
																break;
															}
														}
													}
												}																

												if(ketemu1 == true && getTipeItem == 15){
													item[idxItem-1].transform.eulerAngles = new Vector3(0,0,270);
													item[idxItem-1].gameObject.GetComponent<laser_script>().arahLaser = "kiri";
													item[idxItem-1].gameObject.GetComponent<laser_script>().laserY = i-1;
													item[idxItem-1].gameObject.GetComponent<laser_script>().laserX = j-2;
												}
												else if(ketemu2 == true && getTipeItem == 21){
													item[idxItem-1].gameObject.GetComponent<fan_script>().arahFan = "kiri";
													item[idxItem-1].transform.eulerAngles = new Vector3(0,0,getDegree(secEmptyObj[i,j].transform.position.x,secEmptyObj[i,j].transform.position.y,item[idxItem-1].transform.position.x,item[idxItem-1].transform.position.y)+180);
													item[idxItem-1].gameObject.GetComponent<fan_script>().koorFanY = i-1;
													item[idxItem-1].gameObject.GetComponent<fan_script>().koorFanX = j-2;
												}
												else if(ketemu3 == true && getTipeItem == 22){
													item[idxItem-1].gameObject.GetComponent<scout_script>().arahScout = "kiri";
													item[idxItem-1].transform.eulerAngles = new Vector3(0,0,90);
													item[idxItem-1].gameObject.GetComponent<scout_script>().normal = 90;
													item[idxItem-1].gameObject.GetComponent<scout_script>().scoutY = i-1;
													item[idxItem-1].gameObject.GetComponent<scout_script>().scoutX = j-2;
												}
												else{
													if(getTipeItem == 15){
														laserInGame.RemoveAt(laserInGame.Count-1);
													}
													else if(getTipeItem == 21){
														fanInGame.RemoveAt(fanInGame.Count-1);
													}
													else if(getTipeItem == 22){
														scoutInGame.RemoveAt(scoutInGame.Count-1);
													}
													Destroy(item[idxItem-1].gameObject);
													idxItem--;
												}
												ketemu = true;
												break;
											}
											else{
												if(getTipeItem == 15){
													laserInGame.RemoveAt(laserInGame.Count-1);
												}
												else if(getTipeItem == 21){
													fanInGame.RemoveAt(fanInGame.Count-1);
												}
												else if(getTipeItem == 22){
													scoutInGame.RemoveAt(scoutInGame.Count-1);
												}
												Destroy(item[idxItem-1].gameObject);
												idxItem--;
												ketemu = true;
												break;
											}
										}
									}
								}
							}
						}
						if(ketemu){
							break;
						}
					} /* postion for laser, fan, scout */
				}

				// When no cell was in range, the item is removed from every list that may hold it,
				// where Remove ignores entries it does not find, and is then destroyed.
				if(!ketemu){
					laserInGame.Remove(item[idxItem-1]);
					fanInGame.Remove(item[idxItem-1]);
					scoutInGame.Remove(item[idxItem-1]);
					wolfInGame.Remove(item[idxItem-1]);
					fire.Remove(item[idxItem-1]);
					duri.Remove(item[idxItem-1]);
					holeInGame.Remove(item[idxItem-1]);
					springInGame.Remove(item[idxItem-1]);
					portalInGame.Remove(item[idxItem-1]);
					escalatorInGame.Remove(item[idxItem-1]);
					Destroy(item[idxItem-1].gameObject);
					idxItem--;
				}
				else{
					// After a successful drop, item is compacted and then reordered. tmp1 counts
					// how many leading slots are already in grid order.
					int tmp1 = 0;
					// Compaction starts at the first null slot and moves each later non-null entry
					// down, so the remaining items become contiguous. Example: [A, null, B, C]
					// with idxItem 4 becomes [A, B, C] with idxItem 3. A null in the last slot
					// only lowers idxItem.
					for(int i = 0; i < idxItem; i++){
						if(item[i] == null){
							if(i+1 < idxItem){
								int tmp2 = i;
								for(int j = i+1; j < idxItem; j++){
									if(item[j] != null){
										item[tmp2] = item[j];
										item[j] = null;
										tmp2++;
									}
								}
								idxItem = tmp2;
							}
							else{
								idxItem--;
							}
							break;
						}
					}
					// The items are then arranged in the row-major order of mapObj: for each
					// occupied cell, the matching item is swapped into slot tmp1. An object in
					// mapObj that is not in item, such as the swine placed below with type 20,
					// leaves tmp1 unchanged.
					for(int i = 0; i < l; i++){
						for(int j = 0; j < p; j++){
							if(mapObj[i,j] != null){
								if(item[tmp1].gameObject == mapObj[i,j]){
									tmp1++;
								}
								else{
									for(int x = 0; x < idxItem; x++){
										if(item[x].gameObject == mapObj[i,j]){
											UIButtonMaxi tmpItem = item[x];
											item[x] = item[tmp1];
											item[tmp1] = tmpItem;
											tmp1++;
											break;
										}
									}
								}
							}
							else if (mapObj[i, j] == null) {
								// A fan in slot tmp1 is stepped over at an empty cell, because the
								// drop code above puts fans on the border without entering them in
								// mapObj.
								if (item[tmp1] != null && item[tmp1].name == "fan(Clone)") {
									tmp1++;
								}
							}
							// The scan stops as soon as every remaining item has been placed in
							// order.
							if(tmp1 == idxItem){
								break;
							}
						}
						if(tmp1 == idxItem){
							break;
						}
					}
				}
                
			}
			else if(moveSwine){
				// This handles dropping the swine, which goes only on the inner grid and uses the
				// same 64-unit window.
				moveSwine = false;
				ketemu = false;
				
				for (int i = 0; i < l; i++) {
					for (int j = 0; j < p; j++) {
						if(swine.transform.position.x >= emptyObj[i,j].transform.position.x - 64){
							if(swine.transform.position.x <= emptyObj[i,j].transform.position.x + 64){
								if(swine.transform.position.y >= emptyObj[i,j].transform.position.y - 64){
									if(swine.transform.position.y <= emptyObj[i,j].transform.position.y + 64){
										if(map[i,j] == 0){
											// On a free cell, the cell recorded in idxSwineYBef
											// and idxSwineXBef is cleared unless it is -1. The new
											// cell then gets type 20 and the swine object.
											if(idxSwineXBef != -1 && idxSwineYBef != -1){
												map[idxSwineYBef,idxSwineXBef] = 0;
												mapObj[idxSwineYBef,idxSwineXBef] = null;
											}
											map[i,j] = 20;
											mapObj[i,j] = swine.gameObject;
											swine.transform.position = new Vector3(emptyObj[i,j].transform.position.x,emptyObj[i,j].transform.position.y,swine.transform.position.z); 
											// The facing string comes from the rounded z angle: 0
											// or 360 gives "bawah", 90 "kanan", 180 "atas" and 270
											// "kiri". Any other angle leaves arahSwine unchanged.
											// These are the same angles the arrow keys set.
											if(Mathf.RoundToInt(swine.transform.eulerAngles.z) % 360 == 0){
												arahSwine = tempArahSwine = "bawah";
											}
											else if(Mathf.RoundToInt(swine.transform.eulerAngles.z) == 90){
												arahSwine = tempArahSwine = "kanan";
											}
											else if(Mathf.RoundToInt(swine.transform.eulerAngles.z) == 180){
												arahSwine = tempArahSwine = "atas";
											}
											else if(Mathf.RoundToInt(swine.transform.eulerAngles.z) == 270){
												arahSwine = tempArahSwine = "kiri";
											}
											koorSwineY = i;
											koorSwineX = j;
										}
										else{
											// On an occupied cell, the swine's current cell is
											// cleared. The swine moves to (-780, 530, 700), its
											// coordinates become -1 and arahSwine is emptied.
											if(koorSwineY != -1 && koorSwineX != -1){
												map[koorSwineY,koorSwineX] = 0;
												mapObj[koorSwineY,koorSwineX] = null;
											}
											swine.transform.position = new Vector3(-780,530,700);
											koorSwineY = koorSwineX = -1;
											arahSwine = "";
										}
										ketemu = true;
										break;
									}
								}
							}
						}
					}
					if(ketemu){
						break;
					}
				}
				// When no cell was in range the same reset runs, but arahSwine keeps its value.
				if(!ketemu){
					swine.transform.position = new Vector3(-780,530,700);
					if(koorSwineY != -1 && koorSwineX != -1){
						map[koorSwineY,koorSwineX] = 0;
						mapObj[koorSwineY,koorSwineX] = null;
					}
					koorSwineY = koorSwineX = -1;
				}

			}
			else if(moveDoor){
				// This handles dropping the door, which goes only on the border ring.
				moveDoor = false;
				ketemu = false;
				
				for (int i = 0; i < l+2; i++) {
					for (int j = 0; j < p+2; j++) {
						if(door.transform.position.x >= secEmptyObj[i,j].transform.position.x - 64){
							if(door.transform.position.x <= secEmptyObj[i,j].transform.position.x + 64){
								if(door.transform.position.y >= secEmptyObj[i,j].transform.position.y - 64){
									if(door.transform.position.y <= secEmptyObj[i,j].transform.position.y + 64){
										// The door sits 43 units inward from a non-corner border
										// cell. arahkePintu names the side and koorPintu the
										// facing inner cell; for example, top border j = 5 gives
										// koorPintuX 4 and koorPintuY 0. The arrow code lets the
										// swine enter only from that cell, moving toward that
										// side.
										if(i == 0 && (j!=0 && j!=p+1)){
											arahkePintu = "atas";
											door.transform.position = new Vector3(secEmptyObj[i,j].transform.position.x,secEmptyObj[i,j].transform.position.y-43,door.transform.position.z);
											// The door angle is getDegree from the border cell
											// centre to the door's new position, plus 90.
											door.transform.eulerAngles = new Vector3(0,0,getDegree(secEmptyObj[i,j].transform.position.x,secEmptyObj[i,j].transform.position.y,door.transform.position.x,door.transform.position.y)+90);
											koorPintuX = j-1;
											koorPintuY = 0;
											ketemu = true;
											break;
										}
										else if(i == l + 1 && (j!=0 && j!=p+1)){
											arahkePintu = "bawah";
											door.transform.position = new Vector3(secEmptyObj[i,j].transform.position.x,secEmptyObj[i,j].transform.position.y+43,door.transform.position.z);
											door.transform.eulerAngles = new Vector3(0,0,getDegree(secEmptyObj[i,j].transform.position.x,secEmptyObj[i,j].transform.position.y,door.transform.position.x,door.transform.position.y)+90);
											koorPintuX = j-1;
											koorPintuY = i-2;
											ketemu = true;
											break;
										}
										else if(j == 0 && (i!=0 && i!=l+1)){
											arahkePintu = "kiri";
											door.transform.position = new Vector3(secEmptyObj[i,j].transform.position.x+43,secEmptyObj[i,j].transform.position.y,door.transform.position.z);
											door.transform.eulerAngles = new Vector3(0,0,getDegree(secEmptyObj[i,j].transform.position.x,secEmptyObj[i,j].transform.position.y,door.transform.position.x,door.transform.position.y)+90);
											koorPintuX = 0;
											koorPintuY = i-1;
											ketemu = true;
											break;
										}
										else if(j == p+1 && (i!=0 && i!=l+1)){
											arahkePintu = "kanan";
											door.transform.position = new Vector3(secEmptyObj[i,j].transform.position.x-43,secEmptyObj[i,j].transform.position.y,door.transform.position.z);
											door.transform.eulerAngles = new Vector3(0,0,getDegree(secEmptyObj[i,j].transform.position.x,secEmptyObj[i,j].transform.position.y,door.transform.position.x,door.transform.position.y)+90);
											koorPintuX = j-2;
											koorPintuY = i-1;
											ketemu = true;
											break;
										}
										else{
											// Over an inner cell or a corner, the door returns to
											// (-925, 530) with coordinates -1. ketemu stays false,
											// so only the j loop ends, the scan continues with the
											// next i, and the reset after the loops runs as well.
											door.transform.position = new Vector3(-925,530,door.transform.position.z);
											door.transform.eulerAngles = new Vector3(0,0,getDegree(door.transform.position.x,door.transform.position.y,door.transform.position.x,door.transform.position.y+10)-90);
											arahkePintu = "";
											koorPintuX = koorPintuY = -1;
											break;
										}
									}
								}
							}
						}
					}
					if(ketemu){
						break;
					}
				}

				// This reset also covers the case where no cell was in range.
				if(!ketemu){
					door.transform.position = new Vector3(-925,530,door.transform.position.z);
					door.transform.eulerAngles = new Vector3(0,0,getDegree(door.transform.position.x,door.transform.position.y,door.transform.position.x,door.transform.position.y+10)-90);
					arahkePintu = "";
					koorPintuX = koorPintuY = -1;
				}

			}
			else if(moveDoorLever){
				// This handles dropping the door lever, which follows the same border scheme with
				// a 64-unit inward offset.
				moveDoorLever = false;
				ketemu = false;
				
				for (int i = 0; i < l+2; i++) {
					for (int j = 0; j < p+2; j++) {
						if(doorLever.transform.position.x >= secEmptyObj[i,j].transform.position.x - 64){
							if(doorLever.transform.position.x <= secEmptyObj[i,j].transform.position.x + 64){
								if(doorLever.transform.position.y >= secEmptyObj[i,j].transform.position.y - 64){
									if(doorLever.transform.position.y <= secEmptyObj[i,j].transform.position.y + 64){
										// arahDoorLever names the opposite side, for example
										// "bawah" on the top border. The arrow code therefore
										// requires the up arrow there, moving from the facing cell
										// toward the border.
										if(i == 0 && (j!=0 && j!=p+1)){
											arahDoorLever = "bawah";
											doorLever.transform.position = new Vector3(secEmptyObj[i,j].transform.position.x,secEmptyObj[i,j].transform.position.y-64,doorLever.transform.position.z);
											// The lever angle is getDegree from the border cell
											// centre to the lever, without the door's extra 90.
											doorLever.transform.eulerAngles = new Vector3(0,0,getDegree(secEmptyObj[i,j].transform.position.x,secEmptyObj[i,j].transform.position.y,doorLever.transform.position.x,doorLever.transform.position.y));
											doorLeverX = j-1;
											doorLeverY = 0;
											ketemu = true;
											break;
										}
										else if(i == l + 1 && (j!=0 && j!=p+1)){
											arahDoorLever = "atas";
											doorLever.transform.position = new Vector3(secEmptyObj[i,j].transform.position.x,secEmptyObj[i,j].transform.position.y+64,doorLever.transform.position.z);
											doorLever.transform.eulerAngles = new Vector3(0,0,getDegree(secEmptyObj[i,j].transform.position.x,secEmptyObj[i,j].transform.position.y,doorLever.transform.position.x,doorLever.transform.position.y));
											doorLeverX = j-1;
											doorLeverY = i-2;
											ketemu = true;
											break;
										}
										else if(j == 0 && (i!=0 && i!=l+1)){
											arahDoorLever = "kanan";
											doorLever.transform.position = new Vector3(secEmptyObj[i,j].transform.position.x+64,secEmptyObj[i,j].transform.position.y,doorLever.transform.position.z);
											doorLever.transform.eulerAngles = new Vector3(0,0,getDegree(secEmptyObj[i,j].transform.position.x,secEmptyObj[i,j].transform.position.y,doorLever.transform.position.x,doorLever.transform.position.y));
											doorLeverX = 0;
											doorLeverY = i-1;
											ketemu = true;
											break;
										}
										else if(j == p+1 && (i!=0 && i!=l+1)){
											arahDoorLever = "kiri";
											doorLever.transform.position = new Vector3(secEmptyObj[i,j].transform.position.x-64,secEmptyObj[i,j].transform.position.y,doorLever.transform.position.z);
											doorLever.transform.eulerAngles = new Vector3(0,0,getDegree(secEmptyObj[i,j].transform.position.x,secEmptyObj[i,j].transform.position.y,doorLever.transform.position.x,doorLever.transform.position.y));
											doorLeverX = j-2;
											doorLeverY = i-1;
											ketemu = true;
											break;
										}
										else{
											// Over an inner cell or a corner, the lever returns to
											// (-950, -425) with coordinates -1, and scanning
											// continues as in the door case.
											doorLever.transform.position = new Vector3(-950,-425,doorLever.transform.position.z);
											doorLever.transform.eulerAngles = new Vector3(0,0,getDegree(doorLever.transform.position.x,doorLever.transform.position.y,doorLever.transform.position.x,doorLever.transform.position.y+10)-90);
											arahDoorLever = "";
											doorLeverX = doorLeverY = -1;
											break;
										}
									}
								}
							}
						}
					}
					if(ketemu){
						break;
					}
				}

				// This reset also applies when no cell was in range.
				if(!ketemu){
					doorLever.transform.position = new Vector3(-950,-425,doorLever.transform.position.z);
					doorLever.transform.eulerAngles = new Vector3(0,0,getDegree(doorLever.transform.position.x,doorLever.transform.position.y,doorLever.transform.position.x,doorLever.transform.position.y+10)-90);
					arahDoorLever = "";
					doorLeverX = doorLeverY = -1;
				}

			}
			else if(moveLaserLever){
				// The laser lever is placed exactly like the door lever, but stores its result in
				// arahLaserLever, laserLeverX and laserLeverY.
				moveLaserLever = false;
				ketemu = false;
				
				for (int i = 0; i < l+2; i++) {
					for (int j = 0; j < p+2; j++) {
						if(laserLever.transform.position.x >= secEmptyObj[i,j].transform.position.x - 64){
							if(laserLever.transform.position.x <= secEmptyObj[i,j].transform.position.x + 64){
								if(laserLever.transform.position.y >= secEmptyObj[i,j].transform.position.y - 64){
									if(laserLever.transform.position.y <= secEmptyObj[i,j].transform.position.y + 64){
										// Example: a top border cell j = 2 gives arahLaserLever
										// "bawah", laserLeverX 1 and laserLeverY 0.
										if(i == 0 && (j!=0 && j!=p+1)){
											arahLaserLever = "bawah";
											laserLever.transform.position = new Vector3(secEmptyObj[i,j].transform.position.x,secEmptyObj[i,j].transform.position.y-64,laserLever.transform.position.z);
											laserLever.transform.eulerAngles = new Vector3(0,0,getDegree(secEmptyObj[i,j].transform.position.x,secEmptyObj[i,j].transform.position.y,laserLever.transform.position.x,laserLever.transform.position.y));
											laserLeverX = j-1;
											laserLeverY = 0;
											ketemu = true;
											break;
										}
										else if(i == l + 1 && (j!=0 && j!=p+1)){
											arahLaserLever = "atas";
											laserLever.transform.position = new Vector3(secEmptyObj[i,j].transform.position.x,secEmptyObj[i,j].transform.position.y+64,laserLever.transform.position.z);
											laserLever.transform.eulerAngles = new Vector3(0,0,getDegree(secEmptyObj[i,j].transform.position.x,secEmptyObj[i,j].transform.position.y,laserLever.transform.position.x,laserLever.transform.position.y));
											laserLeverX = j-1;
											laserLeverY = i-2;
											ketemu = true;
											break;
										}
										else if(j == 0 && (i!=0 && i!=l+1)){
											arahLaserLever = "kanan";
											laserLever.transform.position = new Vector3(secEmptyObj[i,j].transform.position.x+64,secEmptyObj[i,j].transform.position.y,laserLever.transform.position.z);
											laserLever.transform.eulerAngles = new Vector3(0,0,getDegree(secEmptyObj[i,j].transform.position.x,secEmptyObj[i,j].transform.position.y,laserLever.transform.position.x,laserLever.transform.position.y));
											laserLeverX = 0;
											laserLeverY = i-1;
											ketemu = true;
											break;
										}
										else if(j == p+1 && (i!=0 && i!=l+1)){
											arahLaserLever = "kiri";
											laserLever.transform.position = new Vector3(secEmptyObj[i,j].transform.position.x-64,secEmptyObj[i,j].transform.position.y,laserLever.transform.position.z);
											laserLever.transform.eulerAngles = new Vector3(0,0,getDegree(secEmptyObj[i,j].transform.position.x,secEmptyObj[i,j].transform.position.y,laserLever.transform.position.x,laserLever.transform.position.y));
											laserLeverX = j-2;
											laserLeverY = i-1;
											ketemu = true;
											break;
										}
										else{
											// Over an inner cell or a corner, the laser lever
											// returns to (-870, -425) with coordinates -1.
											laserLever.transform.position = new Vector3(-870,-425,laserLever.transform.position.z);
											laserLever.transform.eulerAngles = new Vector3(0,0,getDegree(laserLever.transform.position.x,laserLever.transform.position.y,laserLever.transform.position.x,laserLever.transform.position.y+10)-90);
											arahLaserLever = "";
											laserLeverX = -1;
											laserLeverY = -1;
											break;
										}
									}
								}
							}
						}
					}
					if(ketemu){
						break;
					}
				}

				// This fallback reset runs when no cell matched or only an inner or corner cell
				// did.
				if(!ketemu){
					laserLever.transform.position = new Vector3(-870,-425,laserLever.transform.position.z);
					laserLever.transform.eulerAngles = new Vector3(0,0,getDegree(laserLever.transform.position.x,laserLever.transform.position.y,laserLever.transform.position.x,laserLever.transform.position.y+10)-90);
					arahLaserLever = "";
					laserLeverX = laserLeverY = -1;
				}

			}
		}
	}
}
