/*
 * Part of Main_Script that places level pieces at the mouse cursor and reacts to two UI events.
 * createItem maps a numeric type to a prefab loaded from Resources under InGame and stores it in
 * the next slot of the item array. It parents the piece under the allObstacle scene object and,
 * for many types, also adds it to a per-type list and attaches child pieces such as a shadow,
 * star, line renderer or track. gamePlay moves the stopped state to playing through gamePlayReady,
 * and the klikPlay flag it sets decides blhMove at the end of each later createItem call. overBlur
 * fades blur2 in and, in the PushTheBox game scene with gameMode 2, restarts the camera's
 * repeating checkToMove.
 */
using UnityEngine;

public partial class Main_Script : MonoBehaviour {

	/// <summary>
	/// Takes an EZAnimation so it can be handed over as an animation delegate, but the argument is
	/// never read. blur2 is moved to x 2500 before its fade to opaque white starts.
	/// </summary>
	void overBlur(EZAnimation anim){
		blur2.transform.position=new Vector3(2400+100f,0,500);
		FadeSprite.Do( blur2 , EZAnimation.ANIM_MODE.To , new Color(1 , 1 , 1 , 1) , EZAnimation.linear );
		if(Application.loadedLevelName=="PushTheBox - Game"){
			blhKlik=true;
			// This scene-name test repeats the outer one, so only gameMode decides this branch.
			if(gameMode==2 && Application.loadedLevelName=="PushTheBox - Game"){
				// Cancelling first means a second call does not leave two repeating checkToMove
				// schedules running. permission and once are set before the new schedule starts
				// with zero delay.
				cam.GetComponent<Camera_script>().CancelInvoke("checkToMove");
				cam.GetComponent<Camera_script>().permission=true;
				cam.GetComponent<Camera_script>().once=false;
				cam.GetComponent<Camera_script>().InvokeRepeating("checkToMove",0.0f,0.001f);
			}
		}
		// Set on every call, whatever the scene.
		blhReset=true;
	}
	
	/// <summary>
	/// Leaves justOn false whether or not it was set.
	/// </summary>
	void waitingLaser(){
		if(justOn){
			justOn=false;
		}
	}
	
