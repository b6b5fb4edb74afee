/*
 * Prepares a level to be played or edited. It clears the flags and objects left from the previous
 * run, moves the swine, door and levers back to their start positions and zeroes the map grids. It
 * then looks up the level's data, builds a background sized for the game mode, and loads the
 * level's items. In the game scene, a level that has an instruction shows it first. Its object
 * gets the level after a one-frame delay, and once endOfInstruction fades the blur back,
 * standbyLoadItem loads the items using the shared idxLevel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class Main_Script : MonoBehaviour {
	private void loadGame(){
		holdEnemyAlert=false;
		blhReset = false;

		newHighScore = false;
		lose = false;
		next = false;
		cekBerhasil = false;
		dead = false;
		justOn = false;
		countMove=0;
		SaveValue.Instance.AchieveResult = false;

		// blur2 goes to z=500 and the UI camera to x=-3000.
		blur2.transform.position = new Vector3(0,0,500);
		UIcam.transform.position = new Vector3(-3000f, 0, 0);

		// The scene name picks the camera position: the origin for the game scene, x=-50 for the
		// editor.
		if(Application.loadedLevelName == "PushTheBox - Game"){
			klikPlay = true;
			cam.transform.position = new Vector3(0,0,0);
		}else if(Application.loadedLevelName == "PushTheBox - LevelEditor"){
			cam.transform.position = new Vector3(-50,0,0);
		};

		//Menghapus Object-object pada scene, akibat restart dan next level--------------
		for(int i=0;i < fanInGame.Count;i++){
			if(fanInGame[i] != null){
				Destroy(fanInGame[i].gameObject);
			}
		}

		for(int n=0;n < laserInGame.Count;n++){
			if(laserInGame[n] != null){
				Destroy(laserInGame[n].gameObject);
			}
		}

		for(int n=0;n < scoutInGame.Count;n++){
			if(scoutInGame[n] != null){
				Destroy(scoutInGame[n].gameObject);
			}
		}

		for(int n=0;n < editorLine.Count;n++){
			if(editorLine[n] != null){
				Destroy(editorLine[n].gameObject);
			}
		}
		// All entries were destroyed above, so the list is emptied and starts fresh.
		editorLine.Clear();

		//----------------------------------------------------------
		textLevel.Hide(true);
		numLevelNow.Hide(true);

		blhDorong = false;

		// Any running tween is ended before the transform is reset, so the tween cannot write over
		// the new position, scale or angle.
		if(animSwine != null){
			animSwine.End();
		}
		swine.transform.position = new Vector3(-780, 530, swine.transform.position.z);
		// With zero duration and zero delay, this sets the swine fully opaque at once.
		FadeSprite.Do(swine, EZAnimation.ANIM_MODE.To, new Color(1, 1, 1, 1), EZAnimation.linear, 0, 0, null, null);
		UIButtonMaxi[] arraySwine = swine.GetComponentsInChildren<UIButtonMaxi>();
		// Index 1 is the second UIButtonMaxi under the swine, so the swine must have at least two.
		arraySwine[1].Hide(false);
		swine.gotoAndStop(0);

		if(scaleSwine != null){
			scaleSwine.End();
		}
		if(rotateSwine != null){
			rotateSwine.End();
		}
		swine.transform.localScale = new Vector3(1, 1, 1);
		swine.transform.eulerAngles = new Vector3(0 , 0 , 0);
		swine.gotoAndStop(0);
		// -1 marks that no grid cell or direction has been assigned yet.
		koorSwineY = koorSwineX = -1;
		arahSwine = tempArahSwine = string.Empty;

		door.transform.position = new Vector3(-925f, 530 , door.transform.position.z);
		// The angle is taken from the door toward a point 10 units straight above it, then offset
		// by -90.
		door.transform.eulerAngles = new Vector3(0, 0 , getDegree(door.transform.position.x, door.transform.position.y, 
		                                                          door.transform.position.x, door.transform.position.y + 10f) - 90);
		arahkePintu = string.Empty;
		koorPintuY = koorPintuX = -1;
		// A closed door is stepped back one frame before the flag is cleared.
		if(doorClosed) door.gotoAndStop(door.GetCurrentFrame() - 1);
		doorClosed = false;

		arahDoorLever = string.Empty;
		doorLeverX = doorLeverY = -1;
		doorLever.gotoAndStop(0);
		arahLaserLever = string.Empty;
		laserLeverX = laserLeverY = -1;

		// The editor lines both levers up at y=-425 and points them toward +x; the game pushes
		// them to x=-2000.
		if(Application.loadedLevelName == "PushTheBox - LevelEditor"){
			doorLever.transform.position = new Vector3(-950f, -425f, doorLever.transform.position.z);
			doorLever.transform.eulerAngles = new Vector3(0 , 0 , 
			                                              getDegree(doorLever.transform.position.x, doorLever.transform.position.y, 
			                                                        doorLever.transform.position.x + 10f, doorLever.transform.position.y));

			laserLever.transform.position = new Vector3(-870, -425f, laserLever.transform.position.z);
			laserLever.transform.eulerAngles = new Vector3(0 , 0 , 
			                                               getDegree(laserLever.transform.position.x, laserLever.transform.position.y, 
			                                                         laserLever.transform.position.x + 10f, laserLever.transform.position.y));
		}else if(Application.loadedLevelName == "PushTheBox - Game"){
			doorLever.transform.position = new Vector3(-2000, -425f, doorLever.transform.position.z);
			laserLever.transform.position = new Vector3(-2000, -425f, laserLever.transform.position.z);
		}
		
		// reset() runs before the grids below are zeroed.
		reset();
		
		for(int i=0; i < l; i++){
			for(int j=0; j < p; j++){
				map[i,j] = saveMap[i,j] = 0;
				mapObj[i,j] = null;
			}
		}

		// With no level data at all, the else branch builds a default 1024×768 wooden background.
		if(gameSaveLoad._DataSoal.dataLevel.Count > 0){
			idxLevel = -1;
			idxItem = 0;

			idxShadow = 0;
			// Linear search for the first entry whose levelGame equals level; idxLevel stays -1 if
			// there is none.
			for(int i=0;i < gameSaveLoad._DataSoal.dataLevel.Count;i++){
				if(gameSaveLoad._DataSoal.dataLevel[i].levelGame == level){
					idxLevel = i;
					break;
				}
			}

			gameSaveLoad.Load();
			if(idxLevel != -1){
				gameMode = gameSaveLoad._DataSoal.dataLevel[idxLevel].tipeLatar;
				jenisLatar = gameSaveLoad._DataSoal.dataLevel[idxLevel].jenisLatar;

				// Both values are kept at least 1. When the level is not found, only gameMode is
				// reset, so jenisLatar keeps its previous value.
				if(gameMode < 1)
					gameMode = 1;
				
				if(jenisLatar < 1)
					jenisLatar = 1;
			}else{
				gameMode = 1;
			}
			
			// emptyObj covers l×p cells and secEmptyObj covers (l+2)×(p+2); both are destroyed
			// before prepare() runs.
			for(int i=0;i < l;i++){
				for(int j=0;j < p;j++){
					if(emptyObj[i,j] != null){
						Destroy(emptyObj[i,j].gameObject);
					}
				}
			}
			for(int i=0;i < l+2;i++){
				for(int j=0;j < p+2;j++){
					if(secEmptyObj[i,j] != null){
						Destroy(secEmptyObj[i,j].gameObject);
					}
				}
			}
			prepare();
			cekStrLatar();
			
			// The texture names are whatever namaLatarLantai and namaLatarDinding hold after
			// prepare() and cekStrLatar().
			Texture2D latarLantai = Resources.Load("InGame/Latar/" + namaLatarLantai) as Texture2D;
			Texture2D latarDinding = Resources.Load("InGame/Latar/" + namaLatarDinding) as Texture2D;
			
			latarBG = Instantiate(Resources.Load("InGame/background", typeof(exSprite)), new Vector3(0, 0, 900), Quaternion.identity) as exSprite;
			exSprite[] arrayLatar = latarBG.GetComponentsInChildren<exSprite>();
			
			latarBG.renderer.material.mainTexture = latarLantai;
			// latarBG gets the floor texture and the second exSprite in its hierarchy gets the
			// wall texture.
			arrayLatar[1].renderer.material.mainTexture = latarDinding;

			if(gameMode == 1){
				latarBG.width = 1024;
				latarBG.height = 768;
				arrayLatar[1].width = 1024;
				arrayLatar[1].height = 768;

				// Mode 1 uses 1024×768 and the first shadow; mode 2 uses 1409×1153 and the second
				// shadow.
				GameObject.Find("swine's shadow1").GetComponent<UIButtonMaxi>().Hide(false);
				GameObject.Find("swine's shadow2").GetComponent<UIButtonMaxi>().Hide(true);
				
				//Dipake di game/editor---------------------------
				if(Application.loadedLevelName == "PushTheBox - LevelEditor"){
					// In mode 1 the wall frame is |1 - jenisLatar|, so jenisLatar 3 gives frame 2;
					// in mode 2 it is 2 + jenisLatar, so 3 gives frame 5.
					wallBig.gotoAndStop(Mathf.Abs(gameMode - jenisLatar));
					wallSmall.gotoAndStop(Mathf.Abs(gameMode - jenisLatar));
				}
				//------------------------------------------------
			}else if(gameMode == 2){
				latarBG.width = 1409;
				latarBG.height = 1153;
				arrayLatar[1].width = 1409;
				arrayLatar[1].height = 1153;

				GameObject.Find("swine's shadow1").GetComponent<UIButtonMaxi>().Hide(true);
				GameObject.Find("swine's shadow2").GetComponent<UIButtonMaxi>().Hide(false);
				
				//Dipake di game/editor--------------------
				if(Application.loadedLevelName == "PushTheBox - LevelEditor"){
					wallBig.gotoAndStop(gameMode + jenisLatar);
					wallSmall.gotoAndStop(gameMode + jenisLatar);
				}
				//-----------------------------------------
			};

			if(Application.loadedLevelName == "PushTheBox - LevelEditor"){
				loadItem(idxLevel);
			}else if(Application.loadedLevelName == "PushTheBox - Game"){
				if(gameMode == 1){
					// Mode 1 parks the zoom button at x=-2000, while mode 2 puts it at x=460 and
					// moves the side pieces out to ±887 at 1.5 scale.
					zoomBut.transform.position = new Vector3(-2000, -345, 700);

					addLeft.transform.position = new Vector3(-632, 0 , 750);
					addRight.transform.position = new Vector3(632, 0 , 750);

					addLeft.transform.localScale = new Vector3(1, 1, 1);
					addRight.transform.localScale = new Vector3(1, 1, 1);
				}else if(gameMode == 2){
					zoomBut.transform.position = new Vector3(460, -345, 700);

					addLeft.transform.position = new Vector3(-887, 0 , 750);
					addRight.transform.position = new Vector3(887, 0 , 750);

					addLeft.transform.localScale = new Vector3(1.5f, 1.5f, 1);
					addRight.transform.localScale = new Vector3(1.5f, 1.5f, 1);
				};

				bool blhTampilAnimasi1=false;
				// SudahMain is indexed from zero, hence level-1. An instruction is shown only on
				// the first play of a listed level, and the demo and full game use different
				// lists.
				if(SaveValue.Instance.IN_DEMO && !SaveValue.Instance.SudahMain[level-1]){
					if(level == 1 || level == 4 || level == 5 || level == 6 || level == 7 || 
					   level == 8 || level == 9 || level == 10 || level == 11){
						blhTampilAnimasi1=true;
					}
				}else if(!SaveValue.Instance.IN_DEMO && !SaveValue.Instance.SudahMain[level-1]){
					if(level == 1 || level == 13 || level == 14 || level == 18 || level == 22 || 
					   level == 34 || level == 37 || level == 39 || level == 41 || level == 44 || 
					   level == 61 || level == 64 || level == 65 || level == 69 || level == 81 || level == 83){
						blhTampilAnimasi1=true;
					}
				}

				if(blhTampilAnimasi1){
					instructionObj = Instantiate(Resources.Load("instruction-obj/instruction-but", typeof(UIButtonMaxi)), new Vector3(0, 0, 445), Quaternion.identity) as UIButtonMaxi;

					// The check on this guards StartCoroutine against a destroyed component.
					if(this != null){
						FadeSprite.Do(blur2, EZAnimation.ANIM_MODE.To, new Color(1f, 1f, 1f, 0.5f), EZAnimation.linear, 
					              0f, 0f, null, null);
						StartCoroutine(delayInstruction());
					}
				}else{
					// Without an instruction, the items load at once.
					loadItem(idxLevel);
				};

				// Reaching the newest unlocked level normally unlocks the next one, up to level
				// 100. With TimeBombActive at level 37 or above it stays put. For example, level
				// 40 with UnlockedLevel 40 gives 41 normally and stays 40 under the time bomb.
				if(GlobalInstance.Instance.TimeBombActive && level >= 37 && SaveValue.Instance.UnlockedLevel == level)
					SaveValue.Instance.UnlockedLevel = level;
				else if(SaveValue.Instance.UnlockedLevel == level && level < 100)
					SaveValue.Instance.UnlockedLevel = level + 1;

				// The last level played is saved on every load in the game scene.
				SaveValue.Instance.LastLevelPlay = level;
				SaveValue.Instance.saveUserData();
			};
		}else{
			// With no level data, mode 1 and the first background type are used.
			gameMode = 1;
			jenisLatar = 1;
			prepare();	

			Texture2D latarLantai = Resources.Load("InGame/Latar/latar_kecil-kayu-lantai") as Texture2D;
			Texture2D latarDinding = Resources.Load("InGame/Latar/latar_kecil-kayu-dinding") as Texture2D;
			
			latarBG = Instantiate(Resources.Load("InGame/background", typeof(exSprite)), new Vector3(0, 0, 900), Quaternion.identity) as exSprite;
			exSprite[] arrayLatar = latarBG.GetComponentsInChildren<exSprite>();
			
			latarBG.renderer.material.mainTexture = latarLantai;
			arrayLatar[1].renderer.material.mainTexture = latarDinding;
			
			latarBG.width = 1024;
			latarBG.height = 768;
			arrayLatar[1].width = 1024;
			arrayLatar[1].height = 768;

			// With no level data, both wall sprites show frame 0.
			wallBig.gotoAndStop(0);
			wallSmall.gotoAndStop(0);

			if(this != null){
				// delayCheckCam starts only while this component still exists.
				StartCoroutine(delayCheckCam());
			}
		}
	}

	private IEnumerator delayInstruction(){
		// displayInstruction is deferred to the end of the frame in which the instruction object
		// was instantiated.
		yield return new WaitForEndOfFrame();

		instructionObj.gameObject.GetComponent<Instruction_script>().displayInstruction(level);
	}

	public void endOfInstruction(){
		// blur2 fades back to full alpha over 0.5 s, and standbyLoadItem runs when the fade
		// completes.
		FadeSprite.Do(blur2, EZAnimation.ANIM_MODE.To, new Color(1f, 1f, 1f, 1f), EZAnimation.linear, 
		              0.5f, 0f, null, standbyLoadItem);
	}

	private void standbyLoadItem(EZAnimation anim){
		// Unused assets are released before loadItem uses the idxLevel found in loadGame.
		Resources.UnloadUnusedAssets();
		loadItem(idxLevel);
	}
}
