/*
 * Keeps the player's progress and settings in memory and copies them to two persisted stores.
 * Per-level stars, scores, played flags and achievement counters go to userDataSaveLoad._DataUser,
 * and display and audio settings go to gameDataSaveLoad._DataGame. One shared object is reached
 * through Instance, which constructs it on first use. loadVariable sizes the user store to the 100
 * levels and 25 achievements that saveUserData indexes. loadGlobalSetting pulls settings in and
 * saveGlobalVariable pushes them back out. setValueStar, setValueScore, a newly met achievement
 * and the UnlockedLevel, LastLevelPlay and GotNewAch setters all call saveUserData at once, while
 * settings are written only when saveGlobalVariable is called.
 */
using UnityEngine;
using System.Collections.Generic;


// Function: Save all game setting and value
public class SaveValue
{
    /// <summary>
    /// Set by the first constructor run; later constructions leave it pointing at that first
    /// object.
    /// </summary>
    protected static SaveValue instance;
    protected GameObject time_now;
    protected string lastUser;

    /// <summary>
    /// lastStar and lastScore hold the result of the most recent currentValue call only;
    /// saveUserData does not write them.
    /// </summary>
    protected int lastStar;
    protected int lastScore;
    /// <summary>
    /// Copied to and from dataAllLevel.unlocked; newGame turns a stored 0 into 1, and a reset sets
    /// it to 1.
    /// </summary>
    protected int unlockedLevel; //Status Kunci Chapter (Terbuka/Tertutup)
    /// <summary>
    /// 1-based level number; saveUserData marks that level's sudahMain entry true, and 0 matches no
    /// level.
    /// </summary>
    protected int lastLevel; //Nilai Terakhir Player memainkan Level
    protected float volMusic;
    protected float volSound;
    /// <summary>
    /// Raised when checkRequired first meets an achievement target, and exposed as AchieveResult;
    /// only that setter clears it.
    /// </summary>
    protected bool checkResult;
    protected bool music;
    protected bool sound;
    protected bool inDemo;
    /// <summary>
    /// False while saveUserData or saveGlobalVariable runs, and true once their Save call has
    /// returned.
    /// </summary>
    protected bool isSaveCompleted = false;
    /// <summary>
    /// When true, the next saveUserData wipes progress instead of copying it, and clears this flag.
    /// </summary>
    protected bool resetGame;
    protected bool gotNewAch = false;
    protected bool isFullScreen;
    /// <summary>
    /// loadGlobalSetting replaces this with the list held by _DataGame, so from then on both names
    /// refer to one List and edits through USERNAME reach the global store without a copy.
    /// </summary>
    protected List<string> userName = new List<string>(); //name of user

    /// <summary>
    /// star, score and sudahMain are indexed by level number minus one, so 100 slots cover levels 1
    /// to 100.
    /// </summary>
    protected int[] star = new int[100];
    protected int[] score = new int[100];

    // for achievement
    protected int[] required = new int[25]; //required unlock  achieve
    protected int[] current = new int[25]; //counting required
    protected bool[] achieve = new bool[25]; //cek got the achieve
    protected bool[] sudahMain = new bool[100];
    /// <summary>
    /// Maps caller achievement ids to indices into achieve, current and required; filled by
    /// newGame.
    /// </summary>
    protected int[] idAch = new int[26];

    /// <summary>
    /// Registers the first SaveValue as instance; a second construction returns early, so Instance
    /// keeps the first object.
    /// </summary>
    public SaveValue()
    {
        if (instance != null)
        {
            return;
        }
        else
            instance = this;
    }
    
    void Start()
    {
    }

    void Update()
    {
      
    }

    /// <summary>
    /// Must run before saveUserData or newGame touch the user store: it puts 100 default LevelInfo
    /// entries and 25-slot achievement arrays in place, the sizes every loop below indexes.
    /// </summary>
    public void loadVariable()
    {
        userDataSaveLoad._DataUser.dataAllLevel.dataLevelInfo = new List<UserDataStructure.DataUser.AllLevel.LevelInfo>(); 
        for (int i = 0; i < 100; i++)
        {
            userDataSaveLoad._DataUser.dataAllLevel.dataLevelInfo.Add(new UserDataStructure.DataUser.AllLevel.LevelInfo());    
        }
        userDataSaveLoad._DataUser.dataAchievement.achieve = new bool[25];
        userDataSaveLoad._DataUser.dataAchievement.current = new int[25];
    }

