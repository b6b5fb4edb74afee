/*
 * Handles the main screen's button and pointer callbacks: audio sliders and the fullscreen toggle
 * saved through SaveValue, level reset, camera zoom, and the editor tools for rotation, patrol
 * routes, level stepping and background switching. The editor handlers check the shared flags
 * startPlay, modeRotate and modePatroli, so rotate and patrol modes exclude each other and the
 * level and background controls work only when neither is active. zoomOut stores the camera
 * position in saveCamX/saveCamY and the swine position in lastSavePos, and zoomIn reads them back,
 * so zoomOut must run first. Switching between the two background modes destroys both grid arrays
 * and calls prepare to rebuild them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

public partial class Main_Script:MonoBehaviour  
{
	/// <summary>
	/// Runs only while music is on: it sets the live BGM object, found by its clone name, and saves
	/// the slider value at once; dividing by 1.67 scales the volume, so a full slider of 1.0 gives
	/// about 0.6.
	/// </summary>
	void checkMusicBar()
	{		
		if(SaveValue.Instance.MUSIC == true)
		{
			// untuk sound manager
			GameObject.Find("BGM-Game(Clone)").GetComponent<AudioSource>().volume = musicBar.Value/1.67f;
			
			// untuk save global variable
			SaveValue.Instance.MusicVolume = musicBar.Value;
			SaveValue.Instance.saveGlobalVariable();
		}
	}
	/// <summary>
	/// Saves the effects slider only while sound is on; unlike the music bar, no playing source is
	/// changed here.
	/// </summary>
	void checkSoundBar()
	{
		if(SaveValue.Instance.SOUND == true)
		{
			// untuk save global variable
			SaveValue.Instance.SoundVolume = sfxBar.Value;
			SaveValue.Instance.saveGlobalVariable();
		}
	}
	
	/// <summary>
	/// Reads the toggle's state as the text "On", and every other state counts as off; idxState
	/// records 1 or 0 to match, and each branch saves right away.
	/// </summary>
	void SetScreenMode()
	{
		if(boxFullScreen.StateName == "On")
		{
			idxState = 1;
			Screen.fullScreen = true;
			isFullScreen = true;
			SaveValue.Instance.FULLSCREEEN = true;
			SaveValue.Instance.saveGlobalVariable();
		}
		else
		{
			idxState = 0;
			Screen.fullScreen = false;
			isFullScreen = false;
			SaveValue.Instance.FULLSCREEEN = false;
			SaveValue.Instance.saveGlobalVariable();
		}
	}
	
	/// <summary>
	/// The blhReset &amp;&amp; !next guard blocks a second reset until delayBolehReset sets
	/// blhReset again 1.5 seconds later; onReset stays true for that window.
	/// </summary>
	private void klikRefresh(IUIObject obj)
	{
		if( blhReset== true && next == false)
		{
			if(SaveValue.Instance.SOUND == true)
			{
				GlobalInstance.Instance.KLIKBUTTON.Play();
			}
			onReset = true;
			blhKlik = false;
			blhGerak = false;
			stopcek = true;
			
			blhReset = false;
			next = false;
			
			// This cancels every coroutine started on this behaviour, including a pending
			// delayBolehReset, which is why the new delay is started only at the end.
			StopAllCoroutines();
			
			if (animSwine != null)
			{
				animSwine.End();
			}
			
			// The swine animation is stopped and rewound, and SC movement is halted, before reset
			// and loadGame rebuild the level, so no running animation acts on the reloaded state.
			swine.StopAnim();
			swine.gotoAndStop(0);
			
			SC.stopJalan();
			reset();
			loadGame();
			
			if(SaveValue.Instance.MUSIC == true)
			{
				// The volume is restored with the same 1.67 scaling that checkMusicBar uses, so
				// both give the same level.
				BGM_Game.volume = SaveValue.Instance.MusicVolume/1.67f;
			}
			
			if(this != null)
			{
				StartCoroutine(delayBolehReset());
			}
		}	
	}
	/// <summary>
	/// Clears onReset and allows resetting again after 1.5 seconds.
	/// </summary>
	IEnumerator delayBolehReset()
	{
		yield return new WaitForSeconds(1.5f);
		onReset = false;
		blhReset = true;
	}

	/// <summary>
	/// Any tap or release, including one that ends off the control, zooms back in while the view is
	/// zoomed out by click rather than by key, unless next is set.
	/// </summary>
	void checkInput(ref POINTER_INFO ptr)
	{
		if(next == false)
		{
			if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP || ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE || ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF)
			{
				if(isZooming && !zoomWithKeyDown)
				{
					zoomIn();
				}
			}
		}
	}	
	
	/// <summary>
	/// Zooms out only during play and only when not already zoomed out, so saveCamX/saveCamY are
	/// never overwritten by the zoomed-out position.
	/// </summary>
	private void klikZooming(IUIObject obj)
	{
		// hanya saat game mode play dan mode zooming
		if(onPlay && !isZooming && !zoomWithKeyDown)
		{
			if(SaveValue.Instance.SOUND == true)
			{
				GlobalInstance.Instance.KLIKBUTTON.Play();
			}
			zoomOut();
		}
	}
	
	/// <summary>
	/// Puts back the camera x and y saved by zoomOut and keeps the current z; an orthographic size
	/// of 384 shows 768 world units vertically, which matches the 768-high small background.
	/// </summary>
	void zoomIn()
	{
		isZooming = false;
		
		cam.transform.position = new Vector3(saveCamX, saveCamY, cam.transform.position.z);
		cam.orthographicSize = 384;
		
		// In gameMode 2 on the "PushTheBox - Game" scene, the camera goes to the swine position
		// saved by zoomOut, and Camera_script's checkToMove polling restarts with once set to
		// true.
		if(gameMode == 2 && Application.loadedLevelName == "PushTheBox - Game")
		{
			cam.transform.position = lastSavePos;
			
			cam.GetComponent<Camera_script>().CancelInvoke("checkToMove");
			cam.GetComponent<Camera_script>().permission = true;
			cam.GetComponent<Camera_script>().once = true;
			cam.GetComponent<Camera_script>().InvokeRepeating("checkToMove", 0, 0.001f);	
			
			// One frame later, delayZoomInCheck restarts the polling with once set to false.
			StartCoroutine(delayZoomInCheck());
		}
	}
	/// <summary>
	/// Waits to the end of the current frame, then restarts checkToMove with once set to false, so
	/// only the first pass after zooming in runs with once set to true.
	/// </summary>
	IEnumerator delayZoomInCheck()
	{
		yield return new WaitForEndOfFrame();
		cam.GetComponent<Camera_script>().permission = true;
		cam.GetComponent<Camera_script>().once = false;
		cam.GetComponent<Camera_script>().CancelInvoke("checkToMove");
		cam.GetComponent<Camera_script>().InvokeRepeating("checkToMove", 0, 0.001f);		
	}
	
	// If the user click the icon Move background
	void zoomOut()
	{
		// Sets Camera_script's once flag before the view changes.
		cam.GetComponent<Camera_script>().once = true;
		
		// zoomIn reads this swine position back in gameMode 2 to centre the camera.
		lastSavePos = swine.transform.position;
		
		isZooming = true;
		// These two values are what zoomIn restores.
		saveCamX = cam.transform.position.x;
		saveCamY = cam.transform.position.y;
		
		// Centres on the origin, and z also becomes 0 here; a size of 575 shows 1150 units
		// vertically, near the 1153 height of the large background.
		cam.transform.position = new Vector3(0,0,0);
		cam.orthographicSize = 575;
	}
	
	// If the User click the icon Rotation
	void rotateItem(IUIObject obj)
	{
		// Works only outside play and outside patrol mode; button frame 1 marks rotation as active
		// and frame 0 as inactive.
		if(startPlay != true && modePatroli != true)
		{
			if(modeRotate != true)
			{
				rotate.gotoAndStop(1);
				modeRotate = true;
			}
			else
			{
				rotate.gotoAndStop(0);
				modeRotate = false;
			}
		}
		
	}
	
	// If the User click the icon Patrols
	void setPatrol(IUIObject obj)
	{
		if(startPlay != true && modeRotate != true)
		{	// Adakah benda..?
			// Entering patrol mode destroys the route markers drawn on the last exit. Leaving it
			// destroys every wolf's patrolLine objects, then redraws all routes from each wolf's
			// patroli waypoints into editorLine.
			if(modePatroli != true)
			{
				//destory all obj first if obj is not null
				
				for(int a = 0; a < editorLine.Count; a++)
				{
					if(editorLine[a] != null)
					{
						// hapus dia
						Destroy(editorLine[a].gameObject);
					}
				}

				// kemudian clear obj nya tiap kali klik patrols lagi
				editorLine.Clear();
				// Jeruji button
				patrolBut.gotoAndStop(1);
				modePatroli = true;
			}	
			else
			{
				// destory all obj first if obj is not null
				
				// Loop for each wolf's patrolLine
				for(int a = 0; a < wolfInGame.Count; a++)
				{
					for(int i = 0; i < wolfInGame[a].gameObject.GetComponent<wolf_script>().patrolLine.Count; i++)
					{
						if(wolfInGame[a].gameObject.GetComponent<wolf_script>().patrolLine[i] != null)
						{
							// Only the selected wolf's list is cleared below; other wolves' lists
							// keep their entries, and Unity's null check treats the destroyed ones
							// as null on later passes.
							Destroy(wolfInGame[a].gameObject.GetComponent<wolf_script>().patrolLine[i].gameObject);
						}
					}
				}
				
				// kalau ada isinya, clear!
				if(wolfSelected != null)
				{
					wolfSelected.GetComponent<wolf_script>().patrolLine.Clear();
				}
				
				// Jeruji button
				patrolBut.gotoAndStop(0);
				modePatroli = false;
				
				for(int b = 0; b < wolfInGame.Count; b++)
				{
					// Render ulang line
					for(int i = 0; i < wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli.Count; i++)
					{
						// Cleared on each waypoint so the parenting step below does not pick up a
						// marker made for an earlier waypoint.
						tempLine = null;
						// Turns the waypoint's world position into grid indices: add the xLatarNow
						// offset, or subtract yLatarNow, take the absolute value, cut it to an
						// int, then divide by tileSize. For example, an offset of 130.7 becomes
						// 130, and if tileSize is 64 that gives index 2.
						int x = (int)Mathf.Abs(wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli[i].transform.position.x+ xLatarNow)/ConstantScript.tileSize;
						int y = (int)Mathf.Abs(wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli[i].transform.position.y - yLatarNow)/ConstantScript.tileSize;
						
						// The first segment runs from the wolf itself to the grid cell under
						// waypoint 0; each later segment runs from waypoint i-1 to waypoint i.
						if(i == 0) // Penentuan Posisi Pertama (Didapat logika yang sama di bawah)
						{
							// Cek Arah 1
							if(Mathf.Round(wolfInGame[b].gameObject.transform.position.x) != Mathf.Round(emptyObj[y,x].transform.position.x))
							{
								if(Mathf.Round(wolfInGame[b].gameObject.transform.position.y) == (Mathf.Round(emptyObj[y,x].transform.position.y)))
								{
									if(Mathf.Round(wolfInGame[b].gameObject.transform.position.x) > (Mathf.Round(emptyObj[y,x].transform.position.x)))
									{		
										// One marker is placed 64 units from the start toward the
										// target, at z 810. Horizontal markers use frame 0, or
										// frame 2 on the last waypoint.
										tempLine = Instantiate(Resources.Load("InGame/tempLine",typeof(UIButtonMaxi)), new Vector3(wolfInGame[b].gameObject.transform.position.x - 64, wolfInGame[b].gameObject.transform.position.y, 810), Quaternion.identity)as UIButtonMaxi;
										
										if(i != (wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli.Count-1))
										{
											tempLine.gotoAndStop(0);
										}
										else
										{
											tempLine.gotoAndStop(2);
										}
										
										// Markers pointing left or down are turned 180 degrees, so
										// the same frames serve both directions on each axis.
										tempLine.transform.eulerAngles = new Vector3(0,0,180);
									}
									else if(Mathf.Round(wolfInGame[b].gameObject.transform.position.x) < (Mathf.Round(emptyObj[y,x].transform.position.x)))
									{
										tempLine = Instantiate(Resources.Load("InGame/tempLine",typeof(UIButtonMaxi)), new Vector3(wolfInGame[b].gameObject.transform.position.x + 64, wolfInGame[b].gameObject.transform.position.y, 810), Quaternion.identity)as UIButtonMaxi;
										
										if(i != (wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli.Count-1))
										{
											tempLine.gotoAndStop(0);
										}
										else
										{
											tempLine.gotoAndStop(2);
										}
									}
									// add Obj
									editorLine.Add(tempLine);
								}
							}
							
							// Cek Arah 2
							if(Mathf.Round(wolfInGame[b].gameObject.transform.position.x) == Mathf.Round(emptyObj[y,x].transform.position.x))
							{
								if(Mathf.Round(wolfInGame[b].gameObject.transform.position.y) != (Mathf.Round(emptyObj[y,x].transform.position.y)))
								{
									if(Mathf.Round(wolfInGame[b].gameObject.transform.position.y) > (Mathf.Round(emptyObj[y,x].transform.position.y)))
									{		
										// Vertical markers use frame 4, or frame 6 on the last
										// waypoint.
										tempLine = Instantiate(Resources.Load("InGame/tempLine",typeof(UIButtonMaxi)), new Vector3(wolfInGame[b].gameObject.transform.position.x, wolfInGame[b].gameObject.transform.position.y - 64, 810), Quaternion.identity)as UIButtonMaxi;
										if(i != (wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli.Count-1))
										{
											tempLine.gotoAndStop(4);
										}
										else
										{
											tempLine.gotoAndStop(6);
										}
										
										tempLine.transform.eulerAngles = new Vector3(0,0,180);
									}
									else if(Mathf.Round(wolfInGame[b].gameObject.transform.position.y) < (Mathf.Round(emptyObj[y,x].transform.position.y)))
									{
										tempLine = Instantiate(Resources.Load("InGame/tempLine",typeof(UIButtonMaxi)), new Vector3(wolfInGame[b].gameObject.transform.position.x, wolfInGame[b].gameObject.transform.position.y + 64, 810), Quaternion.identity)as UIButtonMaxi;
										if(i != (wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli.Count-1))
										{
											tempLine.gotoAndStop(4);
										}
										else
										{
											tempLine.gotoAndStop(6);
										}
									}
									// add Obj
									editorLine.Add(tempLine);
								}	
							}
						}
						else
						{
							// Same axis, direction and frame rules as the first segment, but
							// measured between consecutive waypoints.
							if(Mathf.Round(wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli[i-1].transform.position.x) != Mathf.Round(wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli[i].transform.position.x))
							{
								if(Mathf.Round(wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli[i-1].transform.position.y) == (Mathf.Round(wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli[i].transform.position.y)))
								{
									if(Mathf.Round(wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli[i-1].transform.position.x) > (Mathf.Round(wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli[i].transform.position.x)))
									{		
										tempLine = Instantiate(Resources.Load("InGame/tempLine",typeof(UIButtonMaxi)), new Vector3(wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli[i-1].transform.position.x - 64, wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli[i-1].transform.position.y, 810), Quaternion.identity)as UIButtonMaxi;
										
										if(i != (wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli.Count-1))
										{
											tempLine.gotoAndStop(0);
										}
										else
										{
											tempLine.gotoAndStop(2);
										}
										
										tempLine.transform.eulerAngles = new Vector3(0,0,180);
									}
									else if(Mathf.Round(wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli[i-1].transform.position.x) < (Mathf.Round(wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli[i].transform.position.x)))
									{
										tempLine = Instantiate(Resources.Load("InGame/tempLine",typeof(UIButtonMaxi)), new Vector3(wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli[i-1].transform.position.x + 64, wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli[i-1].transform.position.y, 810), Quaternion.identity)as UIButtonMaxi;
										
										if(i != (wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli.Count-1))
										{
											tempLine.gotoAndStop(0);
										}
										else
										{
											tempLine.gotoAndStop(2);
										}
									}
									// add Obj
									editorLine.Add(tempLine);
								}
							}
							
							if(Mathf.Round(wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli[i-1].transform.position.x) == Mathf.Round(wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli[i].transform.position.x))
							{
								if(Mathf.Round(wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli[i-1].transform.position.y) != (Mathf.Round(wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli[i].transform.position.y)))
								{
									if(Mathf.Round(wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli[i-1].transform.position.y) > (Mathf.Round(wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli[i].transform.position.y)))
									{		
										tempLine = Instantiate(Resources.Load("InGame/tempLine",typeof(UIButtonMaxi)), new Vector3(wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli[i-1].transform.position.x, wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli[i-1].transform.position.y - 64, 810), Quaternion.identity)as UIButtonMaxi;
										
										if(i != (wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli.Count-1))
										{
											tempLine.gotoAndStop(4);
										}
										else
										{
											tempLine.gotoAndStop(6);
										}
										
										tempLine.transform.eulerAngles = new Vector3(0,0,180);
									}
									else if(Mathf.Round(wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli[i-1].transform.position.y) < (Mathf.Round(wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli[i].transform.position.y)))
									{
										tempLine = Instantiate(Resources.Load("InGame/tempLine",typeof(UIButtonMaxi)), new Vector3(wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli[i-1].transform.position.x, wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli[i-1].transform.position.y + 64, 810), Quaternion.identity)as UIButtonMaxi;
										if(i != (wolfInGame[b].gameObject.GetComponent<wolf_script>().patroli.Count-1))
										{
											tempLine.gotoAndStop(4);
										}
										else
										{
											tempLine.gotoAndStop(6);
										}
									}
									// add Obj
									editorLine.Add(tempLine);
								}	
							}
						}
						
						// taruh ke dalam kegame object
						if(tempLine != null)
						{
							// The "allLine" object is looked up by name for each marker; every
							// marker made is placed under it.
							tempLine.transform.parent = GameObject.Find("allLine").transform;
						}
					}
				}
			}	
		}
		
	}
	
	//This is to minus the level | Versi Jeruji
	void levelBefore(IUIObject obj)
	{		
		// Works only outside play, rotate and patrol modes. The level wraps from 1 to 100, and the
		// display frame is level - 1 (frame 99 for level 100).
		if(startPlay != true && modeRotate != true && modePatroli != true)
		{
			prevLevel.playAnimCode(0);
			// minus 1te level
			if(level > 1)
			{
				level -= 1;
				// Steps the shown frame relative to its current frame, so it stays correct only
				// while that frame already equals level - 1.
				nowLevel.gotoAndStop(nowLevel.GetCurrentFrame()-1);
			}
			else if(level == 1)
			{
				level = 100;
				nowLevel.gotoAndStop(99);
			}
			
			// Fades blur2 to fully opaque white before the level is reloaded.
			FadeSprite.Do(blur2, EZAnimation.ANIM_MODE.To, new Color(1f,1f,1f,1f), EZAnimation.linear, 0,0, null, null);
			loadGame();
		}
	}
	
	//This is to plus the level | Versi Jeruji
	void levelAfter(IUIObject obj)
	{		
		// Mirrors levelBefore: level 100 wraps to 1, shown as frame 0.
		if(startPlay != true && modeRotate != true && modePatroli != true)
		{
			nextLevel.playAnimCode(0);
			//Plus 1te level
			if(level < 100)
			{
				level += 1;
				nowLevel.gotoAndStop(nowLevel.GetCurrentFrame()+1);
			}
			else if(level == 100)
			{
				level = 1;
				nowLevel.gotoAndStop(0);
			}
			
			FadeSprite.Do(blur2, EZAnimation.ANIM_MODE.To, new Color(1f,1f,1f,1f), EZAnimation.linear, 0,0, null, null);
			loadGame();

		}

	}
	
	/// <summary>
	/// Opens the confirmation by moving blur1 and the yes and no buttons into view; yesKlik and
	/// noKlik move them back out to x 2500 and y 1000.
	/// </summary>
	void changeBG(IUIObject obj)
	{
		if(startPlay != true && modeRotate != true && modePatroli != true)
		{
			switchBG.playAnimCode(0);
			blur1.transform.position = new Vector3(0,0,500);
			yesButton.transform.position = new Vector3(-50,0,450);
			noButton.transform.position = new Vector3(50,0,450);
		}
	}
	
	/// <summary>
	/// Swaps gameMode between 1 and 2 and resets jenisLatar to 1. It loads the matching floor and
	/// wall textures on a new background, then destroys both grid arrays and rebuilds them with
	/// prepare.
	/// </summary>
	void yesKlik(IUIObject obj)
	{
		blur1.transform.position = new Vector3(2500,0,500);
		yesButton.transform.position = new Vector3(-50,1000,450);
		noButton.transform.position = new Vector3(50,1000,450);
		
		if(gameMode == 1)
		{
			clean();
			gameMode = 2;
			jenisLatar = 1;
			
			// Merubah bagian animasi
			UIButtonMaxi[] temp = swine.GetComponentsInChildren<UIButtonMaxi>();
			// These indexes follow GetComponentsInChildren order, which includes swine itself when
			// it has the component; one child is hidden and the other shown for each mode.
			temp[1].gameObject.GetComponent<UIButtonMaxi>().Hide(true);
			temp[2].gameObject.GetComponent<UIButtonMaxi>().Hide(false);
			
			temp = oriWolf.GetComponentsInChildren<UIButtonMaxi>();
			temp[1].gotoAndStop(1);
			
			// For Texture Update!
			Texture2D texLantai = Resources.Load("InGame/Latar/latar_besar-lantai") as Texture2D;
			Texture2D texDinding = Resources.Load("InGame/Latar/latar_besar-dinding") as Texture2D;
			
			latarBG = Instantiate (Resources.Load ("InGame/background", typeof(exSprite)), new Vector3 (0, 0, 900), Quaternion.identity) as exSprite;
			
			exSprite[] temp2 = latarBG.GetComponentsInChildren<exSprite>();
			
			latarBG.renderer.material.mainTexture = texLantai;
			temp2[1].renderer.material.mainTexture = texDinding;
			
			// The large set measures 1409 by 1153, against 1024 by 768 for the small set.
			latarBG.width = 1409;
			temp2[1].width = 1409;
			
			latarBG.height= 1153;
			temp2[1].height = 1153;
			
			// The wall frame is gameMode + jenisLatar, giving 3 here, while mode 1 gives |1 - 1| =
			// 0; this matches the frame ranges used by the background cycling below.
			wallBig.gotoAndStop(Mathf.Abs(gameMode+jenisLatar));
			wallSmall.gotoAndStop(Mathf.Abs(gameMode+jenisLatar));
			door.gotoAndStop(2);
			doorClosed = false;
		}
		else if(gameMode == 2)
		{
			clean();
			gameMode = 1; 
			jenisLatar = 1;
			
			UIButtonMaxi[] temp = swine.GetComponentsInChildren<UIButtonMaxi>();
			temp[1].gameObject.GetComponent<UIButtonMaxi>().Hide(false);
			temp[2].gameObject.GetComponent<UIButtonMaxi>().Hide(true);
			
			temp = oriWolf.GetComponentsInChildren<UIButtonMaxi>();
			temp[1].gotoAndStop(0);
			
			//  For Texture Update!
			Texture2D texLantai = Resources.Load("InGame/Latar/latar_kecil-kayu-lantai") as Texture2D;
			Texture2D texDinding = Resources.Load("InGame/Latar/latar_kecil-kayu-dinding") as Texture2D;
			
			latarBG = Instantiate (Resources.Load ("InGame/background", typeof(exSprite)), new Vector3 (0, 0, 900), Quaternion.identity) as exSprite;
			
			exSprite[] temp2 = latarBG.GetComponentsInChildren<exSprite>();
			
			latarBG.renderer.material.mainTexture = texLantai;
			temp2[1].renderer.material.mainTexture = texDinding;
			
			latarBG.width = 1024;
			temp2[1].width = 1024;
			
			latarBG.height= 768;
			temp2[1].height = 768;
			
			wallBig.gotoAndStop(Mathf.Abs(gameMode-jenisLatar));
			wallSmall.gotoAndStop(Mathf.Abs(gameMode-jenisLatar));
			door.gotoAndStop(0);
			doorClosed = false;
		}
		
		// Every cell of the l by p grid is destroyed before prepare rebuilds it.
		for(int y = 0; y < l; y++)
		{
			for(int x = 0; x < p; x++)
			{
				if(emptyObj[y,x] != null)
				{
					Destroy(emptyObj[y,x].gameObject);
				}
			}
		}
		
		// secEmptyObj is sized (l+2) by (p+2), a one-cell border around the main grid, so its
		// loops run two further on each axis.
		for(int z = 0; z < (l+2); z++)
		{
			for(int q = 0; q < (p+2); q++)
			{
				if(secEmptyObj[z,q] != null)
				{
					Destroy(secEmptyObj[z,q].gameObject);
				}
			}
		}
		
		prepare();
	}
	
	/// <summary>
	/// Closes the confirmation and leaves the mode unchanged.
	/// </summary>
	void noKlik(IUIObject obj)
	{
		blur1.transform.position = new Vector3(2500,0,500);
		yesButton.transform.position = new Vector3(-50,1000,450);
		noButton.transform.position = new Vector3(50,1000,450);
	}
		
	// This is to switch past BG
	void BGPrevGenre(IUIObject obj)
	{
		// In mode 1, jenisLatar cycles 3→2→1→3 and the wall frame is |1 - jenisLatar|, giving 0 to
		// 2. In mode 2 it cycles 2→1→2 and the frame is 2 + jenisLatar, giving 3 or 4.
		if(startPlay != true && modeRotate != true && modePatroli != true)
		{
			if(gameMode == 1) // Normal Latar
			{
				if(jenisLatar <= 1)
				{
					jenisLatar = 3;
				}
				else
				{
					jenisLatar--;
				}
				
				wallBig.gotoAndStop(Mathf.Abs(gameMode-jenisLatar));
				wallSmall.gotoAndStop(Mathf.Abs(gameMode-jenisLatar));
				
				for(int i = 0; i < l; i++)
				{
					for(int j = 0; j < p; j++)
					{
						// Map cells with code 18 or 19 take the same frame as the walls, so they
						// change along with the background.
						if(map[i,j] == 18 || map[i,j] == 19)
						{
							mapObj[i,j].GetComponent<UIButtonMaxi>().gotoAndStop(Mathf.Abs(gameMode-jenisLatar));
						}
					}
				}
			}
			else if(gameMode == 2) // Dark Latar
			{
				if(jenisLatar <= 1)
				{
					jenisLatar = 2;
				}
				else
				{
					jenisLatar--;
				}
				
				wallBig.gotoAndStop(Mathf.Abs(gameMode+jenisLatar));
				wallSmall.gotoAndStop(Mathf.Abs(gameMode+jenisLatar));
				
				for(int i = 0; i < l; i++)
				{
					for(int j = 0; j < p; j++)
					{
						if(map[i,j] == 18 || map[i,j] == 19)
						{
							mapObj[i,j].GetComponent<UIButtonMaxi>().gotoAndStop(Mathf.Abs(gameMode+jenisLatar));
						}
					}
				}
			}
			
			// namaLatarLantai and namaLatarDinding are read only after cekStrLatar runs, so the
			// textures loaded below follow whatever names it sets for the new jenisLatar.
			cekStrLatar();
			
			// For Texture Update!
			Texture2D texLantai = Resources.Load("InGame/Latar/"+ namaLatarLantai) as Texture2D;
			Texture2D texDinding = Resources.Load("InGame/Latar/"+ namaLatarDinding) as Texture2D;
			
			// latarBG is itself an exSprite, so index 0 is the floor sprite and index 1 is the
			// wall child that gets the wall texture.
			exSprite[] temp = latarBG.GetComponentsInChildren<exSprite>();
			
			latarBG.renderer.material.mainTexture = texLantai;
			temp[1].renderer.material.mainTexture = texDinding;
		}
	}
	
	// This is to switch next BG
	void BGNextGenre(IUIObject obj)
	{
		// Mirrors BGPrevGenre in the other direction: mode 1 cycles 1→2→3→1 and mode 2 cycles
		// 1→2→1, with the same frame formulas.
		if(startPlay != true && modeRotate != true && modePatroli != true)
		{
			if(gameMode == 1) // Normal Latar
			{
				if(jenisLatar >= 3)
				{
					jenisLatar = 1;
				}
				else
				{
					jenisLatar++;
				}
				
				wallBig.gotoAndStop(Mathf.Abs(gameMode-jenisLatar));
				wallSmall.gotoAndStop(Mathf.Abs(gameMode-jenisLatar));
				
				for(int i = 0; i < l; i++)
				{
					for(int j = 0; j < p; j++)
					{
						if(map[i,j] == 18 || map[i,j] == 19)
						{
							mapObj[i,j].GetComponent<UIButtonMaxi>().gotoAndStop(Mathf.Abs(gameMode-jenisLatar));
						}
					}
				}
			}
			else if(gameMode == 2) // Dark Latar
			{
				if(jenisLatar >= 2)
				{
					jenisLatar = 1;
				}
				else
				{
					jenisLatar++;
				}
				
				wallBig.gotoAndStop(Mathf.Abs(gameMode+jenisLatar));
				wallSmall.gotoAndStop(Mathf.Abs(gameMode+jenisLatar));
				
				for(int i = 0; i < l; i++)
				{
					for(int j = 0; j < p; j++)
					{
						if(map[i,j] == 18 || map[i,j] == 19)
						{
							mapObj[i,j].GetComponent<UIButtonMaxi>().gotoAndStop(Mathf.Abs(gameMode+jenisLatar));
						}
					}
				}
			}
			
			// As in BGPrevGenre, the texture names are read after cekStrLatar updates them.
			cekStrLatar();
			
			// For Texture Update!
			Texture2D texLantai = Resources.Load("InGame/Latar/"+ namaLatarLantai) as Texture2D;
			Texture2D texDinding = Resources.Load("InGame/Latar/"+ namaLatarDinding) as Texture2D;
			
			exSprite[] temp = latarBG.GetComponentsInChildren<exSprite>();
			
			latarBG.renderer.material.mainTexture = texLantai;
			temp[1].renderer.material.mainTexture = texDinding;
		}
	}
}
