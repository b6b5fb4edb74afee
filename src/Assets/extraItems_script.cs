/*
 * Handles clicks on extra items in the level editor. In normal edit mode, a click on a palette
 * item creates a new one, while a click on a placed item clears its map cell, removes it from its
 * type's list and destroys it. In rotate mode, types 12 and 14 turn 90 degrees per click and
 * record their facing in `arahExtraItem`.
 */
using UnityEngine;

public class extraItems_script : MonoBehaviour {

	private Main_Script main;
	public int myType;
	
	public int koorPortalX;
	public int koorPortalY;
	public string arahExtraItem;
	
	// Use this for initialization
	void Start () {
		main = GameObject.Find("Controller").GetComponent<Main_Script>();
		if(main.onLevelEditor){
			gameObject.GetComponent<UIButtonMaxi>().SetValueChangedDelegate(klikExtra);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	private void klikExtra(IUIObject obj){
		if(main.onLevelEditor && !main.startPlay && !main.modeRotate && !main.modePatroli){
			
				// Items at x = -925 are treated as the palette and spawn a new item of `myType`
				// instead of being removed.
				if( Mathf.Round(gameObject.transform.position.x) == -925 ){
					main.createItem(myType);
				}
				else{
					// Converts the world position to a grid cell relative to the board offset. For
					// example, a y distance of 2.5 tiles truncates to row 2.
					main.getBaris = (int)(Mathf.Abs(gameObject.transform.position.y - main.yLatarNow)/ConstantScript.tileSize);
					main.getKolom = (int)(Mathf.Abs(gameObject.transform.position.x + main.xLatarNow)/ConstantScript.tileSize);
					main.map[main.getBaris,main.getKolom] = 0;
					main.mapObj[main.getBaris, main.getKolom] = null;
					if(myType == 10){
						for(int i = 0; i < main.holeInGame.Count; i++){
							if(main.holeInGame[i]== gameObject.GetComponent<UIButtonMaxi>()){
								main.holeInGame.RemoveAt(i);
								break;
							}
						}
					}
					else if(myType == 12){
						for(int i = 0; i < main.springInGame.Count; i++){
							if(main.springInGame[i]== gameObject.GetComponent<UIButtonMaxi>()){
								main.springInGame.RemoveAt(i);
								break;
							}
						}
					}
					else if(myType == 13){
						bool ada = false;
						for(int i = 0; i < main.portalInGame.Count; i++){
							if(main.portalInGame[i] == gameObject.GetComponent<UIButtonMaxi>()){
								// `&&` binds before `||`, so a portal has a partner unless it is
								// the last entry at an even index. For example, with 3 portals,
								// index 2 stands alone, while with 2 portals, index 1 is paired.
								if(i == main.portalInGame.Count-1 && (i%2 != 0) || i< (main.portalInGame.Count-1)){
									for(int j = 0; j < main.portalInGame.Count; j++){
										int bx = main.checkMatrix(main.portalInGame[j].transform.position.y,"y");
										int kx = main.checkMatrix(main.portalInGame[j].transform.position.x,"x");		
										if(bx == koorPortalY && kx == koorPortalX){
											ada = true;
											main.map[bx,kx] = 0;
											main.mapObj[bx, kx] = null;
											Destroy(main.portalInGame[j].gameObject);
											// Removes the higher index first so the lower one
											// still points at the same portal.
											if(j > i){
												main.portalInGame.RemoveAt(j);
												main.portalInGame.RemoveAt(i);
											}
											else{
												main.portalInGame.RemoveAt(i);
												main.portalInGame.RemoveAt(j);
											}
											break;
										}
									}
								}
							// An unpartnered portal removes only its own entry.
							if(!ada){
								main.portalInGame.RemoveAt(i);
							}
							break;
							}	
						}
					}
					else if(myType == 14){
						for(int i = 0; i < main.escalatorInGame.Count; i++){
							if(main.escalatorInGame[i]== gameObject.GetComponent<UIButtonMaxi>()){
								main.escalatorInGame.RemoveAt(i);
								break;
							}
						}
					}
					Destroy(gameObject);
				}
		}
		else if(main.modeRotate){
			// The direction is read back from the rounded z angle after each 90 degree turn.
			if(myType == 12){
				gameObject.transform.Rotate(0,0,90);
				if(Mathf.RoundToInt(gameObject.transform.eulerAngles.z) % 360 == 0){
					arahExtraItem = "atas";
				}
				else if(Mathf.RoundToInt(gameObject.transform.eulerAngles.z) == 90){
					arahExtraItem = "kiri";
				}
				else if(Mathf.RoundToInt(gameObject.transform.eulerAngles.z) == 180){
					arahExtraItem = "bawah";
				}
				else if(Mathf.RoundToInt(gameObject.transform.eulerAngles.z) == 270){
					arahExtraItem = "kanan";
				}
				
			}
			else if(myType == 14){
				gameObject.transform.Rotate(0,0,90);
				if(Mathf.RoundToInt(gameObject.transform.eulerAngles.z) % 360 == 0){
					arahExtraItem = "kanan";
				}
				else if(Mathf.RoundToInt(gameObject.transform.eulerAngles.z) == 90){
					arahExtraItem = "atas";
				}
				else if(Mathf.RoundToInt(gameObject.transform.eulerAngles.z) == 180){
					arahExtraItem = "kiri";
				}
				else if(Mathf.RoundToInt(gameObject.transform.eulerAngles.z) == 270){
					arahExtraItem = "bawah";
				}
			}
		}
	}
}
