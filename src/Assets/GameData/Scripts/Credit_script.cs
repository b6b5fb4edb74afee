/*
 * Shows credits by bringing in a panel and bringing it in again each time its transition ends,
 * until a left mouse click returns to the options scene. The transition callback only sets a flag,
 * and Update restarts the panel on the next frame.
 */
using UnityEngine;

public class Credit_script : MonoBehaviour {
	
	public UIPanel panel;
	
	private int urut;
	

	// Use this for initialization
	void Start () {
		urut = 0;
		CustomCursor.HideCursor(false);
		panel.AddTempTransitionDelegate(Repeat);
		panel.BringIn();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			CustomCursor.HideCursor(true);
			GlobalInstance.Instance.ChangeScene("Option - Screen");
		}
		switch(urut){
		case 0 : break;
		case 1 : urut = 0; panel.AddTempTransitionDelegate(Repeat); panel.BringIn(); break;
		}
	
	}
	
	private void Repeat(UIPanelBase panel, EZTransition transition){
		urut = 1;
	}
}
