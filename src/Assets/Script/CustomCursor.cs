/*
 * Draws a custom mouse cursor through OnGUI. Awake loads a cursor image from StreamingAssets, and
 * once it arrives it becomes the current cursor if the Custom_Cursor preference is 1. A static
 * hide flag, set by other screens such as the achievement screen, turns drawing off without
 * dropping the texture.
 */
using UnityEngine;
using System.Collections;

public class CustomCursor : MonoBehaviour {
	
	private static Texture2D normalCursor;
	private static Texture2D normalCursor1;
	private static Texture2D leftCursor;
	private static Texture2D rightCursor;
	private static Texture2D upCursor;
	private static Texture2D downCursor;
	private static Texture2D upDownCursor;
	private static Texture2D leftRightCursor;
	private static Texture2D itemCursor;
	private static Texture2D itemCursor1;
	private static Texture2D talkCursor;
	private static Texture2D zoomCursor;
	private static Texture2D mgCursor;
	private static Texture2D helpCursor;
	
	private static Texture2D cursor;
	/// <summary>
	/// Static, so any script can toggle drawing through HideCursor without holding a reference to
	/// this component.
	/// </summary>
	private static bool hideCursor;
	
	private static float size = 40f;
	
	void Awake () {
		StartCoroutine(LoadCursor());
	}

	// Use this for initialization
	void Start () {
	}
	
	IEnumerator LoadCursor(){
		WWW www;
		// On the macOS player the StreamingAssets folder sits under a Data subfolder of dataPath,
		// so there are two paths.
		if(Application.platform != RuntimePlatform.OSXPlayer){
			www = new WWW ("file://" + Application.dataPath + "/StreamingAssets/UsedCursor/cursor2.png");
		}else{
			www = new WWW ("file://" + Application.dataPath + "/Data/StreamingAssets/UsedCursor/cursor2.png");
		}
		yield return www;
		normalCursor = www.texture;
		
		// The preference defaults to 1, so with no saved value the custom cursor is used.
		if(PlayerPrefs.GetInt("Custom_Cursor",1) ==1) SetCurrentCursor(0);
		HideCursor(false);
	}
	
	public static void HideCursor(bool hide){
		hideCursor = hide;
	}
	public static bool HideCursor(){
		return hideCursor;
	}
	
	public static void SetCurrentCursor(int idx){
		// Hides the system pointer even when idx matches no case. Only 0 assigns a texture, and
		// other values keep the previous cursor.
		Screen.showCursor = false;
		switch(idx){
			case 0: cursor = normalCursor; break;
		}
		
	}
	
	void OnGUI(){
		if(cursor != null && !hideCursor){
			// Input.mousePosition counts y from the bottom while GUI counts from the top, so y is
			// flipped. The 40 pixel square's top-left corner sits at the pointer.
			GUI.DrawTexture(new Rect(Input.mousePosition.x,  Screen.height - Input.mousePosition.y, (int)size, (int)size),cursor);
		}
	}
	
}