    /// <summary>
    /// Copies settings from the global store into fields; Username is taken by reference, not
    /// copied.
    /// </summary>
    public void loadGlobalSetting()
    {
        isFullScreen = gameDataSaveLoad._DataGame.FullScreenMode;
        music = gameDataSaveLoad._DataGame.music;
        sound = gameDataSaveLoad._DataGame.sound;
        volMusic = gameDataSaveLoad._DataGame.musicVolume;
        volSound = gameDataSaveLoad._DataGame.soundVolume;
        userName = gameDataSaveLoad._DataGame.Username;
        lastUser = gameDataSaveLoad._DataGame.lastUser;
    }

    /// <summary>
    /// Function: to create new game setting
    /// </summary>
    public void newGame()
    {

        //Achievement
        required[0] = 1;
        // An achievement is met when its counter reaches this target, for example index 24 needs
        // 200 checkRequired calls and index 0 needs one.
        required[1] = 5;
        required[2] = 5;
        required[3] = 1;
        required[4] = 5;
        required[5] = 5;
        required[6] = 1;
        required[7] = 1;
        required[8] = 1;
        required[9] = 1;
        required[10] = 1;
        required[11] = 1;
        required[12] = 1;
        required[13] = 1;
        required[14] = 5;
        required[15] = 10;
        required[16] = 5;
        required[17] = 1;
        required[18] = 1;
        required[19] = 20;
        required[20] = 5;
        required[21] = 10;
        required[22] = 20;
        required[23] = 5;
        required[24] = 200;

        // The loop starts at 1, so idAch[0] keeps 0, and idAch[k] is k-1 for the rest, for example
        // idAch[1] is 0, idAch[7] is 6 and idAch[25] is 24.
        for (int i = 1; i < idAch.Length; i++)
        {
            idAch[i] = i-1;
        }

        userDataSaveLoad._DataUser = null;

        //ambil unlocked 
        unlockedLevel = userDataSaveLoad._DataUser.dataAllLevel.unlocked;
        gotNewAch = userDataSaveLoad._DataUser.dataAllLevel.new_ach;
        // A stored 0 is treated as level 1 being open.
        if (unlockedLevel == 0) unlockedLevel = 1;

        lastLevel = userDataSaveLoad._DataUser.dataAllLevel.lastLevelPlay;

        // Pulls each level's stored star, score and played flag into the arrays, relying on the
        // 100 entries loadVariable creates.
        for (int i = 0; i < 100; i++)
        {
            star[i] = userDataSaveLoad._DataUser.dataAllLevel.dataLevelInfo[i].star;
            score[i] = userDataSaveLoad._DataUser.dataAllLevel.dataLevelInfo[i].score;
            sudahMain[i] = userDataSaveLoad._DataUser.dataAllLevel.dataLevelInfo[i].sudahMain;
        }

        // Restores the 25 achievement flags and counters.
        for (int i = 0; i < 25; i++)
        {
            achieve[i] = userDataSaveLoad._DataUser.dataAchievement.achieve[i];
            current[i] = userDataSaveLoad._DataUser.dataAchievement.current[i];
        }
    }

    #region SAVE DATA
    // CURRENT STAR AND CURRENT SCORE
    public void currentValue(int level, int getStar, float sec)
    {
        // The score is getStar times 1000 plus a time bonus that falls in 30-second steps, 3000 at
        // 30 s or less and 250 less per step down to 500 at 330 s, then 200, 100, and 50 past 390
        // s; bounds are inclusive, so 3 stars in 45 s gives 3000 + 2750 = 5750. Only lastStar and
        // lastScore change, and nothing is saved.
        lastStar = getStar;
        if (sec <= 30)
            lastScore = getStar * 1000 + 3000;
        else if (sec <= 60)
            lastScore = getStar * 1000 + 2750;
        else if (sec <= 90)
            lastScore = getStar * 1000 + 2500;
        else if (sec <= 120)
            lastScore = getStar * 1000 + 2250;
        else if (sec <= 150)
            lastScore = getStar * 1000 + 2000;
        else if (sec <= 180)
            lastScore = getStar * 1000 + 1750;
        else if (sec <= 210)
            lastScore = getStar * 1000 + 1500;
        else if (sec <= 240)
            lastScore = getStar * 1000 + 1250;
        else if (sec <= 270)
            lastScore = getStar * 1000 + 1000;
        else if (sec <= 300)
            lastScore = getStar * 1000 + 750;
        else if (sec <= 330)
            lastScore = getStar * 1000 + 500;
        else if (sec <= 360)
            lastScore = getStar * 1000 + 200;
        else if (sec <= 390)
            lastScore = getStar * 1000 + 100;
        else
            lastScore = getStar * 1000 + 50;


    }

