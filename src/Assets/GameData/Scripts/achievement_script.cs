/*
 * Builds the achievement screen. Start fills 25 titles and descriptions, then getReady
 * instantiates a scroll list, a header row and one row per achievement, and marks unlocked rows
 * from the saved flags. Pressing back plays the button's animation first. Only the
 * animation-complete callback leaves for the option scene, so the click and completion delegates
 * are swapped in that order.
 */
using UnityEngine;
using System.Collections;

public class achievement_script : MonoBehaviour {

	public GameObject itemsParent;

	private UIScrollList scrollList;
	private AnimatePosition objMove;
	private exSprite AchBG;
	private UIButtonMaxi back;
	private SpriteText title;
	private Vector3 inputPos;
	/// <summary>
	/// Slot 0 holds the header row and slots 1 to 25 hold achievement rows, so achievement i sits
	/// at slot i+1.
	/// </summary>
	private UIListItem[] listItem = new UIListItem[26];
	private UIButton[] blurBG = new UIButton[26];
	private UIButtonMaxi[] boxAch = new UIButtonMaxi[25];
	private SpriteText[] jdlAch = new SpriteText[25];
	private SpriteText[] ketAch = new SpriteText[25];
	/// <summary>
	/// Uses the same index as SaveValue.Instance.ACHIEVEMENT: entry i is the title of achievement
	/// i, and keterangan[i] is its description.
	/// </summary>
	private string[] judul = new string[25];
	private string[] keterangan = new string[25];
	
