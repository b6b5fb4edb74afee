/*
 * Tests of the level scene. Each one opens a level through Play helpers brought in by "using
 * static Play" (Profile, At, PastTutorial, WinLevel1, Controller), moves the pig by a drawn path
 * or by arrow keys, and then checks what "look" prints, the fields of the Main_Script controller
 * and the saved user file. On the small board a cell (row, col) is drawn at x = -383 + 128·col, y
 * = 257 - 128·row; for example the pig's start (-383, 1) is cell (2, 0).
 */
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Play;

public class LevelTests
{

    [Fact]
    public void PickingALevelBuildsItAndSavesTheProgress()
    {
        Play p = Profile();
        // The new profile sees the story, which space skips; (-270, 200) is then the level-1 box
        // on the level select.
        p.Do("click play(Clone)\nwait 4\nkey space\nwait 4\nclick -270 200\nwait 3");
        Assert.Equal("PushTheBox - Game", p.Scene);
        string user = p.File("GameData - Bob.txt");
        // Just picking level 1 already writes unlocked 2 and last played 1, before anything is
        // played.
        Assert.Contains("<unlocked>2</unlocked><lastLevelPlay>1</lastLevelPlay>", user);
        string shown = p.Do(PastTutorial + "\nlook");
        Assert.Contains("text \"Level \"", shown);
        Assert.Contains("text \"1\"", shown);
        Assert.Contains("swine (-383, 1)", shown);
        Assert.Contains("box_wood(Clone) (1, 129)", shown);
        Assert.Contains("trappedSwine(Clone) (1, 1)", shown);
        Assert.Contains("door (470, 1) frame 0", shown);
    }

    [Fact]
    public void TheBigBoardIsTenByEight()
    {
        Play p = At(3);
        string shown = p.Do("look");
        // The map holds 80 cells, which the test name reads as ten by eight.
        Assert.Equal(80, Controller().map.Length);
        Assert.Contains("swine (-576, 66)", shown);
        Assert.Contains("door (661, 66) frame 2", shown);
        Assert.Contains("zoomBut (460, -345)", shown);
    }

    [Fact]
    public void EveryLevelOfTheDataOpensWithThePigADoorAndThreeHostages()
    {
        Play p = At(1);
        for (int level = 1; level <= 100; level++)
        {
            // Marking the level as played keeps its tutorial pictures from covering the board that
            // "look" reads.
            SaveValue.Instance.SudahMain[level - 1] = true; // played before: no tutorial pictures
            // LEVELSELECTED is set after the scene change is asked for; the three-second wait lets
            // the new scene build that level before the look.
            GlobalInstance.Instance.ChangeScene("PushTheBox - Game");
            GlobalInstance.Instance.LEVELSELECTED = level;
            string shown = p.Do("wait 3\nlook");
            Assert.Contains("text \"" + level + "\"", shown);
            // Exactly one cell of the whole map may hold the value 20, not zero cells and not two.
            Assert.Single(Controller().map.Cast<int>(), cell => cell == 20);
            Assert.InRange(Controller().koorPintuX, 0, Controller().p - 1);
            Assert.Equal(3, Regex.Matches(shown, "trappedSwine\\(Clone\\)").Count);
        }
    }

    [Fact]
    public void TheFirstPlayOfLevel1ShowsItsTutorialPictures()
    {
        Play p = At(1);
        // On a first play of level 1 the board stays empty until the tutorial pictures have been
        // passed.
        Assert.DoesNotContain("box_wood", p.Do("look"));
        Assert.Equal("instruction01pc", Picture());
        p.Do("click 0 0\nwait 2");
        Assert.Equal("instruction02", Picture());
        string shown = p.Do("key space\nwait 3\nlook");
        Assert.DoesNotContain("instruction-but", shown);
        Assert.Contains("box_wood(Clone) (1, 129)", shown);
    }

    static string Picture()
    {
        return GameObject.Find("instructionPic").GetComponent<Renderer>().material.mainTexture.name;
    }

    [Fact]
    public void TheDrawnPathIsWalkedPushingTheBoxAndFreeingTheHostage()
    {
        Play p = At(1);
        p.Do(PastTutorial + "\ndown swine\nmove -255 1\nmove -127 1\nmove -127 129\nmove 1 129\nmove 1 1\nmove 129 1\nup");
        // the cell the pig steps to, every tenth of a second
        string cells = "";
        for (int i = 0; i < 50; i++)
        {
            // Samples are taken every 0.1 s for 5 s in all. A cell is added only when it differs
            // from the last one recorded, so a run of identical samples counts once.
            string cell = Controller().koorSwineY + "," + Controller().koorSwineX + " ";
            if (!cells.EndsWith(cell)) cells += cell;
            p.Do("wait 0.1");
        }
        // Cells are written as row,col. Each drawn move maps to one cell: -255 1 → 2,1, then -127
        // 129 → 1,2, and 129 1 → 2,4.
        Assert.Equal("2,1 2,2 1,2 1,3 2,3 2,4 ", cells);
        string shown = p.Do("look");
        Assert.Contains("swine (129, 1)", shown);
        // The step from 1,2 to 1,3 pushes the box from (1,3), drawn at (1, 129), one cell right to
        // (1,4), drawn at (129, 129).
        Assert.Contains("item - 1, 4 (129, 129)", shown);
        Assert.DoesNotContain("trappedSwine(Clone) (1, 1)", shown);
        // the count of freed hostages is the controller's own
        Assert.Equal(1, typeof(Main_Script).GetField("releasedSwine", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Controller()));
    }

