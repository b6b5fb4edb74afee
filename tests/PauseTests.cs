/*
 * Tests of moving with the keyboard, zooming, the HUD buttons and the pause menu inside a level.
 * Levels are opened with the At helper brought in from Play. The checks read what "look" prints,
 * Time.timeScale, the controller's fields and the two save files. A key command with a number
 * holds the key for that many seconds; the pig keeps walking cell by cell while it is held.
 */
using UnityEngine;
using Xunit;
using static Play;

public class PauseTests
{
    [Fact]
    public void ArrowKeysWalkOneCellKeepWalkingWhileHeldAndWinThroughTheDoor()
    {
        Play p = At(1);
        p.Do(PastTutorial);
        // Left from column 0 is the board's edge, so the pig stays at (-383, 1).
        Assert.Contains("swine (-383, 1)", p.Do("key left\nwait 1.5\nlook"));     // the board's edge
        Assert.Contains("swine (-255, 1)", p.Do("key right\nwait 1.5\nlook"));
        // Holding right for 3.1 s moves the pig five cells, from x -255 to 385.
        Assert.Contains("swine (385, 1)", p.Do("key right 3.1\nwait 1.5\nlook"));  // five cells, past the hostage
        // One more right takes the pig to the door at x 470, which wins and shows the result
        // panel.
        string shown = p.Do("key right\nwait 10\nlook");
        Assert.Contains("replay-score(Clone)", shown);
        Assert.Contains("<level>1</level><star>1</star>", p.File("GameData - Bob.txt"));
    }

    [Fact]
    public void AnArrowIntoAWallIsBlocked()
    {
        Play p = At(4);     // level 4: the pig at (2,0), a small wall at (2,4)
        // After up, the pig is in row 1; right for 2.2 s walks it to column 4, x 129. The down key
        // then points at the wall cell (2,4), so the pig stays put.
        Assert.Contains("swine (129, 129)", p.Do("key up\nwait 1\nkey right 2.2\nwait 1.5\nlook"));
        Assert.Contains("swine (129, 129)", p.Do("key down\nwait 1.5\nlook"));
    }

    [Fact]
    public void TheZoomButtonAndTheZKeyShowTheWholeBigBoard()
    {
        Play p = At(3);
        string shown = p.Do("look");
        Assert.Contains("zoomBut (460, -345)", shown);
        Assert.Contains("camera (-192, 66) size 384", shown);
        // While zoomBut is held the camera is centred with size 575; releasing it restores the
        // camera that follows the pig.
        Assert.Contains("camera (0, 0) size 575", p.Do("down zoomBut\nwait 1\nlook"));
        Assert.Contains("camera (-192, 66) size 384", p.Do("up\nwait 1\nlook"));
        // z held: what the host's "key z S" does, with a look while it is held
        UnityEngine.Player.KeyDown("z");
        Assert.Contains("camera (0, 0) size 575", p.Do("wait 1\nlook"));
        UnityEngine.Player.KeyUp("z");
        Assert.Contains("camera (-192, 66) size 384", p.Do("wait 1\nlook"));
    }

