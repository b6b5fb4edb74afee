/*
 * Stores a laser's type, grid cell and direction for laserCheck, and in the level editor turns a
 * click into either spawning a new laser or removing this one.
 */
using UnityEngine;

public class laser_script : MonoBehaviour {
	Main_Script main;

	public int myType;
	public int laserX;
	public int laserY;
	/// <summary>
	/// Read by laserCheck as "atas", "bawah", "kiri" or "kanan".
	/// </summary>
	public string arahLaser;

	// Use this for initialization
	void Start () {
		main = GameObject.Find("Controller").GetComponent<Main_Script>();
		if(main.onLevelEditor == true){
			// The click handler is only attached in the level editor.
			gameObject.GetComponent<UIButtonMaxi>().SetValueChangedDelegate(klikLaser);
		}
	}
	
	// Update is called once per frame
	void Update () {}

	void klikLaser(IUIObject obj){
		if(main.onLevelEditor == true && main.startPlay == false && main.modeRotate == false && main.modePatroli == false){
			// A button at x ≈ -925 creates a new item of myType; any other laser is removed from
			// laserInGame and destroyed.
			if(Mathf.Round(gameObject.transform.position.x) == -925){
				main.createItem(myType);
			}else {
				for(int i=0; i<main.laserInGame.Count; i++){
					if(main.laserInGame[i] == gameObject.GetComponent<UIButtonMaxi>()){
						main.laserInGame.RemoveAt(i);
						break;
					}
				}
				Destroy(gameObject);
			}
		}
	}
}
