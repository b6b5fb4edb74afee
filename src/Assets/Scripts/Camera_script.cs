/*
 * Moves this camera to follow main.swine's position, clamped to a fixed rectangle with z set to 0,
 * and only while permission is set. It stops further checkToMove invokes once main reports next,
 * or after a single move when once is set.
 */
using UnityEngine;

public class Camera_script : MonoBehaviour {
	private Main_Script main;
	private Vector3 GetCamPos;
	public bool permission = false;
	public bool once = false;
	// Use this for initialization
	void Start () 
	{
		main = GameObject.Find("Controller").GetComponent<Main_Script>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	public void checkToMove()
	{
		if (permission && !main.isZooming && !main.next) 
		{
			if (!main.blhKlik || once)
			{
				// Example: swine at (250, -10) puts the camera at (192, -10).
				Vector3 v = new Vector3(main.swine.transform.position.x, main.swine.transform.position.y,0);
				if (v.x < -192f) {
					v.x = -192f;
				}
				if (v.x > 192f) {
					v.x = 192f;
				}
				if (v.y < -190f) {
					v.y = -190f;
				}
				if (v.y > 190f) {
					v.y = 190f;
				}
				gameObject.transform.position = v;
			}
			if (!once)
			{
				if (main.next) 
				{
					CancelInvoke("checkToMove");
					permission = false;
				}
			} 
			else 
			{
				// A one-shot move clears both flags, so later calls do nothing until they are set
				// again.
				CancelInvoke("checkToMove");
				permission = false;
				once = false;
			}
		}
	}
}