    [Fact]
    public void TheZoomButtonsInputDelegateHearsEachClickOnce()
    {
        Play p = At(3);
        int taps = 0;
        // A delegate that counts only TAP events; a single click must reach it exactly once.
        Controller().zoomBut.SetInputDelegate((ref POINTER_INFO ptr) => { if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) taps++; });
        p.Do("click zoomBut\nwait 1");
        Assert.Equal(1, taps);
    }

    [Fact]
    public void TheHudButtonsStayAtTheirScreenPlacesAndAnswerOnlyWhileTheUICameraShowsThem()
    {
        Play p = At(3);
        // the camera follows the pig to (192, 66): menuBut's screen place is its world (652, 411), refreshBut's (562, 411)
        Assert.Contains("camera (192, 66) size 384", p.Do("key right 4.5\nwait 2\nlook"));
        // This press lands on menuBut's place on screen and pauses the game, so time stops and
        // menuBut is hidden.
        string paused = p.Do("click 652 411\nwait 0.5\nlook");
        Assert.Equal(0f, Time.timeScale);
        Assert.DoesNotContain("  menuBut", paused);
        // The click on refreshBut's place during the pause does nothing; after continue the pig
        // finishes its walk to (320, 66).
        string shown = p.Do("click 562 411\nclick continueBut(Clone)\nwait 4\nlook");
        Assert.Contains("swine (320, 66)", shown);
        Assert.Contains("menuBut (460, 345)", shown);
        // Once the game is running again the same click does reach refreshBut and puts the pig
        // back at its start.
        Assert.Contains("swine (-576, 66)", p.Do("click 562 411\nwait 3\nlook"));
    }

    [Fact]
    public void PauseStopsTimeAndShowsTheBestScoreAndContinueResumes()
    {
        Play p = At(1);
        p.Do(PastTutorial + "\n" + WinLevel1 + "\nwait 10\nclick replay-score(Clone)\nwait 3");
        // After a win and a replay, the pause comes 0.8 s into a walk so the pig stops partway
        // along the path.
        p.Do("down swine\nmove -255 1\nmove -127 1\nmove -127 129\nmove 1 129\nup\nwait 0.8\nclick menuBut");
        string paused = p.Do("look");
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("text40(Clone) (-195, 250) text \"Best Score :\"", paused);
        Assert.Contains("text70(Clone) (55, 250) text \"4000\"", paused);
        // The 25 characters after "  swine (" hold the pig's coordinates; three seconds later they
        // are unchanged because timeScale is 0.
        string pig = paused.Substring(paused.IndexOf("  swine ("), 25);
        Assert.Contains(pig, p.Do("wait 3\nlook"));
        string shown = p.Do("click continueBut(Clone)\nwait 4\nlook");
        // Continue lets the walk finish on the path's last cell, (1, 129).
        Assert.Contains("swine (1, 129)", shown);
        Assert.DoesNotContain("continueBut", shown);
    }

    [Fact]
    public void SkipLevelLoadsTheNextLevelAndUnlocksIt()
    {
        Play p = At(1);
        string shown = p.Do(PastTutorial + "\nclick menuBut\nclick skipLevelBut(Clone)\nwait 3\nlook");
        Assert.Contains("text \"2\"", shown);
        Assert.Contains("trap(Clone) (-127, 1)", shown);
        Assert.DoesNotContain("skipLevelBut", shown);
        // Skipping from level 1 saves unlocked 3 and last played 2.
        Assert.Contains("<unlocked>3</unlocked><lastLevelPlay>2</lastLevelPlay>", p.File("GameData - Bob.txt"));
    }

    [Fact]
    public void SkippingFromTheBigBoardShowsTheSmallBoardWhole()
    {
        Play p = At(3);
        // Skipping from level 3 to level 4 resets the camera to the whole small board.
        Assert.Contains("camera (0, 0) size 384", p.Do("click menuBut\nclick skipLevelBut(Clone)\nwait 3\nlook"));
        string shown = p.Do("down swine\nmove -255 1\nup\nwait 2\nlook");
        Assert.Contains("swine (-255, 1)", shown);
        Assert.Contains("camera (0, 0) size 384", shown);
    }

    [Fact]
    public void SkipLevelIsDisabledAtLevel100()
    {
        Play p = At(100);
        // At level 100 skipLevelBut shows frame 2, and a click on it neither changes the level nor
        // resumes time.
        Assert.Contains("skipLevelBut(Clone) (-192, 116) frame 2", p.Do("click menuBut\nwait 0.1\nlook"));
        Assert.Contains("skipLevelBut(Clone) (-192, 116) frame 2", p.Do("click skipLevelBut(Clone)\nwait 3\nlook"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("<lastLevelPlay>100</lastLevelPlay>", p.File("GameData - Bob.txt"));
    }

    [Theory]
    [InlineData("selectLevelBut(Clone)", "InLevelSelect")]
    [InlineData("mainMenuBut(Clone)", "Main - Screen")]
    public void SelectLevelAndMainMenuLeaveTheLevel(string button, string scene)
    {
        Play p = At(2);
        p.Do("click menuBut\nclick " + button + "\nwait 3");
        Assert.Equal(scene, p.Scene);
    }

    [Fact]
    public void InGameOptionsAndAchievementsChangeAndSaveTheSettings()
    {
        Play p = At(2);
        p.Do("click menuBut\nclick optionBut(Clone)\nwait 0.5\nclick music(Clone)\nwait 0.5");
        Assert.Contains("<music>false</music>", p.File("GameDataPTB.txt"));
        Assert.Equal(0f, Music());
        // The in-level bars are centred at x 60, y 170 and 85, and are 200 wide: 110 gives 0.75
        // and 10 gives 0.25.
        p.Do("click music(Clone)\nwait 0.5\nclick 110 170\nclick 10 85\nclick sound(Clone)\nwait 0.5");  // the bars (60, 170/85), 200 wide
        string data = p.File("GameDataPTB.txt");
        Assert.Contains("<music>true</music>", data);
        Assert.Contains("<musicVolume>0.75</musicVolume>", data);
        // The test expects the in-level music source at the setting divided by 1.67.
        Assert.Equal(0.75f / 1.67f, Music(), 4);
        Assert.Contains("<soundVolume>0.25</soundVolume>", data);
        Assert.Contains("<sound>false</sound>", data);
        p.Do("click sound(Clone)\nwait 0.5\nclick boxFullScreen(Clone)\nwait 0.5");
        Assert.Contains("<sound>true</sound>", p.File("GameDataPTB.txt"));
        Assert.Contains("<FullScreenMode>false</FullScreenMode>", p.File("GameDataPTB.txt"));
        Assert.False(Screen.fullScreen);
        string ach = p.Do("click achievement(Clone)\nwait 0.5\nlook");
        Assert.Contains("title (0, -60) text \"Meet Oin - Oink\"", ach);
        Assert.Equal(25, System.Text.RegularExpressions.Regex.Matches(ach, "  title ").Count);
        // The first back closes only the achievement list and leaves the options open; the second
        // closes the options and returns to the pause menu.
        string shown = p.Do("click back(Clone)\nwait 0.5\nlook");
        Assert.DoesNotContain("Achievement1", shown);
        Assert.Contains("music(Clone)", shown);
        shown = p.Do("click back(Clone)\nwait 0.5\nlook");
        Assert.DoesNotContain("Option-BG", shown);
        Assert.Contains("continueBut(Clone)", shown);
    }

    static float Music()
    {
        return GameObject.Find("BGM-Game(Clone)").GetComponent<AudioSource>().volume;
    }
}