    /// <summary>
    /// Level is 1-based, so level 1 writes star[0] and a level outside 1 to 100 throws
    /// IndexOutOfRangeException; the earlier value is overwritten, then the whole user store is
    /// saved.
    /// </summary>
    public void setValueStar(int level, int getStar)
    {

        star[level - 1] = getStar;
        saveUserData();
    }

    public void setValueScore(int level, int getStar, float sec)
    {

        // Uses the same brackets as currentValue and overwrites any earlier score rather than
        // keeping the best, for example level 5 with 2 stars in 400 s stores score[4] = 2000 + 50
        // = 2050.
        if (sec <= 30)
            score[level - 1] = getStar * 1000 + 3000;
        else if (sec <= 60)
            score[level - 1] = getStar * 1000 + 2750;
        else if (sec <= 90)
            score[level - 1] = getStar * 1000 + 2500;
        else if (sec <= 120)
            score[level - 1] = getStar * 1000 + 2250;
        else if (sec <= 150)
            score[level - 1] = getStar * 1000 + 2000;
        else if (sec <= 180)
            score[level - 1] = getStar * 1000 + 1750;
        else if (sec <= 210)
            score[level - 1] = getStar * 1000 + 1500;
        else if (sec <= 240)
            score[level - 1] = getStar * 1000 + 1250;
        else if (sec <= 270)
            score[level - 1] = getStar * 1000 + 1000;
        else if (sec <= 300)
            score[level - 1] = getStar * 1000 + 750;
        else if (sec <= 330)
            score[level - 1] = getStar * 1000 + 500;
        else if (sec <= 360)
            score[level - 1] = getStar * 1000 + 200;
        else if (sec <= 390)
            score[level - 1] = getStar * 1000 + 100;
        else
            score[level - 1] = getStar * 1000 + 50;

       
        saveUserData();
    }

    #endregion

    #region CURRENT VALUE SYSTEM

    public void checkRequired(int idx)
    {
        // The counter keeps rising after the achievement is met, but only the call that first
        // meets the target saves; with required[1] at 5, the fifth call with idx 1 sets achieve[1]
        // and raises checkResult.
        current[idx]++;


        if (current[idx] >= required[idx] && !achieve[idx])
        {
            if (!achieve[idx])
                checkResult = true;
            achieve[idx] = true;
            saveUserData();
        }

     
    }

    #endregion

    #region SaveData

    public void saveUserData()
    {
        // Either copies in-memory progress into the user store or, when resetGame is set, wipes
        // both to defaults; either way the store is then written by userDataSaveLoad.Save.
        isSaveCompleted = false;
        // LevelInfo is a struct, so each list assignment below stores a copy and reusing this one
        // local does not make the 100 entries share state.
        UserDataStructure.DataUser.AllLevel.LevelInfo levelInfo;
        levelInfo = new UserDataStructure.DataUser.AllLevel.LevelInfo();

        if (!resetGame)
        {
            userDataSaveLoad._DataUser.dataAllLevel.unlocked = unlockedLevel;
            userDataSaveLoad._DataUser.dataAllLevel.lastLevelPlay = lastLevel;
            userDataSaveLoad._DataUser.dataAllLevel.new_ach = gotNewAch;
            for (int i = 0; i < 100; i++)
            {
                levelInfo.level = i + 1;
                levelInfo.score = score[i];
                levelInfo.star = star[i];
                levelInfo.sudahMain = false;
                levelInfo.sudahMain = sudahMain[i];
                // The level recorded as last played is marked played in both the array and the
                // stored entry, for example lastLevel 3 sets sudahMain[2].
                if (!levelInfo.sudahMain && (i + 1) == lastLevel)
                {
                    levelInfo.sudahMain = sudahMain[i] = true;

                }
                userDataSaveLoad._DataUser.dataAllLevel.dataLevelInfo[i] = levelInfo;
                
            }
            for (int i = 0; i < 25; i++)
            {
                userDataSaveLoad._DataUser.dataAchievement.achieve[i] = achieve[i];
                userDataSaveLoad._DataUser.dataAchievement.current[i] = current[i];
            }
        }
        else
        {
            // Cleared first so the wipe happens once; the next call copies normally.
            resetGame = false;
            // Reset leaves level 1 open and no last level, the same values the DataUser
            // constructor sets.
            userDataSaveLoad._DataUser.dataAllLevel.unlocked = unlockedLevel = 1;
            userDataSaveLoad._DataUser.dataAllLevel.lastLevelPlay = lastLevel = 0;
            for (int i = 0; i < 100; i++)
            {
                levelInfo.level = i + 1;
                score[i] = levelInfo.score = 0;
                star[i] = levelInfo.star = 0;
                sudahMain[i] = levelInfo.sudahMain = false;

                userDataSaveLoad._DataUser.dataAllLevel.dataLevelInfo[i] = levelInfo;
            }
            for (int i = 0; i < 25; i++)
            {
                achieve[i] = userDataSaveLoad._DataUser.dataAchievement.achieve[i] = false;
                current[i] = userDataSaveLoad._DataUser.dataAchievement.current[i] = 0;
            }
        }

        // isSaveCompleted turns true only after Save returns.
        userDataSaveLoad.Save();
        isSaveCompleted = true;
    }