	// Use this for initialization
	void Start () {
		// Clears the shared hide flag so CustomCursor draws its texture while this screen is
		// shown.
		CustomCursor.HideCursor(false);

		judul[0] = "Meet Oin - Oink"; judul[1] = "Save the hostages"; judul[2] = "Trap the guard";
		judul[3] = "The expert"; judul[4] = "Invisible Oin - Oink"; judul[5] = "Best scorer";
		judul[6] = "30 minutes"; judul[7] = "Clear all level"; judul[8] = "One drag";
		judul[9] = "Barn"; judul[10] = "warehouse"; judul[11] = "Abandoned Warehouse";
		judul[12] = "Basement"; judul[13] = "The Dungeon";
		judul[14] = "Caught in act"; judul[15] = "Spike trap"; judul[16] = "Bacon";
		judul[17] = "Left behind"; judul[18] = "Teleport"; judul[19] = "Hide and seek";
		judul[20] = "The camera"; judul[21] = "Turn off the laser"; judul[22] = "Treadmill";
		judul[23] = "Bomb box"; judul[24] = "Push the box";
		
		keterangan[0] = "Play first level"; keterangan[1] = "Save all hostages in 5 levels";
		keterangan[2] = "Block 5 guards with box"; 
		keterangan[3] = "Save all the hostages at all level"; 
		keterangan[4] = "Pass 5 levels without noticed by the guard"; keterangan[5] = "Make a Highscore in 5 levels";
		keterangan[6] = "Play the game for 30 minutes"; keterangan[7] = "Play all level"; 
		keterangan[8] = "Complete the game with one drag"; 
		keterangan[9] = "Clear level 1 - 12"; keterangan[10] = "Clear level 13 - 36"; keterangan[11] = "Clear level 37 - 60";
		keterangan[12] = "Clear level 61 - 80"; keterangan[13] = "Clear level 81 - 100";
		keterangan[14] = "Caught by guard 5 times"; keterangan[15] = "Stuck by spike trap 10 times"; 
		keterangan[16] = "Burnt by fire 5 times"; keterangan[17] = "Do not save any prisoners"; keterangan[18] = "First using teleport";
		keterangan[19] = "Hide in cardbox 20 times"; keterangan[20] = "Do not caught by the camera in 5 levels"; 
		keterangan[21] = "Turn off the laser 10 times"; keterangan[22] = "Walking against the direction on escalator 20 times"; 
		keterangan[23] = "Blow up 5 bomb box"; keterangan[24] = "Push 200 wood box"; 
		
		getReady();
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void getReady(){
		// Opening this screen counts as seeing any new achievement, so the flag is cleared here.
		if(SaveValue.Instance.GotNewAch){
			SaveValue.Instance.GotNewAch = false;
		}
		scrollList = Instantiate(Resources.Load("Achievement/UIScrollList", typeof(UIScrollList))) as UIScrollList;
		AchBG = Instantiate(Resources.Load("Achievement/Ach-BG", typeof(exSprite))) as exSprite;
		
		listItem[0] = Instantiate(Resources.Load("Achievement/listItem1", typeof(UIListItem))) as UIListItem;
		listItem[0].name = "Achievement0";
		UIButton[] bg = listItem[0].GetComponentsInChildren<UIButton>();
		// Starts at 1, so the first child button keeps its colour and the rest fade to alpha 0.55
		// at once, with a duration of 0.
		for(int i=1;i<bg.Length;i++){
			FadeSprite.Do(bg[i], EZAnimation.ANIM_MODE.To, new Color(1f,1f,1f,0.55F), EZAnimation.linear, 0F);
		}
		
		scrollList.AddItem(listItem[0]);
		
		back = Instantiate(Resources.Load("Achievement/back", typeof(UIButtonMaxi))) as UIButtonMaxi;
		back.SetValueChangedDelegate(klikBack);
		
		for(int i=0;i<25;i++){
			// Rows are spawned at z 1000, and delayDisplay later moves the whole list to z 800.
			listItem[i+1] = Instantiate(Resources.Load("Achievement/listItem2", typeof(UIListItem)), new Vector3(0f,0f,1000f), Quaternion.identity) as UIListItem;
			listItem[i+1].name = "Achievement"+(i+1).ToString();
			UIButtonMaxi[] tombol = listItem[i+1].GetComponentsInChildren<UIButtonMaxi>();
			// A locked achievement leaves its icon on the default frame. An unlocked achievement i
			// shows frame i+1, so achievement 0 uses frame 1.
			if(SaveValue.Instance.ACHIEVEMENT[i]){
				tombol[0].gotoAndStop(i+1);
			}
			
			UIButton[] bgAch = listItem[i+1].GetComponentsInChildren<UIButton>();
			// Alternates row shading: even i (rows 1, 3, 5 and so on) get alpha 0.7 and odd i get
			// 0.55. This relies on the third UIButton child being the row background.
			if(i%2==0){
				FadeSprite.Do(bgAch[2], EZAnimation.ANIM_MODE.To, new Color(1f,1f,1f,0.7F), EZAnimation.linear, 0F);
			}else{
				FadeSprite.Do(bgAch[2], EZAnimation.ANIM_MODE.To, new Color(1f,1f,1f,0.55F), EZAnimation.linear, 0F);
			}
			// Relies on the prefab's first SpriteText being the description and its second being
			// the title.
			SpriteText[] teks = listItem[i+1].GetComponentsInChildren<SpriteText>();
			teks[0].SetCharacterSize(25f);
			teks[0].Text = keterangan[i];
			teks[1].Text = judul[i];
			
			scrollList.AddItem(listItem[i+1]);
		}
		
		if(this!=null){
			StartCoroutine(delayDisplay());
		}
	}
	
	IEnumerator delayDisplay(){
		// Waits until the end of the current frame, after all rows have been added, then pushes
		// the list to depth 800 while keeping its x and y.
		yield return new WaitForEndOfFrame();
		scrollList.transform.position = new Vector3(scrollList.transform.position.x,scrollList.transform.position.y,800f);
	}
	
	private void klikBack(IUIObject obj){
		if (SaveValue.Instance.SOUND) {
			GlobalInstance.Instance.KLIKBUTTON.Play();
		}
		// Removing the click handler first stops a second click from restarting the exit while the
		// animation plays.
		back.SetValueChangedDelegate(null);
		back.SetAnimCompleteDelegate(delayBack);
		back.playAnimCode(0);
	}
	
	private void delayBack(SpriteBase spr){
		// Cleared so the callback runs only once. It then sets the hide flag so the custom cursor
		// stops drawing, and loads the option scene.
		back.SetAnimCompleteDelegate(null);
		CustomCursor.HideCursor(true);
		GlobalInstance.Instance.ChangeScene("Option - Screen");
	}
}
