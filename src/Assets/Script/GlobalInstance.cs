/*
 * A lazily created singleton holding state shared across scenes: the mode, the selected level, the
 * previous and next scene names, the click sound and the time bomb flag. ChangeScene records the
 * destination and always loads the loading scene. Entering the game scene fades the main music
 * out, while leaving it fades the game music and then starts the main music at the saved volume
 * divided by 1.25.
 */
using UnityEngine;

public class GlobalInstance{
	
	protected static GlobalInstance instance;
		
	protected AudioSource BGM;
	protected AudioSource klikButton;
		
	protected string SceneBefore;
	protected string SceneAfter;
	
	protected int mode;
	protected int levelSelected;
	
	protected bool once;
	
	protected bool timeBomb;
	
	//konstruktor
	public GlobalInstance(){
		// The constructor refuses to replace an existing instance, and Instance calls it only when
		// none exists.
		if(instance != null){
			Debug.LogError("Cannot have two instances of singleton. Self destruction in 3...");
			return;
		}
		instance = this;		
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public static GlobalInstance Instance{
		get{
			if(instance == null){
				new GlobalInstance();
			}
			return instance;
		}	
	}
	
	public void ChangeScene(string dest){
		SceneAfter = dest;
		// SceneBefore is never set here, so it is read as whatever callers last assigned through
		// SCENEBEFORE.
		if(dest == "PushTheBox - Game"){
			if(SaveValue.Instance.MUSIC){
				BGM = GameObject.Find("BGM-Main(Clone)").GetComponent<AudioSource>();
				FadeAudio.Do(BGM, EZAnimation.ANIM_MODE.To, 0f, EZAnimation.linear, 1f);
			}
		}else{
			if(SceneBefore == "PushTheBox - Game"){
				if(SaveValue.Instance.MUSIC){
					once = true;
					BGM = GameObject.Find("BGM-Game(Clone)").GetComponent<AudioSource>();
					FadeAudio.Do(BGM, EZAnimation.ANIM_MODE.To, 0f, EZAnimation.linear, 1f, 0f, null, playBGM);
				}
			}	
		}
		Application.LoadLevel("Loading - Screen");
	}
	
	void playBGM(EZAnimation anim){
		// once makes the main music start a single time per exit from the game scene.
		if(once){
			once = false;
			BGM = GameObject.Find("BGM-Main(Clone)").GetComponent<AudioSource>();
			BGM.Play();
			BGM.volume = SaveValue.Instance.MusicVolume/1.25f;
		}
	}
	
	public string SCENEBEFORE{
		get{return SceneBefore;}
		set{SceneBefore = value;}
	}
	public string SCENEAFTER{
		get{return SceneAfter;}
	}
	
	public int MODE{
		get{return mode;}
		set{mode = value;}
	}
	
	public int LEVELSELECTED{
		get{return levelSelected;}
		set{levelSelected = value;}
	}
	
	public AudioSource KLIKBUTTON{
		// The volume is refreshed from the saved sound volume on each read.
		get{klikButton.volume = SaveValue.Instance.SoundVolume; return klikButton;}
		set{klikButton = value;}
	}
	
	public bool TimeBombActive{
		get{return timeBomb;}
		// Every set also saves the global variables.
		set{timeBomb = value; SaveValue.Instance.saveGlobalVariable();}
	}
}
