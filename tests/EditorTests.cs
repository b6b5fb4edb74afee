/*
 * Drives the level editor scene through Play command scripts and checks the board state, the scene
 * objects and the saved level file. Each test opens the editor with Open, which creates a fresh
 * Play and waits out the board cover. It then sends "down", "move", "up", "click", "wait" and
 * "look" commands and asserts on the output and on the map and lists read through Controller().
 * Small-board cell (row, col) sits at x = -383 + 128 col, y = 257 - 128 row. The map is indexed
 * [row, col].
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Play;

public class EditorTests
{
    // the level editor is opened by name; small board cells at x = -383 + 128 col, y = 257 - 128 row, its outer ring one
    // cell further out (top ring y = 385, right ring x = 513)
    const string Editor = "PushTheBox - LevelEditor";
    // level 1 as the game's own first level: the pig at (2,0) facing right, a box at (1,3), a hostage at (2,3), the door right of (2,6)
    const string Level1 = "down swine\nmove -383 1\nup\nclick rotate\nclick swine\nclick rotate\ndown door\nmove 513 1\nup\n"
        + "down box_wood\nmove 1 129\nup\ndown trappedSwine\nmove 1 1\nup";

    static Play Open(string data = null)
    {
        Play p = new Play(Editor, data);
        p.Do("wait 2"); // the board's cover fades out first
        return p;
    }

    /// <summary>
    /// Counts by exact name; Unity names instantiated copies with a "(Clone)" suffix, so callers
    /// pass that suffix to count placed items.
    /// </summary>
    static int Count(string name)
    {
        return UnityEngine.Player.SceneObjects.Count(o => o.name == name);
    }

    [Fact]
    public void OpensWithoutAProfileAndStartsFromAnEmptyLevelFile()
    {
        Play p = Open();
        Assert.Equal(Editor, p.Scene);
        Assert.DoesNotContain("Exception", p.Out.ToString());
        Assert.True(Controller().onLevelEditor);
        // The small board holds 35 cells, and a fresh editor starts with it.
        Assert.Equal(35, Controller().map.Length);
        Assert.Contains("<SusunanSoal", p.File("SoalPTBdb.txt"));
        Assert.False(p.Has("GameData - .txt"));
    }

    [Fact]
    public void PlacesAnItemOnAFreeCellOnlyAndRemovesItWhenClicked()
    {
        Play p = Open();
        // The point (1, 129) maps to row 1, col 3. The point (5, 135) falls in that same cell, so
        // the iron box finds it taken and is not placed.
        p.Do("down box_wood\nmove 1 129\nup\ndown box_iron\nmove 5 135\nup");
        Assert.Equal(9, Controller().map[1, 3]);
        Assert.Equal(1, Count("box_wood(Clone)"));
        Assert.Equal(0, Count("box_iron(Clone)"));
        // The point (-255, 1) maps to row 2, col 1. Clicking a placed item outside rotate or
        // patrol mode removes it and clears its map cell.
        p.Do("down wolf\nmove -255 1\nup\nwait 0.2\nclick box_wood(Clone)\nclick wolf(Clone)\nwait 0.2");
        Assert.Equal(0, Controller().map[1, 3]);
        Assert.Equal(0, Controller().map[2, 1]);
        Assert.Equal(0, Count("box_wood(Clone)") + Count("wolf(Clone)"));
    }

    [Fact]
    public void AnItemDroppedOffTheBoardOrOnATakenCellLeavesItsList()
    {
        Play p = Open();
        // The fire is dropped on (1,3), which the level 1 box already holds. The test then saves,
        // plays and stops to check that the laser and fire lists stay empty and nothing throws.
        p.Do(Level1 + "\nclick laser\ndown fire\nmove 1 129\nup\nwait 0.2\nclick saveBut\nclick playGame\nwait 1\nclick stopGame\nwait 1");
        Assert.Empty(Controller().laserInGame);
        Assert.Empty(Controller().fire);
        Assert.Contains("<levelGame>1</levelGame>", p.File("SoalPTBdb.txt"));
        Assert.DoesNotContain("Exception", p.Out.ToString());
    }

    [Fact]
    public void LasersFansAndScoutsGoOnTheRingFacingIn()
    {
        Play p = Open();
        // The drops land at: (-383,-383), the bottom ring of col 0; (-255,385), the top ring of
        // col 1; (-511,129), the left ring of row 1; (-127,-383), the bottom ring of col 2; and
        // (1,1), inside the board, where a laser is not accepted.
        string shown = p.Do("down scout\nmove -383 -383\nup\ndown laser\nmove -255 385\nup\ndown fan\nmove -511 129\nup\ndown scout\nmove -127 -383\nup\n"
            + "down laser\nmove 1 1\nup\nwait 0.2\nlook");
        // The laser is drawn 50 units below the ring line, at y 335 rather than 385.
        Assert.Contains("laser(Clone) (-255, 335)", shown);
        Assert.Single(Regex.Matches(shown, "laser\\(Clone\\)"));
        Main_Script m = Controller();
        Assert.Equal("bawah", m.laserInGame[0].GetComponent<laser_script>().arahLaser);
        Assert.Equal("kanan", m.fanInGame[0].GetComponent<fan_script>().arahFan);
        // a scout beside a corner would look past the board: it is dropped
        Assert.Equal("atas", Assert.Single(m.scoutInGame).GetComponent<scout_script>().arahScout);
        // The ring laser above (0,1) leaves that board cell free.
        Assert.Equal(0, m.map[0, 1]);
        Assert.DoesNotContain("Exception", p.Out.ToString());
    }

    [Fact]
    public void ThePigTheDoorAndTheLeversAreDraggedOnAndTheDoorButtonShutsTheDoor()
    {
        Play p = Open();
        // The laser lever is dropped at (1,700), off the board and off the ring, so the assertion
        // below expects it back at (-870,-425).
        string shown = p.Do("down swine\nmove -383 1\nup\ndown door\nmove 513 1\nup\ndown door lever\nmove -255 385\nup\n"
            + "down laser lever\nmove 1 700\nup\nclick doorBut\nwait 0.3\nlook");
        // 20 is the pig's map code, as the pig was placed at row 2, col 0.
        Assert.Equal(20, Controller().map[2, 0]);
        Assert.Contains("swine (-383, 1)", shown);
        Assert.Contains("door (470, 1) frame 1", shown);
        Assert.Contains("door lever (-255, 321)", shown);
        Assert.Contains("laser lever (-870, -425)", shown);
        // A second click on doorBut brings the door back to frame 0.
        Assert.Contains("door (470, 1) frame 0", p.Do("click doorBut\nwait 0.3\nlook"));
        // in patrol mode the door stays where it is, as every other item does
        Assert.Contains("door (470, 1)", p.Do("click patrolBut\ndown door\nmove 1 1\nup\nlook"));
    }

    [Fact]
    public void ThePigSentBackFromATakenCellFreesItsOldCell()
    {
        Play p = Open();
        // The box takes (1,3), the pig goes to (3,1), and then the pig is dropped on the box's
        // cell. The assertion checks that (3,1) is left at 0.
        p.Do("down box_wood\nmove 1 129\nup\ndown swine\nmove -255 -127\nup\ndown swine\nmove 1 129\nup");
        Assert.Equal(0, Controller().map[3, 1]);
    }

    [Fact]
    public void RotateModeTurnsThePigAWolfASpringAndAnEscalator()
    {
        Play p = Open();
        // The items sit at (2,0) to (2,3). Each gets one click in rotate mode, except the
        // escalator, which gets two. That gives it a 180 degree z rotation.
        p.Do("down swine\nmove -383 1\nup\ndown wolf\nmove -255 1\nup\ndown spring\nmove -127 1\nup\ndown escalator\nmove 1 1\nup\n"
            + "click rotate\nclick swine\nclick wolf(Clone)\nclick spring(Clone)\nclick escalator(Clone)\nclick escalator(Clone)\nclick rotate");
        Main_Script m = Controller();
        Assert.Equal("kanan", m.arahSwine);
        Assert.Equal("kanan", m.mapObj[2, 1].GetComponent<wolf_script>().arahWolf);
        Assert.Equal("kiri", m.mapObj[2, 2].GetComponent<extraItems_script>().arahExtraItem);
        Assert.Equal("kiri", m.mapObj[2, 3].GetComponent<extraItems_script>().arahExtraItem);
        Assert.Equal(180, Mathf.Round(m.mapObj[2, 3].transform.eulerAngles.z));
    }

    [Fact]
    public void APatrolDraggedFromAWolfIsRecordedAndDrawn()
    {
        Play p = Open();
        // The drag runs from the wolf at (2,1) through (2,2) to (2,3). The patrol then holds three
        // points, joined by two drawn lines.
        p.Do("down wolf\nmove -255 1\nup\nclick patrolBut\ndown wolf(Clone)\nmove -127 1\nmove 1 1\nup\nwait 0.2");
        wolf_script w = GameObject.Find("wolf(Clone)").GetComponent<wolf_script>();
        Assert.Equal(new[] { -255f, -127f, 1f }, w.patroli.Select(c => Mathf.Round(c.transform.position.x)).ToArray());
        Assert.Equal(2, Count("tempLine(Clone)"));
        // leaving patrol mode redraws the lines: the drawn ones go, none is left behind
        p.Do("click patrolBut\nwait 0.2");
        Assert.Equal(2, Count("tempLine(Clone)"));
        p.Do("click saveBut");
        // The patrol is saved as column indices: x -255, -127 and 1 become columns 1, 2 and 3.
        Assert.Contains("<patroliPathX><int>1</int><int>2</int><int>3</int></patroliPathX>", p.File("SoalPTBdb.txt"));
    }

    [Fact]
    public void TheBoardTurnsBigAfterYesAndTheGenreButtonsCycleTheBackground()
    {
        Play p = Open();
        // from a level loaded from the saved file (after which the refresh button acts)
        p.Do("click saveBut\nwait 1\nclick nextLevel\nwait 1");
        // Answering noButton to switchBG keeps the small board, with its 35 cells.
        p.Do("down box_wood\nmove 1 129\nup\nclick doorBut\nclick switchBG\nclick noButton");
        Assert.Equal(35, Controller().map.Length);
        // Answering yesButton switches to the 80-cell board and removes the placed box.
        string shown = p.Do("click switchBG\nclick yesButton\nwait 0.5\nlook");
        Assert.Equal(80, Controller().map.Length);
        Assert.Equal(0, Count("box_wood(Clone)"));
        Assert.Contains("wallBig (785, 150) frame 3", shown);
        Assert.Contains("door (-925, 530) frame 2", shown);
        Assert.Contains("<tipeLatar>2</tipeLatar>", p.Do("click saveBut") + p.File("SoalPTBdb.txt"));
        // The door was closed before the switch but is saved open afterwards.
        Assert.Contains("<pintuTertutup>false</pintuTertutup>", p.File("SoalPTBdb.txt"));
        // In this sequence BGnext alternates the wall between frames 3 and 4, and BGprev steps
        // back.
        Assert.Contains("wallBig (785, 150) frame 4", p.Do("click BGnext\nlook"));
        Assert.Contains("wallBig (785, 150) frame 3", p.Do("click BGnext\nlook"));
        Assert.Contains("wallBig (785, 150) frame 4", p.Do("click BGprev\nlook"));
    }

    [Fact]
    public void SaveWritesTheLevelAndReopeningShowsTheSameBoard()
    {
        Play p = Open();
        // After the first save the placed box is dragged toward (3,4). The reopened board below
        // still shows it at (1,129), and the second save keeps a single level 1 entry.
        p.Do(Level1 + "\nclick doorBut\nclick saveBut\ndown box_wood(Clone)\nmove 129 -127\nup\nclick saveBut");
        string file = p.File("SoalPTBdb.txt");
        Assert.Single(Regex.Matches(file, "<levelGame>1</levelGame>"));
        Assert.Contains("<tipeLatar>1</tipeLatar><jenisLatar>1</jenisLatar>", file);
        Assert.Contains("<arahPandangSwine>kanan</arahPandangSwine><koorXPintu>6</koorXPintu><koorYPintu>2</koorYPintu>"
            + "<arahMenujuPintu>kanan</arahMenujuPintu><pintuTertutup>true</pintuTertutup>", file);
        // The new Play is given the first one's saved data, so the editor reopens level 1 from the
        // file.
        Play again = Open(p.Data);
        string shown = again.Do("look");
        Assert.Contains("swine (-383, 1)", shown);
        Assert.Contains("door (470, 1) frame 1", shown);
        Assert.Contains("box_wood(Clone) (1, 129)", shown);
        Assert.Contains("trappedSwine(Clone) (1, 1)", shown);
        Assert.Equal(9, Controller().map[1, 3]);
    }

    [Fact]
    public void PreviousAndNextLoadThatLevelAndWrap()
    {
        Play p = Open();
        p.Do(Level1 + "\nclick doorBut\nclick saveBut");
        string empty = p.Do("click nextLevel\nwait 1\nlook");
        Assert.Equal(2, Controller().level);
        Assert.Equal(0, Count("box_wood(Clone)"));
        Assert.Contains("door (-925, 530) frame 0", empty);
        // Two prevLevel clicks from level 2 go to 1 and then wrap to 100. nowLevel shows frame
        // level - 1, so frame 99.
        Assert.Contains("nowLevel (-550, 700) frame 99", p.Do("click prevLevel\nwait 1\nclick prevLevel\nwait 1\nlook"));
        Assert.Equal(100, Controller().level);
        // nextLevel from 100 wraps to level 1, which was saved with the box.
        string shown = p.Do("click nextLevel\nwait 1\nlook");
        Assert.Equal(1, Controller().level);
        Assert.Contains("nowLevel (-550, 700) frame 0", shown);
        Assert.Contains("box_wood(Clone) (1, 129)", shown);
    }

    [Fact]
    public void ClearEmptiesTheBoard()
    {
        Play p = Open();
        string shown = p.Do(Level1 + "\nclick clearGame\nwait 0.2\nlook");
        Assert.Equal(0, Count("box_wood(Clone)") + Count("trappedSwine(Clone)"));
        // Clearing sends the pig and the door back to their spots off the board.
        Assert.Contains("swine (-780, 530)", shown);
        Assert.Contains("door (-925, 530)", shown);
        Assert.All(Controller().map.Cast<int>(), c => Assert.Equal(0, c));
    }

    [Fact]
    public void TestPlayRunsTheLevelAndStopPutsTheBoardBack()
    {
        Play p = Open();
        // During the test play the pig is dragged from (2,0) through (2,1) and (2,2) to (1,2),
        // moving its code 20 to map[1,2].
        p.Do(Level1 + "\nclick playGame\nwait 1\ndown swine\nmove -255 1\nmove -127 1\nmove -127 129\nup\nwait 2");
        Main_Script m = Controller();
        Assert.True(m.startPlay);
        Assert.Equal(20, m.map[1, 2]);
        Assert.Equal(0, m.map[2, 0]);
        // Stop restores the layout as placed in the editor. The box comes back renamed "item -
        // 1,3" in its cell at (1,129).
        string shown = p.Do("click stopGame\nwait 1\nlook");
        Assert.False(m.startPlay);
        Assert.Equal(20, m.map[2, 0]);
        Assert.Equal(9, m.map[1, 3]);
        Assert.Contains("swine (-383, 1)", shown);
        Assert.Contains("item - 1,3 (1, 129)", shown);
        Assert.DoesNotContain("Exception", p.Out.ToString());
    }

    [Fact]
    public void StopTakesOutTheScoutsChasingWolf()
    {
        Play p = Open();
        // The scout goes below col 3. The pig's drag runs from (2,0) down to (3,0), then along row
        // 4 to (4,2), toward the scout's column.
        p.Do(Level1 + "\ndown scout\nmove 1 -383\nup\nclick playGame\nwait 1\ndown swine\nmove -383 -127\nmove -383 -255\nmove -255 -255\nmove -127 -255\nup\nwait 10");
        Assert.Contains("gotcha", p.Out.ToString());
        Assert.Empty(Controller().wolfInGame);
        p.Do("click playGame\nwait 1\nclick stopGame\nwait 1");
        Assert.DoesNotContain("Exception", p.Out.ToString());
    }

    [Fact]
    public void StopTakesBackThePatrolPlayGaveAWolfWithNone()
    {
        Play p = Open();
        // The wolf is placed at row 4, col 6 with no patrol. After play and stop, the save writes
        // an empty patroliPathX.
        p.Do(Level1 + "\ndown wolf\nmove 385 -255\nup\nclick playGame\nwait 1\nclick stopGame\nwait 1\nclick saveBut");
        Assert.Contains("<patroliPathX />", p.File("SoalPTBdb.txt"));
    }
}
