/*
 * Builds and runs the main menu. Start sets up the cursor and creates the persistent music, click
 * sound and timer only on the first visit, then getReady creates the play, option and exit buttons
 * and the account label. Profiles use two names: nowUser is the applied profile and tmpUserName is
 * the slot picked in the profile panel. switchAccount opens a five-slot panel, AddOrEditUser
 * either opens a name field or selects a slot, and applyNowUser or cancelNowUser close it.
 * Starting play or options sets the per-user save file name from nowUser before the scene changes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class MainScreen_Script : MonoBehaviour
{
	exSprite mainBG, title, titleShadow, addLeft, addRight, BG_Profile, BG_NewProfile;
	UIButtonMaxi play, option, blur;
	UIButton exit, more, news, btnAcc, btnApply, btnCancelProfile, btnAdd, btnCancelNewProfile;
    /// <summary>
    /// Five fixed profile slots; slot i shows listNamaUser[i] when i is below the list count.
    /// </summary>
    UIButtonMaxi[] labelNama = new UIButtonMaxi[5];
    UIButton[] btnDelete = new UIButton[5];
	UITextField fieldNamaUser;
	PackedSprite labelAcc;
	AudioSource BGM_Main;
	AnimatePosition animNews;
	/// <summary>
	/// Profile names known to the menu, filled from SaveValue USERNAME in getReady and shortened by
	/// deleteAcc.
	/// </summary>
	List<string> listNamaUser = new List<string>();
	/// <summary>
	/// nowUser drives the welcome label and the save file name; tmpUserName is copied into nowUser
	/// only by applyNowUser or by a successful new-name entry.
	/// </summary>
	string nowUser, tmpUserName;
	/// <summary>
	/// isKlikPlay records that the name field was opened from Play, so an accepted name continues
	/// straight into gotoPlayMode.
	/// </summary>
	bool isUp, isKlikPlay, onInputName;
	
	bool isPC()
	{
		return true;
	}
	
	void Start()
	{	
        onInputName = false;
		isKlikPlay = false;
		
		// -1 is Unity's never-sleep value, so the screen does not dim while the menu is idle.
		Screen.sleepTimeout = -1;
		if (isPC())
		{
			// The cursor object is kept across scene loads so the custom cursor outlives the menu.
			DontDestroyOnLoad(GameObject.Find("cursorObj"));
			CustomCursor.SetCurrentCursor(0);
		}
		else
		{
			CustomCursor.HideCursor(true);
		}
        
        SaveValue.Instance.IN_DEMO = false;
		// The BGM-Main clone survives scene loads, so its presence means the menu has already run
		// once; music, click sound and timer are created only the first time.
		if(GameObject.Find("BGM-Main(Clone)") == null)
		{
            gameDataSaveLoad._DataGame = null;

            // The CountTime object is spawned only while the achievement at IDAch[7] is unearned
            // and no timer exists yet, then kept across scenes.
            if (!SaveValue.Instance.ACHIEVEMENT[SaveValue.Instance.IDAch[7]] && SaveValue.Instance.TIME_NOW == null)
            {
                SaveValue.Instance.TIME_NOW = Instantiate(Resources.Load("CountTime", typeof(GameObject)), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                DontDestroyOnLoad(SaveValue.Instance.TIME_NOW);
            }

			BGM_Main = Instantiate(Resources.Load("main/BGM-Main", typeof(AudioSource)), new Vector3(0, 0, 0), Quaternion.identity) as AudioSource;
			GlobalInstance.Instance.KLIKBUTTON = Instantiate(Resources.Load("klikButton", typeof(AudioSource)), new Vector3(0, 0, 0), Quaternion.identity) as AudioSource;
			BGM_Main.Play ();
			if (SaveValue.Instance.MUSIC)
            {
                // Music is scaled down: a MusicVolume of 1.0 plays at 0.8.
                BGM_Main.volume = SaveValue.Instance.MusicVolume / 1.25f;
			}
			else
            {
				BGM_Main.volume = 0;
			}
			DontDestroyOnLoad(BGM_Main);
			DontDestroyOnLoad(GlobalInstance.Instance.KLIKBUTTON);
		}
		
        
	 	// Returning from the game scene destroys that scene's persistent music and clears
	 	// SCENEBEFORE, so this runs once per return.
	 	if (GlobalInstance.Instance.SCENEBEFORE == "PushTheBox - Game")
	  	{ 
	   		GlobalInstance.Instance.SCENEBEFORE = string.Empty;
	   		Destroy(GameObject.Find("BGM-Game(Clone)"));
	  	} 
	  	
		// The blur overlay starts covering the screen at z 500; getReady fades it away.
		blur = Instantiate(Resources.Load("option/blur", typeof(UIButtonMaxi)), new Vector3(0, 0, 500), Quaternion.identity) as UIButtonMaxi;
		
		getReady();
	}
	
	void Update () 
	{
	}
	
	/// <summary>
	/// Allows only letters, digits, whitespace and commas; the * lets an empty string match, which
	/// is why callers also reject empty names.
	/// </summary>
	public bool isAlphaNumeric(string strToCheck)
    {
        Regex objAlphaNumericPattern = new Regex("^[a-zA-Z0-9\\s,]*$");
        return objAlphaNumericPattern.IsMatch(strToCheck);
    }
	
	void getReady()
	{	
		// The side sprites are named on creation so later visits find them by name and skip
		// creating them again.
		if (GameObject.Find("addLeft") == null || GameObject.Find("addRight") == null)
		{
			addLeft = Instantiate(Resources.Load("Main/addLeft", typeof(exSprite))) as exSprite;
			addRight = Instantiate(Resources.Load("Main/addRight", typeof(exSprite))) as exSprite;
			addLeft.gameObject.name = "addLeft";
			addRight.gameObject.name = "addRight";
			DontDestroyOnLoad(addLeft);
			DontDestroyOnLoad(addRight);
		}
        mainBG = Instantiate(Resources.Load("Main/Main-BG", typeof(exSprite)), new Vector3(0, 0, 900), Quaternion.identity) as exSprite;
		
		play = Instantiate(Resources.Load("Main/play", typeof(UIButtonMaxi)), new Vector3(300, -100, 850), Quaternion.identity) as UIButtonMaxi;
		play.SetValueChangedDelegate(klikPlay);
		option = Instantiate(Resources.Load("Main/option", typeof(UIButtonMaxi)), new Vector3(300, -210, 850), Quaternion.identity) as UIButtonMaxi;
		option.SetValueChangedDelegate(klikOption);
		
		if (isPC())
		{
			// Starts from LASTUSER. If that name is not listed, the first stored name is used;
			// with no names nowUser is empty, which later makes Play ask for a name. Example:
			// LASTUSER "P9" with list [P1, P2] gives nowUser "P1" while tmpUserName stays "P9".
			tmpUserName = nowUser = SaveValue.Instance.LASTUSER;
            listNamaUser = SaveValue.Instance.USERNAME;

            bool ada = false;
            for (int i = 0; i < listNamaUser.Count; ++i)
            {
                if (listNamaUser[i] == nowUser)
                {
                    ada = true;
                    break;
                }
            }

            if (listNamaUser.Count > 0 )
            {
                if (!ada)
                {
                    nowUser = listNamaUser[0];
                }
            }
            else
            {
                nowUser = string.Empty;
            }
			
			labelAcc = Instantiate(Resources.Load("Main/labelAcc", typeof(PackedSprite))) as PackedSprite;
			// The label's first SpriteText child holds the welcome text.
			SpriteText[] st_labelAcc = labelAcc.gameObject.GetComponentsInChildren<SpriteText>();
			if (nowUser != string.Empty)
			{
				st_labelAcc[0].Text = "Welcome " + nowUser + "!!";
			}
			else
			{
				st_labelAcc[0].text = "Input your profile first!";
			}
			btnAcc = Instantiate(Resources.Load("Main/btnAcc", typeof(UIButton))) as UIButton;
			btnAcc.SetValueChangedDelegate(switchAccount);
			
			exit = Instantiate(Resources.Load("Main/exit", typeof(UIButton)), new Vector3(300, -300, 850), Quaternion.identity) as UIButton;
			exit.SetValueChangedDelegate(klikExit);
			
			// Fades the overlay out over one second, after which focusToScreen moves it off
			// screen.
			FadeSprite.Do(blur, EZAnimation.ANIM_MODE.To, new Color(1f, 1f, 1f, 0f), EZAnimation.linear, 1.0f, 0, null, focusToScreen);
		}
	}
	
	void switchAccount(IUIObject obj)
	{
		if (SaveValue.Instance.SOUND)
        {
			GlobalInstance.Instance.KLIKBUTTON.Play();
		}
		
		BG_Profile = Instantiate(Resources.Load("Main/BG_Profile", typeof(exSprite))) as exSprite;

		// Slots stack downward in 65-unit steps: y 150, 85, 20, -45, -110.
		float y_now = 150;
		for(int i = 0; i < 5; ++i)
		{
			labelNama[i] = Instantiate(Resources.Load("Main/labelNama", typeof(UIButtonMaxi)), new Vector3(0, y_now, 770), Quaternion.identity) as UIButtonMaxi;
            labelNama[i].SetValueChangedDelegateMaxi(AddOrEditUser, i);
			
			// Filled slots show frame 1 with the name and get a delete button; empty slots keep
			// frame 0, which AddOrEditUser treats as add-new.
			if (i < SaveValue.Instance.USERNAME.Count)
			{
				labelNama[i].gotoAndStop(1);
				SpriteText[] st_labelNama = labelNama[i].gameObject.GetComponentsInChildren<SpriteText>();
				st_labelNama[0].Text = listNamaUser[i];
				
				btnDelete[i] = Instantiate(Resources.Load("Main/btnDelete", typeof(UIButton)), new Vector3(250, y_now, 755), Quaternion.identity) as UIButton;
				btnDelete[i].SetValueChangedDelegate(deleteAcc);
				// Everything hangs under BG_Profile, so destroying that panel removes all slots
				// and buttons at once.
				btnDelete[i].transform.parent = BG_Profile.transform;
			}
			
			labelNama[i].transform.parent = BG_Profile.transform;
			y_now -= 65;
		}
		
		btnApply = Instantiate(Resources.Load("Main/btnApply", typeof(UIButton))) as UIButton;
		btnApply.SetValueChangedDelegate(applyNowUser);
		
		btnCancelProfile = Instantiate(Resources.Load("Main/btnCancel", typeof(UIButton))) as UIButton;
		btnCancelProfile.SetValueChangedDelegate(cancelNowUser);
		
		btnApply.transform.parent = BG_Profile.transform;
		btnCancelProfile.transform.parent = BG_Profile.transform;
	}

    void deleteAcc(IUIObject obj)
    {
        if (SaveValue.Instance.SOUND)
        {
            GlobalInstance.Instance.KLIKBUTTON.Play();
        }

        // The clicked delete button's index is also the index of its name in listNamaUser.
        for (int i = 0; i < 5; ++i)
        {
            if (btnDelete[i] == obj)
            {
                // The list shrinks by one, so the last occupied slot is emptied. With three names,
                // slot 2 is cleared whichever name was deleted, and the loop below refills slots 0
                // and 1.
                btnDelete[listNamaUser.Count - 1].Hide(true);
                labelNama[listNamaUser.Count - 1].gotoAndStop(0);

                // The name is read from the slot label before the list changes, and that user's
                // GameData file in persistentDataPath is deleted if present.
                SpriteText[] st_labelNama = labelNama[i].gameObject.GetComponentsInChildren<SpriteText>();

                System.IO.FileInfo userFile = new System.IO.FileInfo(Application.persistentDataPath + "/GameData - " + st_labelNama[0].text + ".txt");
                if (userFile.Exists)
                {
                    userFile.Delete();
                }

                listNamaUser.RemoveAt(i);

                // A deleted pending selection falls back to the applied profile. A deleted applied
                // profile makes both names fall back to the first remaining name, or to empty when
                // none remain.
                if (tmpUserName == st_labelNama[0].text)
                {
                    tmpUserName = nowUser;
                }

                if (nowUser == st_labelNama[0].text)
                {
                    if (listNamaUser.Count > 0)
                    {
                        tmpUserName = nowUser = listNamaUser[0];
                    }
                    else
                    {
                        tmpUserName = nowUser = string.Empty;
                    }
                }
                // Redraws all five slots from the shortened list; slots past its end show "...".
                for (int j = 0; j < 5; ++j)
                {
                    st_labelNama = labelNama[j].gameObject.GetComponentsInChildren<SpriteText>();
                    if (j < listNamaUser.Count)
                    {
                        labelNama[j].gotoAndStop(1);
                        
                        btnDelete[j].Hide(false);

                        st_labelNama[0].Text = listNamaUser[j];
                    }
                    else
                    {
                        st_labelNama[0].Text = "...";
                    }
                }
                // Saved at once, so the deletion holds even if the panel is later cancelled.
                SaveValue.Instance.saveGlobalVariable();
                break;
            }
        }
        
    }
	
	void applyNowUser(IUIObject obj)
	{
		if (SaveValue.Instance.SOUND)
        {
			GlobalInstance.Instance.KLIKBUTTON.Play();
		}
		// Commits the panel selection, refreshes the welcome text and stores it as LASTUSER before
		// closing the panel.
		nowUser = tmpUserName;
		SpriteText[] st_labelAcc = labelAcc.gameObject.GetComponentsInChildren<SpriteText>();
		if (nowUser != string.Empty)
        {
			st_labelAcc[0].Text = "Welcome " + nowUser + "!!";
		}
		else
        {
			st_labelAcc[0].Text = "Input your profile first!";
		}
		
		SaveValue.Instance.LASTUSER = nowUser;
		SaveValue.Instance.saveGlobalVariable();
		
		Destroy(BG_Profile.gameObject);
	}
	
	void cancelNowUser(IUIObject obj)
	{
        if (SaveValue.Instance.SOUND)
        {
			GlobalInstance.Instance.KLIKBUTTON.Play();
		}
		// Drops the panel selection; LASTUSER is still saved, so a nowUser change made by
		// deleteAcc is kept.
		tmpUserName = nowUser;
		SpriteText[] st_labelAcc = labelAcc.gameObject.GetComponentsInChildren<SpriteText>();
		if (nowUser != string.Empty)
        {
			st_labelAcc[0].Text = "Welcome " + nowUser + "!!";
		}
		else
        {
			st_labelAcc[0].Text = "Input your profile first!";
		}
		
		SaveValue.Instance.LASTUSER = nowUser;
		SaveValue.Instance.saveGlobalVariable();
		
		Destroy(BG_Profile.gameObject);


	}
	
	void AddOrEditUser(IObjMaxi obj, int data)
	{
		if (SaveValue.Instance.SOUND)
        {
			GlobalInstance.Instance.KLIKBUTTON.Play();
		}

		// Frame 0 marks an empty slot: clicking it opens the name field, with Add and Cancel
		// parented to it, and gives the field keyboard focus.
		if (obj.gameObject.GetComponent<UIButtonMaxi>().GetCurrentFrame() == 0)
        {
			fieldNamaUser = Instantiate(Resources.Load("Main/textField", typeof(UITextField))) as UITextField;
			fieldNamaUser.SetCommitDelegate(enterDown);

			
			btnAdd = Instantiate(Resources.Load("Main/btnAdd", typeof(UIButton))) as UIButton;
			btnAdd.SetValueChangedDelegate(confirmChanged);
			
			btnCancelNewProfile = Instantiate(Resources.Load("Main/btnCancel", typeof(UIButton)), new Vector3(80, -85, 700), Quaternion.identity) as UIButton;
			btnCancelNewProfile.SetValueChangedDelegate(cancelChanged);
			
			btnAdd.transform.parent = fieldNamaUser.transform;
			btnCancelNewProfile.transform.parent = fieldNamaUser.transform;
			
			UIManager.instance.FocusObject = fieldNamaUser;

            onInputName = true;
        }
        else
        {
            // A filled slot becomes the pending selection shown with frame 2, and other filled
            // slots return to frame 1; nothing applies until applyNowUser.
            SpriteText[] st_tmpUserName = obj.gameObject.GetComponentsInChildren<SpriteText>();
            tmpUserName = st_tmpUserName[0].text;
            
            for (int i = 0; i < 5; ++i)
            {
                if (i == data)
                {
                    labelNama[i].gotoAndStop(2);
                }
                else if(i < listNamaUser.Count)
                {
                    labelNama[i].gotoAndStop(1);
                }
            }
        }
	}
	
	/// <summary>
	/// Handles Enter in the name field and accepts a name only when it is non-empty, passes
	/// isAlphaNumeric and is not already in listNamaUser.
	/// </summary>
	void enterDown(IKeyFocusable obj)
	{
		SpriteText[] st_tmpUserName = fieldNamaUser.gameObject.GetComponentsInChildren<SpriteText>();

        bool ada = false;
        for (int i = 0; i < listNamaUser.Count; ++i)
        {
            if (listNamaUser[i] == st_tmpUserName[0].text)
            {
                ada = true;
                break;
            }
        }

		if (isAlphaNumeric(st_tmpUserName[0].text) && st_tmpUserName[0].text != string.Empty && !ada)
        {
			// An accepted name becomes both applied and pending, is appended to USERNAME and saved
			// as LASTUSER. Any open panel closes, and if Play opened the field, the game starts.
			tmpUserName = nowUser = st_tmpUserName[0].text;
			
			SpriteText[] st_labelAcc = labelAcc.gameObject.GetComponentsInChildren<SpriteText>();
			st_labelAcc[0].Text = "Welcome " + nowUser + "!!";
			
			SaveValue.Instance.LASTUSER = nowUser;
			SaveValue.Instance.USERNAME.Add(nowUser);
			SaveValue.Instance.saveGlobalVariable();
			
			if (BG_Profile != null)
            {
				Destroy(BG_Profile.gameObject);
			}
            
			if (isKlikPlay)
			{
				gotoPlayMode();
			}
		}
		
		// Accepted or not, the field is destroyed and the play request cleared, so a rejected name
		// needs another Play click.
		isKlikPlay = false;
		UIManager.instance.FocusObject = null;
		Destroy(fieldNamaUser.gameObject);

        onInputName = false;
	}
	
	/// <summary>
	/// Same checks and effects as enterDown, triggered by the Add button, but UIManager focus is
	/// not cleared here.
	/// </summary>
	void confirmChanged(IUIObject obj)
	{
		if (SaveValue.Instance.SOUND)
        {
			GlobalInstance.Instance.KLIKBUTTON.Play();
		}

		SpriteText[] st_tmpUserName = fieldNamaUser.gameObject.GetComponentsInChildren<SpriteText>();

        bool ada = false;
        for (int i = 0; i < listNamaUser.Count; ++i)
        {
            if (listNamaUser[i] == st_tmpUserName[0].text)
            {
                ada = true;
                break;
            }
        }

        if (isAlphaNumeric(st_tmpUserName[0].text) && st_tmpUserName[0].text != string.Empty && !ada)
        {
			tmpUserName = nowUser = st_tmpUserName[0].text;
			
			SpriteText[] st_labelAcc = labelAcc.gameObject.GetComponentsInChildren<SpriteText>();
			st_labelAcc[0].Text = "Welcome " + nowUser + "!!";
			
			SaveValue.Instance.LASTUSER = nowUser;
			SaveValue.Instance.USERNAME.Add(nowUser);
			SaveValue.Instance.saveGlobalVariable();
			
			if (BG_Profile != null)
            {
				Destroy(BG_Profile.gameObject);
			}
			
			if (isKlikPlay)
			{
				gotoPlayMode();
			}
		}
		
		isKlikPlay = false;
		Destroy(fieldNamaUser.gameObject);

        onInputName = false;
	}
	
	/// <summary>
	/// Closes the name field without saving and drops any pending play request.
	/// </summary>
	void cancelChanged(IUIObject obj)
	{
		if (SaveValue.Instance.SOUND)
        {
			GlobalInstance.Instance.KLIKBUTTON.Play();
		}
		isKlikPlay = false;
		Destroy(fieldNamaUser.gameObject);

        onInputName = false;
	}
	
	void focusToScreen(EZAnimation anim)
	{
		blur.transform.position = new Vector3(-3000, 0, 500);
	}
	
	void klikNews(IUIObject obj)
	{
		// The handler is removed during the 0.5 s slide and restored by setDel when the move ends,
		// so clicks mid-slide do nothing; isUp toggles between y 388 and y 250.
		news.RemoveValueChangedDelegate(klikNews);
    	if(isUp)
    	{
			animNews = AnimatePosition.Do(news.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(-338, 250, 850) , EZAnimation.linear, 0.5f, 0, null, setDel);
			isUp = false;
		}
		else
		{
			animNews = AnimatePosition.Do(news.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(-338, 388, 850) , EZAnimation.linear, 0.5f, 0, null, setDel);
			isUp = true;
		}
    }
    
    void setDel(EZAnimation anim)
    {
    	news.SetValueChangedDelegate(klikNews);
	}
	
	void klikPlay(IUIObject obj)
	{
		if (SaveValue.Instance.SOUND)
        {
			GlobalInstance.Instance.KLIKBUTTON.Play();
		}
		// Play waits for animation code 0 to finish; delayPlay then clears itself as the callback
		// so later animations do not trigger it again.
		play.SetAnimCompleteDelegate(delayPlay);
		play.playAnimCode(0);
		isKlikPlay = true;
	}
	
	void delayPlay(SpriteBase spr)
	{
		play.SetAnimCompleteDelegate(null);
		
		// With a profile applied the game starts; otherwise the name field opens, and the
		// isKlikPlay flag carries on into gotoPlayMode after a valid name.
		if (nowUser != string.Empty)
		{
			gotoPlayMode();
		}
		else
		{
			fieldNamaUser = Instantiate(Resources.Load("Main/textField", typeof(UITextField))) as UITextField;
			
			fieldNamaUser.SetCommitDelegate(enterDown);
			
			btnAdd = Instantiate(Resources.Load("Main/btnAdd", typeof(UIButton))) as UIButton;
			btnAdd.SetValueChangedDelegate(confirmChanged);
			
			btnCancelNewProfile = Instantiate(Resources.Load("Main/btnCancel", typeof(UIButton)), new Vector3(80, -85, 700), Quaternion.identity) as UIButton;
			btnCancelNewProfile.SetValueChangedDelegate(cancelChanged);
			
			btnAdd.transform.parent = fieldNamaUser.transform;
			btnCancelNewProfile.transform.parent = fieldNamaUser.transform;
			
			UIManager.instance.FocusObject = fieldNamaUser;

            onInputName = true;
		}
	}
	
	void gotoPlayMode()
	{
		CustomCursor.HideCursor(true);
			
		// For example, nowUser "P1" gives "GameData - P1.txt", the same name deleteAcc removes.
		userDataSaveLoad.FILENAME = "GameData - " + nowUser + ".txt";
		SaveValue.Instance.newGame();
		SaveValue.Instance.saveUserData();

        // Scans SudahMain for any played level: 12 entries in demo mode and 100 otherwise. With
        // none played, AnimPembuka runs; otherwise InLevelSelect opens with MODE 2.
        bool sudah_main = false;
		// Masuk Level Map / Animasi Pembuka
		if (SaveValue.Instance.IN_DEMO)
        {
            for (int i = 0; i < 12; ++i)
            {
                if (SaveValue.Instance.SudahMain[i])
                {
                    sudah_main = true;
                    break;
                }
            }

            if(!sudah_main)
            {
                GlobalInstance.Instance.ChangeScene("AnimPembuka");
            }
            else
            {
                GlobalInstance.Instance.ChangeScene("InLevelSelect");
                GlobalInstance.Instance.MODE = 2;
            }
			
		}
		else
        {
            for (int i = 0; i < 100; ++i)
            {
                if (SaveValue.Instance.SudahMain[i])
                {
                    sudah_main = true;
                    break;
                }
            }

            if (!sudah_main)
            {
                GlobalInstance.Instance.ChangeScene("AnimPembuka");
            }
            else
            {
                GlobalInstance.Instance.ChangeScene("InLevelSelect");
                GlobalInstance.Instance.MODE = 2;
            }
		}
	}
	
	void klikOption(IUIObject obj)
	{
		if (SaveValue.Instance.SOUND)
        {
			GlobalInstance.Instance.KLIKBUTTON.Play();
		}
		// Removing the handler at once keeps repeated clicks from restarting the animation.
		option.SetValueChangedDelegate(null);
		
		option.SetAnimCompleteDelegate(delayOption);
		option.playAnimCode(0);
	}
	
	void delayOption(SpriteBase spr)
	{
		option.SetAnimCompleteDelegate(null);
		
		CustomCursor.HideCursor(true);
			
		// Sets the user file name and calls newGame before loading options, but does not call
		// saveUserData.
		userDataSaveLoad.FILENAME = "GameData - " + nowUser + ".txt";
		SaveValue.Instance.newGame();
		
		GlobalInstance.Instance.ChangeScene("Option - Screen");
	}
	
	void klikExit(IUIObject obj)
	{
		if (SaveValue.Instance.SOUND)
		{
			GlobalInstance.Instance.KLIKBUTTON.Play();
		}
		// No animation is started here; the quit happens in delayExit, which clears both callbacks
		// and hides the cursor first.
		exit.SetAnimCompleteDelegate(delayExit);
	}
	
	void delayExit(SpriteBase spr)
	{
		exit.SetValueChangedDelegate(null);
		exit.SetAnimCompleteDelegate(null);
		
		CustomCursor.HideCursor(true);
		Application.Quit();
	}
	
	void klikMore(IUIObject obj)
	{
		if (SaveValue.Instance.SOUND)
        {
			GlobalInstance.Instance.KLIKBUTTON.Play();
		}
		// delayMore clears both callbacks, then loads KatalogScene.
		more.SetAnimCompleteDelegate(delayMore);
	}
	
	void delayMore(SpriteBase spr)
	{
		more.SetValueChangedDelegate(null);
		more.SetAnimCompleteDelegate(null);
		
		GlobalInstance.Instance.ChangeScene("KatalogScene");
	}
}
