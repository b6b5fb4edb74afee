/*
 * Tests of the options screen and the screens it opens: credits, achievements and the progress
 * reset. Saved builds a data folder holding a profile with a known game history, and AtOptions or
 * AfterReset start a Play on it. Earned reads the achievement flags back from a user file. The
 * checks read the two XML files, the music volume and the "look" text.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class OptionsTests
{
    // a data folder as an earlier run left it: Bob is the last profile; his file has levels 1..4 played
    // (2 stars, 4500 points), level 5 unlocked, achievements 0 and 6 earned and a new-achievement mark
    static string Saved()
    {
        // A GUID folder per call keeps each test's saves apart.
        string data = Path.Combine(Path.GetTempPath(), "ptb-test-" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(data);
        File.WriteAllText(Path.Combine(data, "GameDataPTB.txt"), "<?xml version=\"1.0\" encoding=\"utf-8\"?><DataGame><FirstPlayDate>2013.1.10</FirstPlayDate><TimeBombActive>false</TimeBombActive><FullScreenMode>true</FullScreenMode><music>true</music><sound>true</sound><musicVolume>0.5</musicVolume><soundVolume>0.75</soundVolume><lastUser>Bob</lastUser><Username><string>Bob</string></Username></DataGame>");
        string levels = string.Concat(Enumerable.Range(1, 100).Select(i => "<LevelInfo><level>" + i + "</level><star>" + (i <= 4 ? 2 : 0) + "</star><score>" + (i <= 4 ? 4500 : 0) + "</score><sudahMain>" + (i <= 4 ? "true" : "false") + "</sudahMain></LevelInfo>"));
        // new_ach is true so the options screen shows its new-achievement mark. Achievements 0 and
        // 6 are earned, with progress count 1.
        File.WriteAllText(Path.Combine(data, "GameData - Bob.txt"), "<?xml version=\"1.0\" encoding=\"utf-8\"?><DataUser><dataAllLevel><unlocked>5</unlocked><lastLevelPlay>4</lastLevelPlay><new_ach>true</new_ach><dataLevelInfo>" + levels + "</dataLevelInfo></dataAllLevel><dataAchievement><achieve>" + string.Concat(Enumerable.Range(0, 25).Select(i => i == 0 || i == 6 ? "<boolean>true</boolean>" : "<boolean>false</boolean>")) + "</achieve><current>" + string.Concat(Enumerable.Range(0, 25).Select(i => i == 0 || i == 6 ? "<int>1</int>" : "<int>0</int>")) + "</current></dataAchievement></DataUser>");
        return data;
    }

    // through the splash and the main screen to the options
    static Play AtOptions(string data)
    {
        Play p = new Play(data: data);
        // Sixteen seconds passes the splash and reaches the main screen, then option opens the
        // options screen.
        p.Do("wait 16\nclick option(Clone)\nwait 2");
        Assert.Equal("Option - Screen", p.Scene);
        return p;
    }

    // the progress reset opened by name: the pig drawn through the three marks, then the options
    static Play AfterReset()
    {
        // Here the first argument opens the reset scene directly rather than the splash.
        Play p = new Play("resetGamePlay", Saved());
        // The pig is dragged through three marks in a row at y -150 (x -192, -64, 64), and the
        // final click releases it on the last mark.
        p.Do("wait 1\nclick Swine(Clone)\nmove -192 -150\nmove -64 -150\nmove 64 -150\nclick 64 -150\nwait 4");
        Assert.Equal("Option - Screen", p.Scene);
        return p;
    }

    static bool[] Earned(string userFile)
    {
        // Only the achieve block is searched, so the int entries in current are never counted. The
        // result has one entry per boolean, 25 for these files.
        return Regex.Matches(Regex.Match(userFile, "<achieve>(.*)</achieve>").Groups[1].Value, "<boolean>(\\w+)</boolean>").Select(m => m.Groups[1].Value == "true").ToArray();
    }

    static float MainMusic()
    {
        return GameObject.Find("BGM-Main(Clone)").GetComponent<AudioSource>().volume;
    }

    [Fact]
    public void TogglesSlidersAndFullScreenAreSavedAndBackGoesToTheMainScreen()
    {
        Play p = AtOptions(Saved());
        p.Do("click music(Clone)\nwait 1");
        Assert.Contains("<music>false</music>", p.File("GameDataPTB.txt"));
        Assert.Equal(0f, MainMusic());
        // With the bar centred at x 60 and 200 wide it spans -40..160, so a click at 110 gives
        // (110 + 40) / 200 = 0.75.
        p.Do("click music(Clone)\nwait 1\nclick 110 185");    // the music bar (60, 185), 200 wide: 3/4
        Assert.Contains("<music>true</music>", p.File("GameDataPTB.txt"));
        Assert.Contains("<musicVolume>0.75</musicVolume>", p.File("GameDataPTB.txt"));
        // The test expects the main-screen music source at the setting divided by 1.25: 0.75 /
        // 1.25 = 0.6.
        Assert.Equal(0.75f / 1.25f, MainMusic(), 4);
        // (10 + 40) / 200 = 0.25 on the sound bar; sound is then switched off, which its button
        // shows as frame 2.
        p.Do("click 10 105\nclick sound(Clone)\nwait 1");     // the sound bar (60, 105): 1/4, then sound off
        Assert.Contains("<soundVolume>0.25</soundVolume>", p.File("GameDataPTB.txt"));
        Assert.Contains("<sound>false</sound>", p.File("GameDataPTB.txt"));
        Assert.Contains("sound(Clone) (-150, 105) frame 2", p.Do("look"));
        p.Do("click boxFullScreen(Clone)\nwait 1");
        Assert.False(Screen.fullScreen);
        Assert.Contains("<FullScreenMode>false</FullScreenMode>", p.File("GameDataPTB.txt"));
        p.Do("click back(Clone)\nwait 2");
        Assert.Equal("Main - Screen", p.Scene);
    }

    [Fact]
    public void CreditsLoopUntilAClick()
    {
        Play p = AtOptions(Saved());
        p.Do("click credit(Clone)\nwait 5.5");
        Assert.Equal("Credit - Screen", p.Scene);
        // the panel's bring-in (1 s) has ended five times and is running again
        UIPanel panel = GameObject.Find("panel").GetComponent<UIPanel>();
        // m_transition on the panel's base class is private and read by reflection; a non-null
        // value means a bring-in is still running.
        Assert.NotNull(typeof(UIPanelBase).GetField("m_transition", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(panel));
        p.Do("click 0 0\nwait 1");
        Assert.Equal("Option - Screen", p.Scene);
    }

    [Fact]
    public void AchievementsShowTheirRowsAndStarsAndClearTheNewMark()
    {
        Play p = AtOptions(Saved());
        Assert.Contains("gotNew(Clone)", p.Do("look"));
        p.Do("click achievement(Clone)\nwait 2");
        Assert.Equal("Achievement - Screen", p.Scene);
        string look = p.Do("look");
        // Lines starting with two spaces are child lines in "look", so this counts 25 achievement
        // titles.
        Assert.Equal(25, Regex.Matches(look, "  title ").Count);
        Assert.Contains("title (0, -460) text \"30 minutes\"", look);
        Assert.Contains("description (0, -500) text \"Play the game for 30 minutes\"", look);
        // Only two stars have a nonzero frame, in row order, and they belong to the two earned
        // achievements.
        Assert.Equal(new[] { "1", "7" }, Regex.Matches(look, "star \\S+ \\S+ frame (\\d+)").Select(m => m.Groups[1].Value).Where(f => f != "0"));
        // Opening the achievements clears new_ach in the saved user file.
        Assert.Contains("<new_ach>false</new_ach>", p.File("GameData - Bob.txt"));
        p.Do("click back(Clone)\nwait 2");
        Assert.Equal("Option - Screen", p.Scene);
    }

    [Fact]
    public void DrawingThroughTheMarksResetsTheProfileAndReturnsToTheOptions()
    {
        Play p = AfterReset();
        string user = p.File("GameData - Bob.txt");
        Assert.Contains("<unlocked>1</unlocked>", user);
        Assert.DoesNotContain("<star>2</star>", user);
        Assert.DoesNotContain("<score>4500</score>", user);
        // After the reset, none of the 25 achievement flags is true.
        Assert.DoesNotContain(true, Earned(user));
        Assert.Contains("<lastUser>Bob</lastUser>", p.File("GameDataPTB.txt"));
    }

    [Fact]
    public void AfterTheResetTheOptionsShowAndSaveTheSettingsAndBackWelcomesTheProfile()
    {
        Play p = AfterReset();
        string shown = p.Do("look");
        Assert.Contains("music(Clone) (-150, 185) frame 0", shown);
        Assert.Contains("sound(Clone) (-150, 105) frame 0", shown);
        p.Do("click music(Clone)\nwait 1");
        // The music toggle after the reset writes the settings back whole: the other values from
        // Saved and the profile list are kept.
        Assert.Contains("<music>false</music><sound>true</sound><musicVolume>0.5</musicVolume><soundVolume>0.75</soundVolume><lastUser>Bob</lastUser><Username><string>Bob</string></Username>", p.File("GameDataPTB.txt"));
        Assert.Contains("text \"Welcome Bob!!\"", p.Do("click back(Clone)\nwait 2\nlook"));
        Assert.DoesNotContain("Exception", p.Out.ToString());
    }

    [Fact]
    public void ThirtyMinutesOfPlayEarnTheAchievement()
    {
        string data = Saved();
        // Both earned flags are cleared, so achievement 6 starts unearned; the current counts stay
        // as they were.
        File.WriteAllText(Path.Combine(data, "GameData - Bob.txt"), File.ReadAllText(Path.Combine(data, "GameData - Bob.txt")).Replace("<boolean>true</boolean>", "<boolean>false</boolean>"));
        Play p = AtOptions(data);
        // The waits so far are 16 + 2, so the total reaches 1793 seconds, just under 30 minutes
        // (1800). The next 10 seconds bring it to 1803.
        p.Do("wait 1775");
        Assert.False(Earned(p.File("GameData - Bob.txt"))[6]);
        p.Do("wait 10");
        Assert.True(Earned(p.File("GameData - Bob.txt"))[6]);
    }
}
