/*
 * Lets a fan be created or deleted by clicking it in the level editor, and tells a box to move in
 * the fan's direction. Click handling is wired up only when the controller's onLevelEditor is set
 * at Start.
 */
using UnityEngine;

public class fan_script : MonoBehaviour {

	private Main_Script main;
	public int myType;
	
	public int koorFanX;
	public int koorFanY;
	public string arahFan;
	
	// Use this for initialization
	void Start () {
		main = GameObject.Find("Controller").GetComponent<Main_Script>();
		if(main.onLevelEditor){
			gameObject.GetComponent<UIButtonMaxi>().SetValueChangedDelegate(klikFan);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	private void klikFan(IUIObject obj){
		if(main.onLevelEditor && !main.startPlay && !main.modeRotate && !main.modePatroli){
			// A fan whose rounded x position is -950 spawns a new item of myType and is not
			// deleted.
			if( Mathf.Round(gameObject.transform.position.x) == -950 ){
				main.createItem(myType);
			}
			else{
				// Only the first matching entry in fanInGame is removed before the fan is
				// destroyed.
				for(int i = 0; i < main.fanInGame.Count; i++){
					if(main.fanInGame[i]== gameObject.GetComponent<UIButtonMaxi>()){
						main.fanInGame.RemoveAt(i);
						break;
					}
				}
				Destroy(gameObject);
			}
		}
	}
	
	public void blowItem(GameObject obj,int y ,int x, int tipeItem){
		// The idx bound check comes first, so jalur is never indexed past its end. When the
		// current path step is this cell, every drawn line object is destroyed.
		if (main.idx < main.jalur.Count && main.jalur[main.idx] == main.emptyObj[y,x]){
			for(int i=0; i<main.myLine.Count; i++){
				if(main.myLine[i]!=null){
					Destroy(main.myLine[i].gameObject);
				}
			}
			main.myLine.Clear();
		}
		obj.GetComponent<box_script>().blowingItem(y,x,tipeItem,arahFan);
	}
}
