/*
 * Sets up one scene of a box-pushing puzzle. The same component serves both the play scene and the
 * level editor, and Start branches on the loaded scene name. In the play scene it loads the puzzle
 * text from Resources if none is loaded yet. In the editor it wires the editing buttons. Both
 * paths then start or fade in the game music, reset the run flags, pick the level, create the
 * level caption, call prepare and then loadGame, and hook up the shared buttons. The fields below
 * are shared state for the partial class's other methods.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class Main_Script : MonoBehaviour
{
	public Sound_Script SC;
	public Camera cam;
	public Camera UIcam;
	public GameObject[,] mapObj;
	public GameObject wolfSelected;
	public UIButtonMaxi playGame;
	public UIButtonMaxi stopGame;
	public UIButtonMaxi clearGame;
	public UIButtonMaxi saveBut;
	public UIButtonMaxi doorBut;
	public UIButtonMaxi prevLevel;
	public UIButtonMaxi nextLevel;
	public UIButtonMaxi nowLevel;
	public UIButtonMaxi rotate;
	public UIButtonMaxi patrolBut;
	public UIButtonMaxi yesButton;
	public UIButtonMaxi noButton;
	public UIButtonMaxi blur1;
	public UIButtonMaxi blur2;
	public UIButtonMaxi switchBG;
	public UIButtonMaxi BGprev;
	public UIButtonMaxi BGnext;
	public UIButtonMaxi wallBig;
	public UIButtonMaxi wallSmall;
	public UIButtonMaxi oriWolf;
	public UIButtonMaxi chaser;
	public UIButtonMaxi check;
	public UIButtonMaxi door;
	public UIButtonMaxi swine;
	public UIButtonMaxi menuBut;
	public UIButtonMaxi refreshBut;
	public UIButtonMaxi zoomBut;
	public UIButtonMaxi doorLever;
	public UIButtonMaxi laserLever;
	public UIButtonMaxi instructionObj;
	public UIButtonMaxi[,] emptyObj;
	public UIButtonMaxi[,] secEmptyObj;
	public List<SpriteText> teks;
	public AudioSource BGM_Game;
	public AudioSource Enemy_Alert;
	public AnimatePosition animSwine;
	public AnimateScale scaleSwine;
	public AnimateRotation rotateSwine;
	public List<LineRenderer> rendererLine;
	public int[,] map;
	public int[,] saveMap;
	public float xLatarNow;
	public float yLatarNow;
	public float xLimitLatar;
	public float yLimitLatar;
	public int level;
	public int gameMode;
	public int p;
	public int l;
	public int di;
	public int dj;
	public int getKolom;
	public int getBaris;
	public int tmp;
	public int idx;
	public int idxJalur;
	public int koorSwineX;
	public int koorSwineY;
	public int koorPintuX;
	public int koorPintuY;
	public int doorLeverX;
	public int doorLeverY;
	public int countMove;
	public bool onLevelEditor;
	public bool startPlay;
	public bool isZooming;
	public bool blhKlik;
	public bool blhGerak;
	public bool dragJalur;
	public bool stopcek;
	public bool push;
	public bool dead;
	public bool next;
	public bool cekBerhasil;
	public bool lose;
	public bool detecting;
	public bool modeRotate;
	public bool modePatroli;
	public bool foundFire;
	public bool foundThorn;
	public bool wrong;
	public bool wrongWay;
	public bool blhDorong;
	public bool blew;
	public bool invisibleSwine;
	public bool isStopped;
	public bool keyPress;
	public bool laserOn;
	public bool justOn;
	public bool caughtUp;
	public bool isTransporting;
	public string arrow;
	public string arahSwine;
	public List<UIButtonMaxi> jalur;
	public List<UIButtonMaxi> trappedSwine;
	public List<UIButtonMaxi> fire;
	public List<UIButtonMaxi> duri;
	public List<UIButtonMaxi> wolfInGame;
	public List<UIButtonMaxi> fanInGame;
	public List<UIButtonMaxi> springInGame;
	public List<UIButtonMaxi> portalInGame;
	public List<UIButtonMaxi> escalatorInGame;
	public List<UIButtonMaxi> laserInGame;
	public List<UIButtonMaxi> scoutInGame;
	public List<UIButtonMaxi> wallInGame;
	public List<UIButtonMaxi> holeInGame;
	public List<UIButtonMaxi> star;
	public List<UIButtonMaxi> editorLine;
	public List<PackedSprite> myLine;
	private GameObject saveObj;
	private GameObject getBox;
	private GameObject tmpWallH;
	private GameObject tmpWallV;
	private exSprite latarBG;
	private exSprite latarBata;
	private exSprite addLeft;
	private exSprite addRight;
	private exSprite ending;
	private Vector3 awalDrag;
	private Vector3 akhirDrag;
	private Vector3 lastSavePos;
	private PackedSprite newLine;
	private SpriteText scoreTeks;
	private SpriteText numLevelNow;
	private SpriteText scoreText;
	private SpriteText bestScoreText;
	private SpriteText textLevel;
	private UIButtonMaxi getMoveObj;
	private UIButtonMaxi tempLine;
	private UIButtonMaxi loseText;
	private UIButtonMaxi clearedText;
	private UIButtonMaxi achievementText;
	private UIButtonMaxi highScore;
	private UIButtonMaxi newAch;
	private UIButtonMaxi replayBut;
	private UIButtonMaxi buttonMenu;
	private UIButtonMaxi nextBut;
	private UIButtonMaxi selectLevelBut;
	private UIButtonMaxi skipLevelBut;
	private UIButtonMaxi optionBut;
	private UIButtonMaxi continueBut;
	private UIButtonMaxi objNull;
	private int laserLeverX;
	private int laserLeverY;
	private int releasedSwine;
	private int idxItem;
	private int idxShadow;
	private int getTipeItem;
	private int getIdxItem;
	private int getIdxStar1;
	private int getIdxStar2;
	private int getType;
	private int idxSwineXBef;
	private int idxSwineYBef;
	private int saveIdxPortal;
	private int xMoveObj;
	private int yMoveObj;
	private int idxWall;
	private int myScore;
	private int setRotateOut;
	private int idxWrong;
	private int idxFrame;
	private int idxLevel;
	private int jenisLatar;
	private float dx;
	private float dy;
	private float saveCamX;
	private float saveCamY;
	private float startTime;
	private float endTime;
	private float reference;
	private bool ketemu;
	private bool blhMove;
	private bool moveSwine;
	private bool moveDoor;
	private bool moveDoorLever;
	private bool moveLaserLever;
	private bool blhReset;
	private bool isBlowing;
	private bool isMoving;
	private bool doorClosed;
	private bool klikPlay;
	private bool onReset;
	private bool onClear;
	private bool outArea;
	private bool rotateLine;
	private bool onFan;
	private bool newHighScore;
	private bool onPlay;
	private bool zoomWithKeyDown;
	private bool holdEnemyAlert;
	private bool flagLine;
	private string cekArahSwine;
	private string tempArahSwine;
	private string arahkePintu;
	private string getArahGerak;
	private string arahEscalator;
	private string arahDoorLever;
	private string arahLaserLever;
	private string tmpTeks;
	private string namaLatarLantai;
	private string namaLatarDinding;
	private bool isAnimasi;
	private float befAnimatingTime;
	private UIButtonMaxi clickedButton;
	private GameObject ObjAch;
	private GameObject objOpt;
	private exSprite optionBG;
	private UIButtonMaxi backOpt;
	private UIButtonMaxi progress;
	private UIButtonMaxi credit;
	private UIButtonMaxi ach;
	private UIButtonMaxi music;
	private UIButtonMaxi sound;
	private UIButton warning;
	private UIStateToggleBtn boxFullScreen;
	private UISlider musicBar;
	private UISlider sfxBar;
	private bool isFullScreen;
	private int idxState;
	private UIScrollList scrollList;
	private AnimatePosition objMove;
	private exSprite AchBG;
	private UIButtonMaxi backAch;
	private SpriteText title;
	private Vector3 inputPos;
	/// <summary>
	/// The arrays here have fixed sizes: 100 items and shadows, 26 list entries and blur
	/// backgrounds, and 25 of each achievement array. An index past those bounds throws
	/// IndexOutOfRangeException rather than growing the array.
	/// </summary>
	public List<int> curFrameLine = new List<int>();
	private UIButtonMaxi[] starCleared = new UIButtonMaxi[3];
	/// <summary>
	/// Start resets idxItem and idxShadow to 0, so filling of these arrays begins from slot 0 on
	/// each scene start.
	/// </summary>
	private UIButtonMaxi[] item = new UIButtonMaxi[100];
	private UIButtonMaxi[] itemShadow = new UIButtonMaxi[100];
	private float xKecil = 383f;
	private float yKecil = 257f;
	private float xBesar = 576f;
	private float yBesar = 450f;
	private float limitXKecil = 385f;
	private float limitYKecil = -255f;
	private float limitXBesar = 576f;
	private float limitYBesar = -446f;
	private float jarak_toleransi = 0.128f;
	private UIListItem[] listItem = new UIListItem[26];
	private UIButton[] blurBG = new UIButton[26];
	private UIButtonMaxi[] boxAch = new UIButtonMaxi[25];
	private SpriteText[] jdlAch = new SpriteText[25];
	private SpriteText[] ketAch = new SpriteText[25];
	private string[] judul = new string[25];
	private string[] keterangan = new string[25];

	/// <summary>
	/// Input.GetMouseButton is true on every frame the left button is held, not only the frame it
	/// goes down, so this reports a held press.
	/// </summary>
	private bool onDown()
	{
		if (Input.GetMouseButton(0)) 
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Input.GetMouseButtonUp is true only on the single frame the left button is released.
	/// </summary>
	private bool onUp()
	{
		if (Input.GetMouseButtonUp(0))
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Unity calls this once, before the first Update. It runs again when the scene is reloaded,
	/// because a new instance is created.
	/// </summary>
	void Start()
	{
		// With multitouch off, Unity reports only one touch, so touch input behaves like a single
		// mouse pointer.
		Input.multiTouchEnabled = false;

        CustomCursor.HideCursor(false);
		// Scene names are compared exactly. If neither name matches, both branches are skipped:
		// addLeft and addRight stay null, the editor delegates are not wired, and level keeps its
		// default of 0.
		if (Application.loadedLevelName == "PushTheBox - Game")
		{
			// gameSaveLoad.soalStr is accessed through the type, so it outlives this instance. The
			// text is loaded only when it is still empty, and a later reload of the scene reuses
			// the string it already holds.
			if(gameSaveLoad.soalStr == string.Empty)
			{
				if(SaveValue.Instance.IN_DEMO)
				{
					gameSaveLoad.FILENAME = "SoalPTBdb(Free Version).txt";
					// Resources.Load takes the path without its extension, and ToString on the
					// loaded text asset returns its contents. If the asset is not found, Load
					// returns null and ToString throws.
					gameSaveLoad.soalStr = Resources.Load("Soal/SoalPTBdb(Free Version)").ToString();
				}
				else
				{
					gameSaveLoad.FILENAME = "SoalPTBdb(Full Version).txt";
					gameSaveLoad.soalStr = Resources.Load("Soal/SoalPTBdb(Full Version)").ToString();
				}
			}
			
			// GameObject.Find only returns active objects. If either object is absent or inactive,
			// GetComponent is called on null and throws.
			addLeft = GameObject.Find("addLeft").GetComponent<exSprite>();
			addRight = GameObject.Find("addRight").GetComponent<exSprite>();
		}
		else if (Application.loadedLevelName == "PushTheBox - LevelEditor")
		{
			// These delegates are attached only in the editor scene. In the play scene, the same
			// buttons get no handler from this method.
			door.SetValueChangedDelegate(klikDoor);
			doorLever.SetValueChangedDelegate(klikDoorLever);
			laserLever.SetValueChangedDelegate(klikLaserLever);

			playGame.SetValueChangedDelegate(gamePlay);
			clearGame.SetValueChangedDelegate(gameClear);
			saveBut.SetValueChangedDelegate(saveGame);
			prevLevel.SetValueChangedDelegate(levelBefore);
			nextLevel.SetValueChangedDelegate(levelAfter);
			rotate.SetValueChangedDelegate(rotateItem);
			patrolBut.SetValueChangedDelegate(setPatrol);
			doorBut.SetValueChangedDelegate(changeDoor);
			switchBG.SetValueChangedDelegate(changeBG);
			BGprev.SetValueChangedDelegate(BGPrevGenre);
			BGnext.SetValueChangedDelegate(BGNextGenre);
			yesButton.SetValueChangedDelegate(yesKlik);
			noButton.SetValueChangedDelegate(noKlik);

			if (userDataSaveLoad.FILENAME == string.Empty)
				userDataSaveLoad.FILENAME = "GameData - .txt";	// no profile chosen: the user data stays in memory
			// Sets UnlockedLevel to 100 on every editor start, replacing whatever value SaveValue
			// held.
			SaveValue.Instance.UnlockedLevel = 100;
		}
		// An AudioSource already assigned to BGM_Game is reused as is. Otherwise a clone is
		// created and starts playing at volume 0, so it stays silent until a fade raises it.
		if (BGM_Game == null)
		{
			BGM_Game = Instantiate(Resources.Load("InGame/BGM-Game", typeof(AudioSource)), new Vector3(0, 0, 0), Quaternion.identity) as AudioSource;
			BGM_Game.Play();
			BGM_Game.volume = 0;
		}
		// When MUSIC is false, nothing raises the volume: the clone keeps playing silently, and
		// Enemy_Alert is left as it was.
		if(SaveValue.Instance.MUSIC)
		{
			// Stops the menu music by its clone name. If no object has that name, Find returns
			// null and this line throws.
			GameObject.Find("BGM-Main(Clone)").GetComponent<AudioSource>().Stop();
			Enemy_Alert = Instantiate(Resources.Load("InGame/Enemy-Alert", typeof(AudioSource)), new Vector3(0, 0, 0), Quaternion.identity) as AudioSource;
			Enemy_Alert.volume = 0;
			// Fades linearly to half the music volume over 2 seconds. For example, a MusicVolume
			// of 0.8 gives a target of 0.4.
			FadeAudio.Do(BGM_Game, EZAnimation.ANIM_MODE.To, SaveValue.Instance.MusicVolume/2, EZAnimation.linear, 2, 0, null, null);
			
			// Keeps the music object alive across scene loads, so it is not destroyed when this
			// scene unloads.
			DontDestroyOnLoad(BGM_Game);
		}

		// Clears the parsed puzzle data before loadGame runs, so it is not taken from an earlier
		// scene.
		gameSaveLoad._DataSoal = null;
		idxItem = 0;
		idxShadow = 0;
		// These flags reset the play state each time the scene starts: stopped, not yet clicked to
		// play, detection on, door not closed.
		gameMode = 1;
		isStopped = true;
		klikPlay = false;
		detecting = true;
		doorClosed = false;

		keyPress = false;

		// The play scene takes its level from the global selection and clears the stored previous
		// scene. The editor always opens at level 1.
		if (Application.loadedLevelName == "PushTheBox - Game") {
			startPlay = true;
			level = GlobalInstance.Instance.LEVELSELECTED;
			GlobalInstance.Instance.SCENEBEFORE = string.Empty;
		} else if (Application.loadedLevelName == "PushTheBox - LevelEditor") {
			level = 1;
		}
		// Creates the caption "Level " with a trailing space at x = -460. numLevelNow sits at x =
		// -355 to its right. Both go on layer 8, and numLevelNow gets no text here.
		textLevel = Instantiate(Resources.Load("other/text40", typeof(SpriteText)), new Vector3(-460, 355, 700), Quaternion.identity) as SpriteText;
		textLevel.Text = "Level ";
		textLevel.SetCharacterSize(40);
		textLevel.gameObject.layer = 8;

		numLevelNow = Instantiate(Resources.Load("other/text40", typeof(SpriteText)), new Vector3(-355, 355, 700), Quaternion.identity) as SpriteText;
		numLevelNow.SetCharacterSize(40);
		numLevelNow.gameObject.layer = 8;

		// prepare runs before loadGame, and the button hookups below come after both.
		prepare();
		loadGame ();

		// These handlers are attached in both scenes.
		refreshBut.SetValueChangedDelegate(klikRefresh);
		menuBut.SetValueChangedDelegate(klikMenuAtGame);
		
		zoomBut.SetValueChangedDelegate(klikZooming);
		// The zoom button has a value-changed handler and an input handler, so it responds to both
		// kinds of event.
		zoomBut.SetInputDelegate (checkInput);


		swine.SetValueChangedDelegate(klikSwine);

		// Frees assets that nothing references any more, such as leftovers from the Resources.Load
		// calls above.
		Resources.UnloadUnusedAssets();

	}

}
