/*
 * Shows a loading screen with game time frozen, then loads the scene named by
 * GlobalInstance.SCENEAFTER, frees unused memory and restarts time.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class loading_script : MonoBehaviour {


	private exSprite BG;
	private UIButton text;

	// Use this for initialization
	void Start () {
		// Time scale 0 pauses scaled time, but the coroutine still resumes, because
		// WaitForEndOfFrame does not depend on time scale.
		Time.timeScale = 0;
		Resources.UnloadUnusedAssets();

		exSprite addLeftPos = GameObject.Find ("addLeft").GetComponent<exSprite> ();
		exSprite addRightPos = GameObject.Find ("addRight").GetComponent<exSprite> ();
		addLeftPos.transform.position = new Vector3(-632, 0, 750);
		addRightPos.transform.position = new Vector3(632, 0, 750);
		addLeftPos.transform.localScale = new Vector3(1, 1, 1);
		addRightPos.transform.localScale = new Vector3(1, 1, 1);


		BG = Instantiate (Resources.Load ("loading/BG", typeof(exSprite)), new Vector3 (0, 0, 900), Quaternion.identity) as exSprite;
		text = Instantiate (Resources.Load ("loading/loadingText", typeof(UIButton)), new Vector3 (0, -300, 850), Quaternion.identity) as UIButton;
		if (this != null) {
			StartCoroutine (changeScene());
		}
	}
	void Update() {
	}

	private IEnumerator changeScene(){
		// Waiting one frame lets the background and text from Start render before the scene load
		// begins.
		yield return new WaitForEndOfFrame();
		Application.LoadLevel (GlobalInstance.Instance.SCENEAFTER);
		GC.Collect ();
		Resources.UnloadUnusedAssets ();
		// Undoes the pause set at the top of Start.
		Time.timeScale = 1;
		yield return null;
	}
}