	/// <summary>
	/// tipeItem picks the prefab. For 20, or any value outside 1 to 22, no branch matches, so
	/// nothing spawns and no index moves, but getTipeItem and blhMove are still updated. Every
	/// spawn writes item[idxItem] and then advances idxItem, so the array length caps how many
	/// pieces can be placed.
	/// </summary>
	public void createItem(int tipeItem){
		getTipeItem = tipeItem;
		if(tipeItem==1){
			// Only x and y of the converted cursor are used. Each type has its own fixed z (830
			// for most boxes, 835 for floor pieces, 780 for the scout), so depth between
			// overlapping pieces comes from the type, not from the cursor.
			Vector3 p=cam.ScreenToWorldPoint(Input.mousePosition);
			item[idxItem]=Instantiate(Resources.Load("InGame/box_bom+",typeof(UIButtonMaxi)),new Vector3(p.x,p.y,830),Quaternion.identity) as UIButtonMaxi;
			// The shadow sits 65 right and 65 down at z 840, and parenting it to the box keeps
			// that world offset while making it follow the box. Only types 1, 2, 3, 7, 8, 9 and 16
			// create a shadow and advance idxShadow, so itemShadow slots do not line up with item
			// slots.
			itemShadow[idxShadow] = Instantiate(Resources.Load("InGame/box's shadow",typeof(UIButtonMaxi)),new Vector3(p.x+65,p.y-65,840),Quaternion.identity) as UIButtonMaxi;
			itemShadow[idxShadow].transform.parent = item[idxItem].transform;
			if(gameMode==2){
				// In gameMode 2 the shadow is held on frame 1 instead of its prefab frame.
				itemShadow[idxShadow].gotoAndStop(1);
			}
			idxShadow+=1;
			// All pieces are grouped under one scene object. Find runs on every call and needs
			// allObstacle to exist in the scene.
			item[idxItem].transform.parent = GameObject.Find("allObstacle").transform;
			idxItem+=1;
		}else if(tipeItem==2){
			Vector3 p=cam.ScreenToWorldPoint(Input.mousePosition);
			item[idxItem]=Instantiate(Resources.Load("InGame/box_bom-",typeof(UIButtonMaxi)),new Vector3(p.x,p.y,830),Quaternion.identity) as UIButtonMaxi;
			itemShadow[idxShadow] = Instantiate(Resources.Load("InGame/box's shadow",typeof(UIButtonMaxi)),new Vector3(p.x+65,p.y-65,840),Quaternion.identity) as UIButtonMaxi;
			itemShadow[idxShadow].transform.parent = item[idxItem].transform;
			if(gameMode==2){
				itemShadow[idxShadow].gotoAndStop(1);
			}
			idxShadow+=1;
			item[idxItem].transform.parent = GameObject.Find("allObstacle").transform;
			idxItem+=1;
		}else if(tipeItem==3){
			Vector3 p=cam.ScreenToWorldPoint(Input.mousePosition);
			item[idxItem]=Instantiate(Resources.Load("InGame/box_ice",typeof(UIButtonMaxi)),new Vector3(p.x,p.y,830),Quaternion.identity) as UIButtonMaxi;
			itemShadow[idxShadow] = Instantiate(Resources.Load("InGame/box's shadow",typeof(UIButtonMaxi)),new Vector3(p.x+65,p.y-65,840),Quaternion.identity) as UIButtonMaxi;
			itemShadow[idxShadow].transform.parent = item[idxItem].transform;
			if(gameMode==2){
				itemShadow[idxShadow].gotoAndStop(1);
			}
			idxShadow+=1;
			item[idxItem].transform.parent = GameObject.Find("allObstacle").transform;
			idxItem+=1;
		}else if(tipeItem==4){
			Vector3 p=cam.ScreenToWorldPoint(Input.mousePosition);
			item[idxItem]=Instantiate(Resources.Load("InGame/fire",typeof(UIButtonMaxi)),new Vector3(p.x,p.y,835),Quaternion.identity) as UIButtonMaxi;
			item[idxItem].transform.parent = GameObject.Find("allObstacle").transform;
			// Fires are also kept in the fire list, alongside their slot in the item array.
			fire.Add(item[idxItem]);
			idxItem+=1;
		}else if(tipeItem==5){
			Vector3 p=cam.ScreenToWorldPoint(Input.mousePosition);
			item[idxItem]=Instantiate(Resources.Load("InGame/trap",typeof(UIButtonMaxi)),new Vector3(p.x,p.y,835),Quaternion.identity) as UIButtonMaxi;
			item[idxItem].transform.parent = GameObject.Find("allObstacle").transform;
			idxItem+=1;
		}else if(tipeItem==6){
			Vector3 p=cam.ScreenToWorldPoint(Input.mousePosition);
			item[idxItem]=Instantiate(Resources.Load("InGame/thorn",typeof(UIButtonMaxi)),new Vector3(p.x,p.y,835),Quaternion.identity) as UIButtonMaxi;
			item[idxItem].transform.parent = GameObject.Find("allObstacle").transform;
			duri.Add(item[idxItem]);
			idxItem+=1;
		}else if(tipeItem==7){
			Vector3 p=cam.ScreenToWorldPoint(Input.mousePosition);
			item[idxItem]=Instantiate(Resources.Load("InGame/box_iron",typeof(UIButtonMaxi)),new Vector3(p.x,p.y,830),Quaternion.identity) as UIButtonMaxi;
			itemShadow[idxShadow] = Instantiate(Resources.Load("InGame/box's shadow",typeof(UIButtonMaxi)),new Vector3(p.x+65,p.y-65,840),Quaternion.identity) as UIButtonMaxi;
			itemShadow[idxShadow].transform.parent = item[idxItem].transform;
			if(gameMode==2){
				itemShadow[idxShadow].gotoAndStop(1);
			}
			idxShadow+=1;
			item[idxItem].transform.parent = GameObject.Find("allObstacle").transform;
			idxItem+=1;
		}else if(tipeItem==8){
			Vector3 p=cam.ScreenToWorldPoint(Input.mousePosition);
			// Cardboard boxes use z 790 instead of the 830 used by the other boxes.
			item[idxItem]=Instantiate(Resources.Load("InGame/box_cardBoard",typeof(UIButtonMaxi)),new Vector3(p.x,p.y,790),Quaternion.identity) as UIButtonMaxi;
			itemShadow[idxShadow] = Instantiate(Resources.Load("InGame/box's shadow",typeof(UIButtonMaxi)),new Vector3(p.x+65,p.y-65,840),Quaternion.identity) as UIButtonMaxi;
			itemShadow[idxShadow].transform.parent = item[idxItem].transform;
			if(gameMode==2){
				itemShadow[idxShadow].gotoAndStop(1);
			}
			idxShadow+=1;
			item[idxItem].transform.parent = GameObject.Find("allObstacle").transform;
			idxItem+=1;
		}else if(tipeItem==9){
			Vector3 p=cam.ScreenToWorldPoint(Input.mousePosition);
			item[idxItem]=Instantiate(Resources.Load("InGame/box_wood",typeof(UIButtonMaxi)),new Vector3(p.x,p.y,830),Quaternion.identity) as UIButtonMaxi;
			itemShadow[idxShadow] = Instantiate(Resources.Load("InGame/box's shadow",typeof(UIButtonMaxi)),new Vector3(p.x+65,p.y-65,840),Quaternion.identity) as UIButtonMaxi;
			itemShadow[idxShadow].transform.parent = item[idxItem].transform;
			if(gameMode==2){
				itemShadow[idxShadow].gotoAndStop(1);
			}
			idxShadow+=1;
			item[idxItem].transform.parent = GameObject.Find("allObstacle").transform;
			idxItem+=1;
		}else if(tipeItem==10){
			Vector3 p=cam.ScreenToWorldPoint(Input.mousePosition);
			item[idxItem]=Instantiate(Resources.Load("InGame/hole",typeof(UIButtonMaxi)),new Vector3(p.x,p.y,835),Quaternion.identity) as UIButtonMaxi;
			item[idxItem].transform.parent = GameObject.Find("allObstacle").transform;
			holeInGame.Add(item[idxItem]);
			idxItem+=1;
		}else if(tipeItem==11){
			Vector3 p=cam.ScreenToWorldPoint(Input.mousePosition);
			item[idxItem]=Instantiate(Resources.Load("InGame/glove",typeof(UIButtonMaxi)),new Vector3(p.x,p.y,831),Quaternion.identity) as UIButtonMaxi;
			item[idxItem].transform.parent = GameObject.Find("allObstacle").transform;
			idxItem+=1;
		}else if(tipeItem==12){
			Vector3 p=cam.ScreenToWorldPoint(Input.mousePosition);
			item[idxItem]=Instantiate(Resources.Load("InGame/spring",typeof(UIButtonMaxi)),new Vector3(p.x,p.y,835),Quaternion.identity) as UIButtonMaxi;
			item[idxItem].transform.parent = GameObject.Find("allObstacle").transform;
			springInGame.Add(item[idxItem]);
			idxItem+=1;
		}else if(tipeItem==13){
			Vector3 p=cam.ScreenToWorldPoint(Input.mousePosition);
			item[idxItem]=Instantiate(Resources.Load("InGame/portal",typeof(UIButtonMaxi)),new Vector3(p.x,p.y,835),Quaternion.identity) as UIButtonMaxi;
			item[idxItem].transform.parent = GameObject.Find("allObstacle").transform;
			portalInGame.Add(item[idxItem]);
			idxItem+=1;
		}else if(tipeItem==14){
			Vector3 p=cam.ScreenToWorldPoint(Input.mousePosition);
			item[idxItem]=Instantiate(Resources.Load("InGame/escalator",typeof(UIButtonMaxi)),new Vector3(p.x,p.y,835),Quaternion.identity) as UIButtonMaxi;
			item[idxItem].transform.parent = GameObject.Find("allObstacle").transform;
			escalatorInGame.Add(item[idxItem]);
			idxItem+=1;
		}else if(tipeItem==15){
			Vector3 p=cam.ScreenToWorldPoint(Input.mousePosition);
			item[idxItem]=Instantiate(Resources.Load("InGame/laser",typeof(UIButtonMaxi)),new Vector3(p.x,p.y,830),Quaternion.identity) as UIButtonMaxi;
			item[idxItem].transform.parent = GameObject.Find("allObstacle").transform;
			laserInGame.Add(item[idxItem]);
			// Each laser gets its own LineRenderer child. Because both lists are appended here in
			// the same step, rendererLine[i] matches laserInGame[i] as long as the two lists are
			// only ever changed together.
			LineRenderer temp=Instantiate(Resources.Load("InGame/lineRenderer",typeof(LineRenderer)),new Vector3(0,0,0),Quaternion.identity) as LineRenderer;
			rendererLine.Add(temp);
			temp.transform.parent = item[idxItem].transform;
			idxItem+=1;
		}else if(tipeItem==16){
			Vector3 p=cam.ScreenToWorldPoint(Input.mousePosition);
			item[idxItem]=Instantiate(Resources.Load("InGame/trappedSwine",typeof(UIButtonMaxi)),new Vector3(p.x,p.y,825),Quaternion.identity) as UIButtonMaxi;
			itemShadow[idxShadow] = Instantiate(Resources.Load("InGame/box's shadow",typeof(UIButtonMaxi)),new Vector3(p.x+65,p.y-65,840),Quaternion.identity) as UIButtonMaxi;
			itemShadow[idxShadow].transform.parent = item[idxItem].transform;
			if(gameMode==2){
				itemShadow[idxShadow].gotoAndStop(1);
			}
			// The star becomes a child at z 1000. It is added to star in the same call that adds
			// the swine to trappedSwine, which keeps the two lists index-aligned.
			UIButtonMaxi tempStar=Instantiate(Resources.Load("InGame/star",typeof(UIButtonMaxi)),new Vector3(p.x,p.y,1000),Quaternion.identity) as UIButtonMaxi;
			tempStar.transform.parent = item[idxItem].transform;
			star.Add(tempStar);
			idxShadow+=1;
			item[idxItem].transform.parent = GameObject.Find("allObstacle").transform;
			trappedSwine.Add(item[idxItem]);
			idxItem+=1;
		}else if(tipeItem==17){
			Vector3 p=cam.ScreenToWorldPoint(Input.mousePosition);
			item[idxItem]=Instantiate(Resources.Load("InGame/wolf",typeof(UIButtonMaxi)),new Vector3(p.x,p.y,799),Quaternion.identity) as UIButtonMaxi;
			item[idxItem].transform.parent = GameObject.Find("allObstacle").transform;
			wolfInGame.Add(item[idxItem]);
			// GetComponentsInChildren returns the root's own component first and then the children
			// depth-first. Entries 1 to 3 are switched off while entry 0 stays active, so the wolf
			// prefab must have at least four BoxColliders or this throws IndexOutOfRangeException.
			BoxCollider[] c = wolfInGame[wolfInGame.Count-1].gameObject.GetComponentsInChildren<BoxCollider>();
			c[1].collider.enabled=false;
			c[2].collider.enabled=false;
			c[3].collider.enabled=false;
			if(gameMode==2){
				// d[1] is the first UIButtonMaxi after the wolf's own one, and in gameMode 2 it is
				// held on frame 1.
				UIButtonMaxi[] d = wolfInGame[wolfInGame.Count-1].gameObject.GetComponentsInChildren<UIButtonMaxi>();
				d[1].gotoAndStop(1);
			}
			idxItem+=1;
		}else if(tipeItem==18){
			Vector3 p=cam.ScreenToWorldPoint(Input.mousePosition);
			item[idxItem]=Instantiate(Resources.Load("InGame/wall_big",typeof(UIButtonMaxi)),new Vector3(p.x, p.y,805),Quaternion.identity) as UIButtonMaxi;
			item[idxItem].transform.parent = GameObject.Find("allObstacle").transform;
			// The wall frame comes from gameMode and jenisLatar. With jenisLatar 0, mode 1 shows
			// frame |1-0| = 1 and mode 2 shows frame 2+0 = 2. With jenisLatar 1, they show frame 0
			// and frame 3. Any other gameMode leaves the prefab's frame unchanged.
			if(gameMode==1){
				item[idxItem].gotoAndStop(Mathf.Abs(gameMode-jenisLatar));
			}else if(gameMode==2){
				item[idxItem].gotoAndStop(gameMode+jenisLatar);
			}
			idxItem+=1;
		}else if(tipeItem==19){
			Vector3 p=cam.ScreenToWorldPoint(Input.mousePosition);
			item[idxItem]=Instantiate(Resources.Load("InGame/wall_small",typeof(UIButtonMaxi)),new Vector3(p.x, p.y,805),Quaternion.identity) as UIButtonMaxi;
			item[idxItem].transform.parent = GameObject.Find("allObstacle").transform;
			if(gameMode==1){
				item[idxItem].gotoAndStop(Mathf.Abs(gameMode-jenisLatar));
			}else if(gameMode==2){
				item[idxItem].gotoAndStop(gameMode+jenisLatar);
			}
			idxItem+=1;
		}else if(tipeItem==21){
			Vector3 p=cam.ScreenToWorldPoint(Input.mousePosition);
			item[idxItem]=Instantiate(Resources.Load("InGame/fan",typeof(UIButtonMaxi)),new Vector3(p.x,p.y,835),Quaternion.identity) as UIButtonMaxi;
			item[idxItem].transform.parent = GameObject.Find("allObstacle").transform;
			fanInGame.Add(item[idxItem]);
			idxItem+=1;
		}else if(tipeItem==22){
			Vector3 p=cam.ScreenToWorldPoint(Input.mousePosition);
			item[idxItem]=Instantiate(Resources.Load("InGame/scout",typeof(UIButtonMaxi)),new Vector3(p.x,p.y,780),Quaternion.identity) as UIButtonMaxi;
			item[idxItem].transform.parent = GameObject.Find("allObstacle").transform;
			scoutInGame.Add(item[idxItem]);
			// The track is created at (-3000, 3000, 1000), not at the cursor, and it keeps that
			// world position when parented to the scout. The reference is stored in the scout's
			// scout_script.track, and the track then fades toward 85% alpha.
			item[idxItem].gameObject.GetComponent<scout_script>().track = Instantiate(Resources.Load("InGame/scout_track",typeof(UIButtonMaxi)),new Vector3(3000*-1,3000,1000),Quaternion.identity) as UIButtonMaxi;
			item[idxItem].gameObject.GetComponent<scout_script>().track.transform.parent=item[idxItem].transform;
			FadeSprite.Do( item[idxItem].gameObject.GetComponent<scout_script>().track, EZAnimation.ANIM_MODE.To , new Color(1,1,1, 0.85f), EZAnimation.linear );
			idxItem+=1;
		}
		// blhMove ends up as the inverse of klikPlay. It is true for pieces placed while klikPlay
		// is false, such as before gamePlay has set it, and false afterwards.
		if(!klikPlay){
			blhMove=true;
		}else{
			blhMove=false;
		}
	}

	/// <summary>
	/// UI callback for the play control. The isStopped guard makes presses while already playing do
	/// nothing. The klikPlay flag set here makes later createItem calls leave blhMove false.
	/// </summary>
	void gamePlay(IUIObject obj){
		if(isStopped){
			isStopped=false;
			klikPlay=true;
			gamePlayReady();
		}
	}
}
