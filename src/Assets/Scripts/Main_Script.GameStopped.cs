/*
 * Puts a level back into its state from before play when a run is stopped. It destroys the drawn
 * lines and the chaser and halts the actors' animations, coroutines and pending Invokes. It then
 * rebuilds map and mapObj from saveMap by walking the item list in step with the grid, and redraws
 * the wolves' patrol lines from their patrol points. The item list must hold the placed objects in
 * row-major order of their nonzero cells, with fans, lasers and scouts among them being skipped.
 * delayToKlikPlay is scheduled half a second later, and isStopped is set last.
 */
using UnityEngine;

public partial class Main_Script : MonoBehaviour {

	private void gameStopped()
	{
		// editorLine holds the patrol lines drawn at the previous stop; they are destroyed here
		// and recreated from the patrol points at the end of this method.
		for(int n=0; n<editorLine.Count; n++)
		{
			if(editorLine[n] != null)
			{
				Destroy(editorLine[n].gameObject);
			}
		}
		editorLine.Clear();
		
		// The myLine objects are destroyed now, but the list itself is emptied only later, next to
		// jalur; a destroyed entry compares equal to null in Unity and is skipped.
		for(int n=0; n<myLine.Count; n++)
		{
			if(myLine[n] != null)
			{
				Destroy(myLine[n].gameObject);
			}
		}
		
		// The chaser leaves wolfInGame before the wolf loops below run, so it is neither reset nor
		// given patrol lines.
		if(chaser != null)
		{
			wolfInGame.Remove(chaser);
			Destroy(chaser.gameObject);
		}
		
		// Only a closed door is reset: to frame 1 in mode 1 and frame 3 in mode 2. Any other mode
		// leaves the door as it is.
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
		
		doorLever.gotoAndStop(0);
		laserLever.gotoAndStop(0);
		
		caughtUp = false;
		blhDorong = false;
		lose = false;
		next = false;
		cekBerhasil = false;
		stopcek = true;
		
		// Delayed calls scheduled during the run would otherwise still fire after the stop.
		CancelInvoke("quietSwine");
		CancelInvoke("help");
		
		// Each scout's animations are ended and its checks cancelled before its angle is set back
		// to normal. An ending animation therefore cannot overwrite the restored rotation.
		for(int n=0; n<scoutInGame.Count; n++)
		{
			scoutInGame[n].gotoAndStop(0);
			if(scoutInGame[n].gameObject.GetComponent<scout_script>().rotateScout != null)
			{
				scoutInGame[n].gameObject.GetComponent<scout_script>().rotateScout.End();
			}
			if(scoutInGame[n].gameObject.GetComponent<scout_script>().moveTrack != null)
			{
				scoutInGame[n].gameObject.GetComponent<scout_script>().moveTrack.End();
			}
			scoutInGame[n].gameObject.GetComponent<scout_script>().StopAllCoroutines();
			scoutInGame[n].gameObject.GetComponent<scout_script>().CancelInvoke("checkScouting");
			scoutInGame[n].transform.eulerAngles = new Vector3(0,0,scoutInGame[n].gameObject.GetComponent<scout_script>().normal);
			scoutInGame[n].gameObject.GetComponent<scout_script>().track.transform.eulerAngles = new Vector3(0, 0, scoutInGame[n].gameObject.GetComponent<scout_script>().normal);	
			// The track is placed at x -2000, z 1000 in world space before it is parented back. A
			// plain parent assignment keeps the world position, so the track stays there.
			scoutInGame[n].gameObject.GetComponent<scout_script>().track.transform.position = new Vector3(-2000, 0, 1000);
			scoutInGame[n].gameObject.GetComponent<scout_script>().track.transform.parent = scoutInGame[n].transform;
		}
		
		for(int n=0; n<laserInGame.Count; n++)
		{
			// All four direction branches do the same thing: the first LineRenderer's two points
			// collapse onto its own x,y at z 1000, and its box collider shrinks to zero. A laser
			// with any other direction string is left as it is.
			if(laserInGame[n].gameObject.GetComponent<laser_script>().arahLaser == "atas")
			{
				LineRenderer[] l = laserInGame[n].gameObject.GetComponentsInChildren<LineRenderer>();
				l[0].SetPosition(0, new Vector3(l[0].transform.position.x, l[0].transform.position.y, 1000));
				l[0].SetPosition(1, new Vector3(l[0].transform.position.x, l[0].transform.position.y, 1000));
				l[0].gameObject.GetComponent<BoxCollider>().size = new Vector3(0,0,0);
			}
			else if(laserInGame[n].gameObject.GetComponent<laser_script>().arahLaser == "bawah")
			{
				LineRenderer[] l = laserInGame[n].gameObject.GetComponentsInChildren<LineRenderer>();
				l[0].SetPosition(0, new Vector3(l[0].transform.position.x, l[0].transform.position.y, 1000));
				l[0].SetPosition(1, new Vector3(l[0].transform.position.x, l[0].transform.position.y, 1000));
				l[0].gameObject.GetComponent<BoxCollider>().size = new Vector3(0,0,0);
			}
			else if(laserInGame[n].gameObject.GetComponent<laser_script>().arahLaser == "kiri")
			{
				LineRenderer[] l = laserInGame[n].gameObject.GetComponentsInChildren<LineRenderer>();
				l[0].SetPosition(0, new Vector3(l[0].transform.position.x, l[0].transform.position.y, 1000));
				l[0].SetPosition(1, new Vector3(l[0].transform.position.x, l[0].transform.position.y, 1000));
				l[0].gameObject.GetComponent<BoxCollider>().size = new Vector3(0,0,0);
			}
			else if(laserInGame[n].gameObject.GetComponent<laser_script>().arahLaser == "kanan")
			{
				LineRenderer[] l = laserInGame[n].gameObject.GetComponentsInChildren<LineRenderer>();
				l[0].SetPosition(0, new Vector3(l[0].transform.position.x, l[0].transform.position.y, 1000));
				l[0].SetPosition(1, new Vector3(l[0].transform.position.x, l[0].transform.position.y, 1000));
				l[0].gameObject.GetComponent<BoxCollider>().size = new Vector3(0,0,0);
			}
		}
		
		float x = swine.transform.position.x;
		float y = swine.transform.position.y;
		
		playGame.gotoAndStop(0);
		// With the stop button's delegate cleared, pressing it again does nothing until a delegate
		// is set anew.
		stopGame.SetValueChangedDelegate(null);
		startPlay = false;
		blhKlik = false;
		
		for(int n=0; n<wolfInGame.Count; n++)
		{
			// The wolf's hierarchy must hold at least four BoxColliders. Index 0 stays on and 1 to
			// 3 are switched off, with 3 restored to a 30x100x5 box at the centre.
			BoxCollider[] box = wolfInGame[n].gameObject.GetComponentsInChildren<BoxCollider>();
			box[1].collider.enabled = false;
			box[2].collider.enabled = false;
			box[3].collider.enabled = false;
			box[3].center = new Vector3(0, 0, 0);
			box[3].size = new Vector3(30, 100, 5);
			wolfInGame[n].gameObject.GetComponent<wolf_script>().StopAllCoroutines();
			wolfInGame[n].gameObject.GetComponent<wolf_script>().blhPatroli = false;
			wolfInGame[n].gameObject.GetComponent<wolf_script>().balikPos = false;
			wolfInGame[n].gameObject.GetComponent<wolf_script>().discovered = false;
			// A patrol of only one point is dropped; longer patrols are kept and redrawn at the
			// end.
			if(wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli.Count == 1)
			{
				wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli.Clear();
			}
			// x and y are read before End and written back after it, so End cannot move the wolf
			// in the plane. Only the z that End leaves is kept.
			x = wolfInGame[n].gameObject.transform.position.x;
			y = wolfInGame[n].gameObject.transform.position.y;
			if(wolfInGame[n].gameObject.GetComponent<wolf_script>().animWolf != null)
			{
				wolfInGame[n].gameObject.GetComponent<wolf_script>().animWolf.End();
			}
			wolfInGame[n].gameObject.transform.position = new Vector3(x, y, wolfInGame[n].gameObject.transform.position.z);
			wolfInGame[n].gameObject.GetComponent<UIButtonMaxi>().gotoAndStop(0);
		}
		
		StopAllCoroutines();
		
		x = swine.transform.position.x;
		y = swine.transform.position.y;
		if(animSwine != null)
		{
			animSwine.End();
		}
		swine.transform.position = new Vector3(x, y, swine.transform.position.z);
		// Duration 0 with no delay: the shown FadeSprite writes the opaque colour during Do
		// itself, not on a later frame.
		FadeSprite.Do(swine, EZAnimation.ANIM_MODE.To, new Color(1, 1, 1, 1), new EZAnimation.Interpolator(EZAnimation.linear), 0, 0, null, null);
		// GetComponentsInChildren lists the swine's own component first when it has one. Index 1
		// is the next one found, so at least two must exist.
		UIButtonMaxi[] um = swine.GetComponentsInChildren<UIButtonMaxi>();
		um[1].Hide(false);
		
		swine.gotoAndStop(0);
		
		if(scaleSwine != null)
		{
			scaleSwine.End();
		}
		if(rotateSwine != null)
		{
			rotateSwine.End();
		}
		swine.transform.localScale = new Vector3(1, 1, 1);
		// The facing saved for the level replaces the one from the run: bawah is 0 degrees, kanan
		// 90, atas 180 and kiri 270. Any other string keeps the angle rotateSwine.End left.
		arahSwine = tempArahSwine;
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
		
		if(duri.Count > 0)
		{
			for(int n=0; n<duri.Count; n++)
			{
				duri[n].gotoAndStop(0);
				duri[n].gameObject.GetComponent<killerObj_script>().CancelInvoke("duriLoop");
				duri[n].gameObject.GetComponent<killerObj_script>().CancelInvoke("cekSwinePos1");
			}
		}
		if(fire.Count > 0)
		{
			for(int n=0; n<fire.Count; n++)
			{
				fire[n].gotoAndStop(0);
				fire[n].gameObject.GetComponent<killerObj_script>().CancelInvoke("fireLoop");
				fire[n].gameObject.GetComponent<killerObj_script>().CancelInvoke("cekSwinePos2");
			}
		}
		if(fanInGame.Count > 0)
		{
			for(int n=0; n<fanInGame.Count; n++)
			{
				fanInGame[n].gotoAndStop(0);
			}
		}
		if(portalInGame.Count > 0)
		{
			for(int n=0; n<portalInGame.Count; n++)
			{
				portalInGame[n].gotoAndStop(0);
			}
		}
		if(escalatorInGame.Count > 0)
		{
			for(int n=0; n<escalatorInGame.Count; n++)
			{
				escalatorInGame[n].gotoAndStop(0);
			}
		}
		
		detecting = true;
		
		// The myLine objects were destroyed above; only the references are dropped here.
		jalur.Clear ();
		myLine.Clear();
		
		// idxItem counts the items taken so far, so item[idxItem-1] is the current one. Example:
		// with item holding a box, a fan(Clone) and a wolf, and saveMap cells 1 then 17, the first
		// cell takes index 0. The second cell steps to index 1, skips the fan and takes index 2.
		idxItem = 0;
		for (int i = 0; i < l; i++) {
			for (int j = 0; j < p; j++) {
				map[i,j] = saveMap[i,j];
				mapObj[i,j] = null;
				// Cell code 20 is the swine's start: the swine moves to that cell's centre and
				// keeps its z, while koorSwineX gets column j and koorSwineY gets row i.
				if(map[i,j] == 20)
				{
					swine.transform.position = new Vector3(emptyObj[i,j].transform.position.x, emptyObj[i,j].transform.position.y, swine.transform.position.z);
					koorSwineX = j;
					koorSwineY = i;
					mapObj[i,j] = swine.gameObject;
				}
				else if(map[i,j] != 0 && map[i,j] != -18)
				{
					idxItem++;
					while(item[idxItem-1].name == "fan(Clone)" || item[idxItem-1].name == "laser(Clone)" || item[idxItem-1].name == "scout(Clone)")
					{
						idxItem++;
					}
					if(item[idxItem-1] != null)
					{
						// A hidden item gets an instant fade to opaque before it is shown, which
						// undoes a fade from the run.
						if(item[idxItem-1].IsHidden())
						{
							FadeSprite.Do(item[idxItem-1], EZAnimation.ANIM_MODE.To, new Color(1, 1, 1, 1), new EZAnimation.Interpolator(EZAnimation.linear), 0, 0, null, null);
						}
						
						item[idxItem-1].Hide(false);
						// Codes 18 and 19 are shown and entered into mapObj, but are neither reset
						// nor moved.
						if(map[i,j] != 18 && map[i,j] != 19)
						{
							item[idxItem-1].gotoAndStop(0);
							// The reset below runs only for items that have a parent; an item
							// without one gets only frame 0 and its cell position. The parent is
							// cleared, then set to allObstacle, which is looked up by name each
							// time.
							if(item[idxItem-1].transform.parent != null)
							{
								item[idxItem-1].transform.parent = null;
								item[idxItem-1].transform.parent = GameObject.Find("allObstacle").transform;
								// Code 5 is put at z 835; every other code except 12 and 14 has
								// its rotation zeroed.
								if(map[i,j] == 5)
								{
									item[idxItem-1].gotoAndStop(0);
									if(map[i,j] == 5)
									{
										item[idxItem-1].transform.position = new Vector3(item[idxItem-1].transform.position.x, item[idxItem-1].transform.position.y, 835);
									}
								}
								else
								{
									if(map[i,j] != 12 && map[i,j] != 14)
									{
										item[idxItem-1].transform.eulerAngles = new Vector3(0, 0, 0);
									}
								}
								
								// Codes 1, 2, 3, 7 and 9 carry a box_script whose run flags and
								// coroutines are cleared. Code 3 also has its ice animation ended
								// and dropped, keeping x and y across End as above.
								if(map[i,j] == 1 || map[i,j] == 2 || map[i,j] == 3 || map[i,j] == 7 || map[i,j] == 9)
								{
									item[idxItem-1].gameObject.GetComponent<box_script>().StopAllCoroutines();
									if(map[i,j] == 3)
									{
										item[idxItem-1].gameObject.GetComponent<box_script>().iceStop = true;
										x = item[idxItem-1].transform.position.x;
										y = item[idxItem-1].transform.position.y;
										if(item[idxItem-1].gameObject.GetComponent<box_script>().animIce != null)
										{
											item[idxItem-1].gameObject.GetComponent<box_script>().animIce.End();
											item[idxItem-1].gameObject.GetComponent<box_script>().animIce = null;
										}
										item[idxItem-1].transform.position = new Vector3(x, y, item[idxItem-1].transform.position.z);
									}
									item[idxItem-1].gameObject.GetComponent<box_script>().blowMove = false;
									item[idxItem-1].gameObject.GetComponent<box_script>().onblowing = false;
									if(item[idxItem-1].gameObject.GetComponent<box_script>().animBlow != null)
									{
										x = item[idxItem-1].transform.position.x;
										y = item[idxItem-1].transform.position.y;
										item[idxItem-1].gameObject.GetComponent<box_script>().animBlow.End();
										item[idxItem-1].transform.position = new Vector3(x, y, item[idxItem-1].transform.position.z);
									}
								}
							}
							// Every code except 18 and 19 ends up at its cell's centre with its
							// own z.
							item[idxItem-1].transform.position = new Vector3(emptyObj[i,j].transform.position.x, emptyObj[i,j].transform.position.y, item[idxItem-1].transform.position.z);
							
							
						}
						mapObj[i,j] = item[idxItem-1].gameObject;
						// Wolves keep their names and get back their saved facing, using the same
						// angle table as the swine, together with their cell coordinates. Other
						// items are renamed after their cell, for example item - 2,3.
						if(map[i,j] == 17)
						{
							mapObj[i,j].GetComponent<wolf_script>().arahWolf = mapObj[i,j].GetComponent<wolf_script>().tempArahWolf;
							mapObj[i,j].GetComponent<wolf_script>().koorWolfY = i;
							mapObj[i,j].GetComponent<wolf_script>().koorWolfX = j;
							if(mapObj[i,j].GetComponent<wolf_script>().arahWolf == "bawah")
							{
								mapObj[i,j].transform.eulerAngles = new Vector3(0, 0, 0);
							}
							else if(mapObj[i,j].GetComponent<wolf_script>().arahWolf == "kanan")
							{
								mapObj[i,j].transform.eulerAngles = new Vector3(0, 0, 90);
							}
							else if(mapObj[i,j].GetComponent<wolf_script>().arahWolf == "atas")
							{
								mapObj[i,j].transform.eulerAngles = new Vector3(0, 0, 180);
							}
							else if(mapObj[i,j].GetComponent<wolf_script>().arahWolf == "kiri")
							{
								mapObj[i,j].transform.eulerAngles = new Vector3(0, 0, 270);
							}
						}
						else
						{
							mapObj[i,j].name = "item - "+i+","+j;
						}
					}
				}
			}
		}
		
		blhMove = false;
		
		// Each wolf's patrol is drawn as one line piece per point. The piece sits half a tile (64)
		// from the start of the step toward the point, at z 810.
		for(int n=0; n<wolfInGame.Count;n++)
		{
			for(int c=0; c<wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli.Count; c++)
			{
				tempLine = null;
				// The cast applies to the absolute value, then integer division by the 128 tile
				// size gives the cell. Example: x -300 with xLatarNow 556 gives 256, so column 2;
				// y 100 with yLatarNow 484 gives 384, so row 3.
				int xd = (int)Mathf.Abs((wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli[c].transform.position.x) + xLatarNow)/ConstantScript.tileSize;
				int yd = (int)Mathf.Abs((wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli[c].transform.position.y) - yLatarNow)/ConstantScript.tileSize;
				
				// The first point is compared with the wolf's own position against the centre of
				// the point's cell. Later points are compared with the point before them. Rounding
				// keeps tiny float differences from counting.
				if(c == 0)
				{
					// A piece is made only when the two positions share a row with different x, or
					// a column with different y. Diagonal or equal positions give none.
					if(Mathf.Round(wolfInGame[n].gameObject.transform.position.x) != Mathf.Round(emptyObj[yd,xd].transform.position.x))
					{
						if(Mathf.Round(wolfInGame[n].gameObject.transform.position.y) == Mathf.Round(emptyObj[yd,xd].transform.position.y))
						{
							if(Mathf.Round(wolfInGame[n].gameObject.transform.position.x) > Mathf.Round(emptyObj[yd,xd].transform.position.x))
							{
								// Horizontal pieces use frame 0, or frame 2 on the last point; a
								// piece toward smaller x is turned 180 degrees.
								tempLine = Instantiate((Resources.Load("InGame/line", typeof(UIButtonMaxi))), new Vector3(wolfInGame[n].gameObject.transform.position.x - 64, wolfInGame[n].gameObject.transform.position.y, 810), Quaternion.identity) as UIButtonMaxi;
								if(c != wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli.Count-1)
								{
									tempLine.gotoAndStop(0);
								}
								else
								{
									tempLine.gotoAndStop(2);
								}
								tempLine.transform.eulerAngles = new Vector3(0, 0, 180);
							}
							else if(Mathf.Round(wolfInGame[n].gameObject.transform.position.x) < Mathf.Round(emptyObj[yd,xd].transform.position.x))
							{
								tempLine = Instantiate((Resources.Load("InGame/line", typeof(UIButtonMaxi))), new Vector3(wolfInGame[n].gameObject.transform.position.x + 64, wolfInGame[n].gameObject.transform.position.y, 810), Quaternion.identity) as UIButtonMaxi;
								if(c != wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli.Count-1)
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
					if(Mathf.Round(wolfInGame[n].gameObject.transform.position.x) == Mathf.Round(emptyObj[yd,xd].transform.position.x))
					{
						if(Mathf.Round(wolfInGame[n].gameObject.transform.position.y) != Mathf.Round(emptyObj[yd,xd].transform.position.y))
						{
							if(Mathf.Round(wolfInGame[n].gameObject.transform.position.y) > Mathf.Round(emptyObj[yd,xd].transform.position.y))
							{
								// Vertical pieces use frame 4, or frame 6 on the last point; a
								// piece toward smaller y is turned 180 degrees.
								tempLine = Instantiate((Resources.Load("InGame/line", typeof(UIButtonMaxi))), new Vector3(wolfInGame[n].gameObject.transform.position.x, wolfInGame[n].gameObject.transform.position.y - 64, 810), Quaternion.identity) as UIButtonMaxi;
								if(c != wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli.Count-1)
								{
									tempLine.gotoAndStop(4);
								}
								else
								{
									tempLine.gotoAndStop(6);
								}
								tempLine.transform.eulerAngles = new Vector3(0, 0, 180);
							}
							else if(Mathf.Round(wolfInGame[n].gameObject.transform.position.y) < Mathf.Round(emptyObj[yd,xd].transform.position.y))
							{
								tempLine = Instantiate((Resources.Load("InGame/line", typeof(UIButtonMaxi))), new Vector3(wolfInGame[n].gameObject.transform.position.x, wolfInGame[n].gameObject.transform.position.y + 64, 810), Quaternion.identity) as UIButtonMaxi;
								if(c != wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli.Count-1)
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
				else
				{
					// Steps between patrol points use the InGame/tempLine prefab instead of
					// InGame/line, with the same frames and placement.
					if(Mathf.Round(wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli[c-1].transform.position.x) != Mathf.Round(wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli[c].transform.position.x))
					{
						if(Mathf.Round(wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli[c-1].transform.position.y) == Mathf.Round(wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli[c].transform.position.y))
						{
							if(Mathf.Round(wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli[c-1].transform.position.x) > Mathf.Round(wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli[c].transform.position.x))
							{
								tempLine = Instantiate((Resources.Load("InGame/tempLine", typeof(UIButtonMaxi))), new Vector3(wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli[c-1].transform.position.x - 64, wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli[c-1].transform.position.y, 810), Quaternion.identity) as UIButtonMaxi;
								if(c != wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli.Count-1)
								{
									tempLine.gotoAndStop(0);
								}
								else
								{
									tempLine.gotoAndStop(2);
								}
								tempLine.transform.eulerAngles = new Vector3(0, 0, 180);
							}
							else if(Mathf.Round(wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli[c-1].transform.position.x) < Mathf.Round(wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli[c].transform.position.x))
							{
								tempLine = Instantiate((Resources.Load("InGame/tempLine", typeof(UIButtonMaxi))), new Vector3(wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli[c-1].transform.position.x + 64, wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli[c-1].transform.position.y, 810), Quaternion.identity) as UIButtonMaxi;
								if(c != wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli.Count-1)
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
					if(Mathf.Round(wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli[c-1].transform.position.x) == Mathf.Round(wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli[c].transform.position.x))
					{
						if(Mathf.Round(wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli[c-1].transform.position.y) != Mathf.Round(wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli[c].transform.position.y))
						{
							if(Mathf.Round(wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli[c-1].transform.position.y) > Mathf.Round(wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli[c].transform.position.y))
							{
								tempLine = Instantiate((Resources.Load("InGame/tempLine", typeof(UIButtonMaxi))), new Vector3(wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli[c-1].transform.position.x, wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli[c-1].transform.position.y - 64, 810), Quaternion.identity) as UIButtonMaxi;
								if(c != wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli.Count-1)
								{
									tempLine.gotoAndStop(4);
								}
								else
								{
									tempLine.gotoAndStop(6);
								}
								tempLine.transform.eulerAngles = new Vector3(0, 0, 180);
							}
							else if(Mathf.Round(wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli[c-1].transform.position.y) < Mathf.Round(wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli[c].transform.position.y))
							{
								tempLine = Instantiate((Resources.Load("InGame/tempLine", typeof(UIButtonMaxi))), new Vector3(wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli[c-1].transform.position.x, wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli[c-1].transform.position.y + 64, 810), Quaternion.identity) as UIButtonMaxi;
								if(c != wolfInGame[n].gameObject.GetComponent<wolf_script>().patroli.Count-1)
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
				if(tempLine != null)
				{
					// Each new piece goes under allLine, which is looked up by name for every
					// piece.
					tempLine.transform.parent = GameObject.Find("allLine").transform;
				}
			}
		}
		
		// delayToKlikPlay runs half a second later, after blhKlik was cleared above.
		Invoke("delayToKlikPlay", 0.5f);
		isStopped = true;
	}
}
