/*
 * Drives the game through a Play host with script commands (click, wait, down/move/up, key, look)
 * and checks the current scene, the text that "look" prints, the saved XML files and
 * GlobalInstance fields. WithProfile writes a settings file and, when asked, a user file into a
 * fresh temporary folder before the Play starts, so the game reads them when it launches.
 * AtLevelSelect builds on WithProfile to open the level select on a known page. The level-100 test
 * walks a full board and reads the achievement flags back from the saved file.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LevelSelectTests
{
    // the settings with NAME as the last profile and, when played > 0, its user file: levels 1..played played
    // (stars = level % 4, or three stars and a score each for an expert), the next one unlocked, the last played = played;
    // then through the splash to the main screen
    static Play WithProfile(string name, int played, bool expert = false)
    {
        // Each call gets its own folder (a GUID in "N" form, 32 hex digits), so no two tests read
        // or overwrite each other's saves.
        string data = Path.Combine(Path.GetTempPath(), "ptb-test-" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(data);
        // The profile name appears twice, as lastUser and as the only Username entry. The file is
        // written before the Play is built, so the game finds it at start.
        File.WriteAllText(Path.Combine(data, "GameDataPTB.txt"), "<?xml version=\"1.0\" encoding=\"utf-8\"?><DataGame><FirstPlayDate>2013.1.10</FirstPlayDate><TimeBombActive>false</TimeBombActive><FullScreenMode>true</FullScreenMode><music>true</music><sound>true</sound><musicVolume>0.5</musicVolume><soundVolume>0.75</soundVolume><lastUser>" + name + "</lastUser><Username><string>" + name + "</string></Username></DataGame>");
        // With played = 0 no user file is written, and the game has to create one itself; the
        // empty-profile test counts 100 LevelInfo entries in that new file.
        if (played > 0)
        {
            // Trace for played = 20, not expert: level 15 gets 15 % 4 = 3 stars, level 20 gets 0,
            // and levels 21..100 get 0 stars, score 0 and sudahMain false. As an expert, each
            // played level gets 3 stars and 6000.
            string levels = string.Concat(Enumerable.Range(1, 100).Select(i => "<LevelInfo><level>" + i + "</level><star>" + (i > played ? 0 : expert ? 3 : i % 4) + "</star><score>" + (expert && i <= played ? 6000 : 0) + "</score><sudahMain>" + (i <= played ? "true" : "false") + "</sudahMain></LevelInfo>"));
            // unlocked = played + 1 opens exactly the level after the last one played. Both
            // achievement lists hold 25 entries, the same count the new-profile test expects the
            // game to write.
            File.WriteAllText(Path.Combine(data, "GameData - " + name + ".txt"), "<?xml version=\"1.0\" encoding=\"utf-8\"?><DataUser><dataAllLevel><unlocked>" + (played + 1) + "</unlocked><lastLevelPlay>" + played + "</lastLevelPlay><new_ach>false</new_ach><dataLevelInfo>" + levels + "</dataLevelInfo></dataAllLevel><dataAchievement><achieve>" + string.Concat(Enumerable.Repeat("<boolean>false</boolean>", 25)) + "</achieve><current>" + string.Concat(Enumerable.Repeat("<int>0</int>", 25)) + "</current></dataAchievement></DataUser>");
        }
        Play p = new Play(data: data);
        // Sixteen seconds carries the game past the splash; AtMainScreen in MainScreenTests checks
        // for the main screen after the same wait.
        p.Do("wait 16");
        return p;
    }

    // Ann has played levels 1..20: the level select opens on page 2 (levels 13..36)
    static Play AtLevelSelect()
    {
        Play p = WithProfile("Ann", 20);
        p.Do("click play(Clone)\nwait 2");
        return p;
    }

    /// <summary>
    /// The x of parentSet tells which page is showing. The tests expect steps of 1024: 0 for page
    /// 1, -1024 for page 2, -2048 for page 3.
    /// </summary>
    static float Page()
    {
        return GameObject.Find("parentSet").transform.position.x;
    }

    [Fact]
    public void PlayWithNoProfileAsksTheNameThenTheStoryLeadsToTheLevelSelect()
    {
        // A Play with no data argument starts with no profile, so the first click on play opens a
        // name field rather than the level select.
        Play p = new Play();
        p.Do("wait 16\nclick play(Clone)\nwait 2");
        Assert.NotNull(GameObject.Find("textField(Clone)"));
        p.Do("type Bob\nkey return\nwait 3");
        Assert.Equal("AnimPembuka", p.Scene);
        string user = p.File("GameData - Bob.txt");
        Assert.Equal(100, Regex.Matches(user, "<LevelInfo>").Count);
        Assert.Equal(25, Regex.Matches(user, "<boolean>").Count);
        string o = p.Do("key space\nwait 2");
        // Carriage returns are removed so the check holds whatever line ending the output uses.
        Assert.Contains("scene: Loading - Screen\nscene: InLevelSelect", o.Replace("\r", ""));
        Assert.Equal(2, GlobalInstance.Instance.MODE);
    }

    [Fact]
    public void PlayWithAProfileThatPlayedNothingShowsTheStoryAClickSkipsIt()
    {
        Play p = WithProfile("Cyd", 0);
        p.Do("click play(Clone)\nwait 2");
        Assert.Equal("AnimPembuka", p.Scene);
        Assert.Equal(100, Regex.Matches(p.File("GameData - Cyd.txt"), "<LevelInfo>").Count);
        // A click anywhere, here the centre, ends the story scene early.
        p.Do("click 0 0\nwait 2");
        Assert.Equal("InLevelSelect", p.Scene);
        Assert.Equal(2, GlobalInstance.Instance.MODE);
    }

    [Fact]
    public void PlayWithAProfileThatPlayedGoesStraightToTheLevelSelect()
    {
        Play p = WithProfile("Ann", 20);
        string o = p.Do("click play(Clone)\nwait 2");
        Assert.DoesNotContain("AnimPembuka", o);
        Assert.Equal("InLevelSelect", p.Scene);
    }

    [Fact]
    public void PlayWithAUserFileCutShortLeavesTheFileAsItWas()
    {
        Play p = WithProfile("Ann", 20);
        // The first 500 characters end inside the XML. The assert then checks that opening the
        // level select neither repairs nor rewrites the broken file.
        string cut = p.File("GameData - Ann.txt").Substring(0, 500);
        File.WriteAllText(Path.Combine(p.Data, "GameData - Ann.txt"), cut);
        p.Do("click play(Clone)\nwait 2");
        Assert.Equal(cut, p.File("GameData - Ann.txt"));
    }

    [Fact]
    public void UnlockedBoxesCarryNumberAndStarsOnThePageOfTheLastLevelPlayed()
    {
        Play p = AtLevelSelect();
        // Last played 20 falls on page 2, which the test places at -1024.
        Assert.Equal(-1024f, Page());
        string look = p.Do("look");
        // Frames as these three checks expect them: num's frame is the level minus 1 (15 → 14, 21
        // → 20), and the star frame is the stars minus 1 (3 → 2). The box frame is 1 for a played
        // level, 2 for the first unplayed one and 0 for a locked one.
        Assert.Contains("boxLevel(Clone) (0, 200) frame 1\n  num(Clone) (0, 200) frame 14\n  star(Clone) (0, 200) frame 2", look); // level 15, 3 stars
        Assert.Contains("boxLevel(Clone) (150, 80) frame 2\n  num(Clone) (150, 80) frame 20\n", look);                // level 21, unplayed
        Assert.Contains("boxLevel(Clone) (300, 80) frame 0\n  boxLevel", look);                                       // level 22, locked
    }

    [Fact]
    public void PrevNextAndADragOfMoreThan150SlideOnePage()
    {
        Play p = AtLevelSelect();
        p.Do("click next(Clone)\nwait 2");
        Assert.Equal(-2048f, Page());
        // A drag of 100 units is under the 150 threshold, so the page springs back. The next drag
        // of 200 moves right and slides back one page, from -2048 to -1024.
        p.Do("down 0 -350\nmove 100 -350\nup\nwait 2");
        Assert.Equal(-2048f, Page());
        p.Do("down 0 -350\nmove 200 -350\nup\nwait 2");
        Assert.Equal(-1024f, Page());
        p.Do("click prev(Clone)\nwait 2");
        // One prev from page 2 brings x back to 0.
        Assert.Equal(0f, Page());
    }

    [Fact]
    public void TheCategoryTutorialClosesWithItsButton()
    {
        Play p = AtLevelSelect();
        p.Do("click next(Clone)\nwait 2");
        // Turning to the next page brings up a tutorial panel whose close button sits at (350,
        // 250).
        Assert.Contains("btnClose(Clone) (350, 250)", p.Do("look"));
        p.Do("click 350 250\nwait 1");
        Assert.DoesNotContain("btnClose(Clone) (350, 250)", p.Do("look"));
    }

    [Fact]
    public void AnUnlockedBoxLoadsTheLevelThroughTheLoadingScreen()
    {
        Play p = AtLevelSelect();
        // (0, 200) is where the level-15 box was drawn in the page-2 layout checked above.
        string o = p.Do("click 0 200\nwait 1");
        Assert.Contains("change to Level - 15\nscene: Loading - Screen\n", o.Replace("\r", ""));
        Assert.Contains("PushTheBox - Game", o); // its scene loads, or says it cannot yet
        Assert.Equal("PushTheBox - Game", GlobalInstance.Instance.SCENEAFTER);
        Assert.Equal(15, GlobalInstance.Instance.LEVELSELECTED);
    }

    [Fact]
    public void ALockedBoxDoesNothing()
    {
        Play p = AtLevelSelect();
        string o = p.Do("click 300 80\nwait 1");
        // Empty output means the click logged neither a level change nor a scene change.
        Assert.Equal("", o);
        Assert.Equal("InLevelSelect", p.Scene);
        // LEVELSELECTED keeps its starting value of 0 when a locked box is pressed.
        Assert.Equal(0, GlobalInstance.Instance.LEVELSELECTED);
    }

    [Fact]
    public void BackReturnsToTheMainScreen()
    {
        Play p = AtLevelSelect();
        p.Do("click back(Clone)\nwait 2");
        Assert.Equal("Main - Screen", p.Scene);
    }

    [Fact]
    public void ClearingLevel100AfterAllTheOthersGivesTheLastAchievementsAndTheEnding()
    {
        // An expert profile with 99 levels played: every level so far has 3 stars and 6000 points,
        // and level 100 is unlocked.
        Play p = WithProfile("Ann", 99, true);
        // After the level select opens on the last level's page, (300, -280) is the box that
        // starts level 100.
        p.Do("click play(Clone)\nwait 3\nclick 300 -280\nwait 4");
        // level 100, a big board (cell (row, col) at x = -576 + 128 col, y = 450 - 128 row): a hostage, the spring (3,3)
        // over the holes, the box (3,7) pushed, two hostages, the door right of (7,9)
        p.Do("down swine\nmove -576 194\nmove -576 322\nmove -448 322\nmove -448 194\nmove -320 194\nmove -320 66\nmove -192 66\nup\nwait 8");
        // The last move, to x 670, goes past column 9 (x 576) to the door on the right. The
        // 28-second wait covers the walk, the result panel and the ending.
        string shown = p.Do("down swine\nmove 192 66\nmove 320 66\nmove 320 -62\nmove 320 -190\nmove 448 -190\nmove 448 -318\nmove 448 -446\nmove 576 -446\nmove 670 -446\nup\nwait 28\nlook");
        Assert.Equal(3, Regex.Matches(shown, "star-score\\(Clone\\)").Count);
        Assert.Contains("ending(Clone) (0, 385)", shown);
        string user = p.File("GameData - Ann.txt");
        Assert.Contains("<unlocked>100</unlocked>", user);
        // Each boolean is mapped to its index when it is "true" and to -1 otherwise. After
        // filtering, only achievements 3, 7 and 13 are earned, because the profile file started
        // with all 25 false.
        Assert.Equal(new[] { 3, 7, 13 }, Regex.Matches(user, "<boolean>(\\w+)</boolean>").Select((m, i) => m.Groups[1].Value == "true" ? i : -1).Where(i => i >= 0));
        // Clicking blur2 dismisses the ending and returns to the level select.
        p.Do("click blur2\nwait 3");
        Assert.Equal("InLevelSelect", p.Scene);
    }
}