    [Fact]
    public void APressReleasedOnThePigsOwnCellWalksNothing()
    {
        Play p = At(2);
        // (-370, 10) still lies inside the pig's own cell centred on (-383, 1). No line is drawn
        // and no move is counted.
        string shown = p.Do("down swine\nmove -370 10\nup\nwait 2\nlook");
        Assert.Contains("swine (-383, 1)", shown);
        Assert.DoesNotContain("line(Clone)", shown);
        Assert.Equal(0, Controller().countMove);
        // A normal press straight after it walks the pig one cell, so the earlier no-op left no
        // state behind.
        Assert.Contains("swine (-255, 1)", p.Do("down swine\nmove -255 1\nup\nwait 1\nlook"));
    }

    [Fact]
    public void APathWithADiagonalStepIsNotWalked()
    {
        Play p = At(2);
        // From (2,0) to (1,1) is a diagonal step, so the whole path is dropped.
        string shown = p.Do("down swine\nmove -255 129\nup\nwait 2\nlook");
        Assert.Contains("swine (-383, 1)", shown);
        Assert.Equal(0, Controller().countMove);
    }

    [Fact]
    public void ReachingTheOpenDoorWinsScoresAndSaves()
    {
        Play p = At(1);
        string shown = p.Do(PastTutorial + "\n" + WinLevel1 + "\nwait 10\nlook");
        // one hostage: 1000, and a level done within 30 seconds: 3000
        Assert.Equal(4000, SaveValue.Instance.LastScore);
        // Once the panel has closed, the score label shows the same 4000 that was saved.
        Assert.Contains("text70(Clone) (-85, 20) text \"4000\"", shown);
        Assert.Contains("star-score(Clone)", shown);
        Assert.Contains("highScore(Clone)", shown);
        Assert.Contains("replay-score(Clone)", shown);
        Assert.Contains("next-score(Clone)", shown);
        Assert.Contains("selectLevelBut(Clone)", shown);
        Assert.Contains("<level>1</level><star>1</star><score>4000</score>", p.File("GameData - Bob.txt"));
    }

    [Theory]
    [InlineData("replay-score(Clone)", "1", "box_wood(Clone) (1, 129)")]
    [InlineData("next-score(Clone)", "2", "trap(Clone) (-127, 1)")]
    public void ReplayAndNextLoadTheLevel(string button, string level, string item)
    {
        Play p = At(1);
        p.Do(PastTutorial + "\n" + WinLevel1 + "\nwait 10");
        string shown = p.Do("click " + button + "\nwait 3\nlook");
        Assert.Contains("text \"" + level + "\"", shown);
        Assert.Contains("swine (-383, 1)", shown);
        Assert.Contains(item, shown);
        // After the reload the result panel is gone and the board starts again from the pig's
        // start cell.
        Assert.DoesNotContain("Set1(Clone)", shown);
    }

    [Fact]
    public void OnLevel3sResultPanelZoomButDoesNotAnswerAndNextOpensLevel4()
    {
        Play p = At(3);
        p.Do("key right 7.5\nwait 12");   // along the middle row: a hostage freed, out through the door
        // a press on zoomBut's place: the main camera stands at (0, 0) again
        Assert.Contains("camera (0, 0) size 384", p.Do("down 460 -345\nwait 1\nlook"));
        // The press is released first; after next, up and a two-second right walk bring the pig to
        // (129, 129) on level 4.
        string shown = p.Do("up\nclick next-score(Clone)\nwait 4\nkey up\nwait 1\nkey right 2.2\nwait 1.5\nlook");
        Assert.Contains("text \"4\"", shown);
        Assert.Contains("camera (0, 0) size 384", shown);
        Assert.Contains("swine (129, 129)", shown);
    }

    [Fact]
    public void SelectLevelGoesToTheLevelSelect()
    {
        Play p = At(1);
        p.Do(PastTutorial + "\n" + WinLevel1 + "\nwait 10\nclick selectLevelBut(Clone)\nwait 3");
        Assert.Equal("InLevelSelect", p.Scene);
    }

    [Theory]
    [InlineData("move -255 1\nmove -127 1")]               // into the trap at (2,2)
    [InlineData("move -255 1\nmove -255 129\nmove -127 129")] // into the hole at (1,2)
    public void WalkingIntoATrapOrAHoleLoses(string path)
    {
        Play p = At(2);
        string shown = p.Do("down swine\n" + path + "\nup\nwait 6\nlook");
        Assert.Contains("textlose-score(Clone)", shown);
        Assert.Contains("replay-score(Clone)", shown);
        Assert.Contains("selectLevelBut(Clone)", shown);
        Assert.DoesNotContain("next-score", shown);
        // A loss still writes the level's entry, with 0 stars and a score of 0.
        Assert.Contains("<level>2</level><star>0</star><score>0</score>", p.File("GameData - Bob.txt"));
    }

    [Fact]
    public void RefreshPutsThePigAndTheBoxBack()
    {
        Play p = At(1);
        string moved = p.Do(PastTutorial + "\ndown swine\nmove -255 1\nmove -127 1\nmove -127 129\nmove 1 129\nup\nwait 4\nlook");
        Assert.Contains("item - 1, 4 (129, 129)", moved);
        // refreshBut puts the pig and the box back without leaving the scene; the moved box's
        // "item - 1, 4" entry disappears.
        string shown = p.Do("click refreshBut\nwait 3\nlook");
        Assert.Contains("swine (-383, 1)", shown);
        Assert.Contains("box_wood(Clone) (1, 129)", shown);
        Assert.DoesNotContain("item - 1, 4", shown);
    }
}