    public void saveGlobalVariable()
    {
        // Writes the fields back into the global store and saves it; TimeBombActive is taken from
        // GlobalInstance rather than from this class.
        isSaveCompleted = false;
        gameDataSaveLoad._DataGame.TimeBombActive = GlobalInstance.Instance.TimeBombActive;
        gameDataSaveLoad._DataGame.FullScreenMode = isFullScreen;
        gameDataSaveLoad._DataGame.music = music;
        gameDataSaveLoad._DataGame.sound = sound;
        gameDataSaveLoad._DataGame.musicVolume = volMusic;
        gameDataSaveLoad._DataGame.soundVolume = volSound;
        gameDataSaveLoad._DataGame.lastUser = lastUser;
        gameDataSaveLoad._DataGame.Username = userName;
        gameDataSaveLoad.Save();
        isSaveCompleted = true;
    }

    #endregion

    #region PROPERTIES

    /// <summary>
    /// Creates a SaveValue on first access; the constructor stores itself in instance, so the
    /// discarded new expression still leaves instance set.
    /// </summary>
    public static SaveValue Instance
    {
        get
        {
            if (instance == null)
            {
                new SaveValue();
            }

            return instance;
        }
    }

    /// <summary>
    /// These three setters save the user store on every assignment; all setters further down change
    /// memory only.
    /// </summary>
    public int UnlockedLevel
    {
        get { return unlockedLevel; }
        set { unlockedLevel = value; saveUserData(); }
    }

    public int LastLevelPlay
    {
        get { return lastLevel; }
        set { lastLevel = value; saveUserData(); }
    }

    public bool GotNewAch
    {
        get { return gotNewAch; }
        set { gotNewAch = value; saveUserData(); }
    }

    public int LastScore
    {
        get { return lastScore; }
        set { lastScore = value; }
    }

    public int LastStar
    {
        get { return lastStar; }
        set { lastStar = value; }
    }


    /// <summary>
    /// Score and Star hand out the live arrays, so writes through them are what saveUserData
    /// stores, and a replacement array needs at least 100 slots for the save loops.
    /// </summary>
    public int[] Score
    {
        get { return score; }
        set { score = value; }
    }

    public int[] Star
    {
        get { return star; }
        set { star = value; }
    }

    public bool[] SudahMain
    {
        get { return sudahMain; }
    }

    /// <summary>
    /// Returns the array itself, so writes to it change the id mapping for every caller.
    /// </summary>
    public int[] IDAch
    {
        get { return idAch; }
        set { idAch = value; }
    }

    public bool AchieveResult
    {
        get { return checkResult; }
        set { checkResult = value; }
    }

    
    //get semua variable achievement
    public bool[] ACHIEVEMENT
    {
        get { return achieve; }
    }

    public List<string> USERNAME
    {
        get { return userName; }
        set { userName = value; }
    }

    public string LASTUSER
    {
        get { return lastUser; }
        set { lastUser = value; }
    }

    public bool FULLSCREEEN
    {
        get { return isFullScreen; }
        set { isFullScreen = value; }
    }

    public float MusicVolume
    {
        get { return volMusic; }
        set { volMusic = value; }
    }

    public float SoundVolume
    {
        get { return volSound; }
        set { volSound = value; }
    }

    public bool MUSIC
    {
        get { return music; }
        set { music = value; }
    }

    public bool SOUND
    {
        get { return sound; }
        set { sound = value; }
    }

    public bool IN_DEMO
    {
        get { return inDemo; }
        set { inDemo = value; }
    }

    public GameObject TIME_NOW
    {
        get { return time_now; }
        set { time_now = value; }
    }

    /// <summary>
    /// Setting true makes the next saveUserData call wipe all progress and achievements.
    /// </summary>
    public bool RESETGAME
    {
        get { return resetGame; }
        set { resetGame = value; }
    }


    #endregion
}
