using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Play;

// The board's items, one short test a job, grouped by kind. Levels 4-21 of the level data hold them (small board,
// cell (row, col) at x = -383 + 128 col, y = 257 - 128 row); a path is drawn from the pig through the cells given.
public class ItemTests
{
    /// <summary>
    /// Cells are 128 units apart, x growing with the column and y falling with the row. (2, 3)
    /// gives "1 1", (0, 0) gives "-383 257" and (4, 6) gives "385 -255".
    /// </summary>
    static string Cell(int row, int col)
    {
        return (-383 + 128 * col) + " " + (257 - 128 * row);
    }

    // press on the pig and drag through the cells (row, col, row, col...); Walk releases at the end
    static string Drag(params int[] cells)
    {
        // The press starts on the pig itself, so every path begins where the pig stands.
        string s = "down swine";
        // Cells come in (row, col) pairs; with an odd count, cells[i + 1] reads past the end of
        // the array.
        for (int i = 0; i < cells.Length; i += 2) s += "\nmove " + Cell(cells[i], cells[i + 1]);
        return s;
    }

    /// <summary>
    /// Drag alone leaves the press held, so a test can add a last move off the board (into the
    /// door) before its own "up".
    /// </summary>
    static string Walk(params int[] cells)
    {
        return Drag(cells) + "\nup";
    }

    /// <summary>
    /// The code is indexed row first, as the game's map holds it; the tests compare it against the
    /// values the game sets.
    /// </summary>
    static int Map(int row, int col)
    {
        return Controller().map[row, col];
    }

    static bool Lost(string shown)
    {
        // The lose banner only appears in the look output once the level is lost.
        return shown.Contains("textlose-score(Clone)");
    }

    // ---- boxes and walls (level 4: wooden box (2,2), small wall (2,4), wooden boxes (3,3) (3,4), iron box (0,1), glove (4,0),
    // a big wall on the top edge (0,5) with its inner half (1,5))

    [Fact]
    public void AWoodenBoxIsPushedOneCell()
    {
        Play p = At(4);
        // The wait lets the step and the push finish before anything is read.
        string shown = p.Do(Walk(2, 1, 2, 2) + "\nwait 3\nlook");
        Assert.Contains("swine (-127, 1)", shown);
        // The box is looked up by the cell it was pushed to, (2, 3), whose centre is (1, 1).
        Assert.Contains("item - 2, 3 (1, 1)", shown);
        Assert.Equal(9, Map(2, 3));
        Assert.Equal(20, Map(2, 2));
    }

    /// <summary>
    /// Each row is a path, the pig's end position and the blocker's unmoved position. None of the
    /// pushes gets through.
    /// </summary>
    [Theory]
    [InlineData(new[] { 2, 1, 2, 2, 2, 3 }, "swine (-127, 1)", "item - 2, 3 (1, 1)")]           // the box (2,3) against the wall (2,4)
    [InlineData(new[] { 2, 1, 3, 1, 3, 2, 3, 3 }, "swine (-127, -127)", "box_wood(Clone) (1, -127)")] // the box (3,3) against the box (3,4)
    [InlineData(new[] { 1, 0, 1, 1, 1, 2, 1, 3, 1, 4, 2, 4 }, "swine (129, 129)", "wall_small(Clone) (129, -31)")] // the pig against the wall
    [InlineData(new[] { 1, 0, 1, 1, 1, 2, 1, 3, 1, 4, 1, 5 }, "swine (129, 129)", "wall_big(Clone) (257, 225)")]   // against the big wall's inner half
    public void WallsAndBoxesBlock(int[] path, string pig, string item)
    {
        Play p = At(4);
        string shown = p.Do(Walk(path) + "\nwait 7\nlook");
        Assert.Contains(pig, shown);
        Assert.Contains(item, shown);
        // Whatever the path, the box (3, 4) and the wall (2, 4) keep their codes.
        Assert.Equal(9, Map(3, 4));
        Assert.Equal(19, Map(2, 4));
    }

    [Fact]
    public void TheIronBoxMovesOnlyAfterTheGloveIsPickedUp()
    {
        Play p = At(4);
        // Without the glove the push fails: the pig stays on (0, 0) and the iron box keeps code 7
        // on (0, 1).
        Assert.Contains("swine (-383, 257)", p.Do(Walk(1, 0, 0, 0, 0, 1) + "\nwait 4\nlook"));
        Assert.Equal(7, Map(0, 1));
        p = At(4);
        // The path picks up the glove on (4, 0) first, then comes round to push the iron box from
        // (0, 0).
        string shown = p.Do(Walk(3, 0, 4, 0, 4, 1, 3, 1, 2, 1, 1, 1, 1, 0, 0, 0, 0, 1) + "\nwait 9\nlook");
        Assert.DoesNotContain("glove", shown);
        Assert.Contains("item - 0, 2 (-127, 257)", shown);
        Assert.Equal(7, Map(0, 2));
    }

    [Fact]
    public void BombBoxesSideBySideBlinkThenBothExplode()
    {
        Play p = At(5); // a + at (2,2), a - at (2,4)
        // The + is pushed onto (2, 3), beside the - on (2, 4), and both start blinking (frame 1).
        string shown = p.Do(Walk(2, 1, 2, 2) + "\nwait 2.5\nlook");
        Assert.Contains("item - 2, 3 (1, 1) frame 1", shown);
        Assert.Contains("box_bom-(Clone) (129, 1) frame 1", shown);
        Assert.Equal(1, Map(2, 3));
        // Six seconds on, both boxes are gone and both cells read 0.
        shown = p.Do("wait 6\nlook");
        Assert.DoesNotContain("item - 2, 3 (1, 1)", shown);
        Assert.DoesNotContain("box_bom-(Clone) (129, 1)", shown);
        Assert.Equal(0, Map(2, 3));
        Assert.Equal(0, Map(2, 4));
    }

    [Fact]
    public void PushingABlinkingBombBoxAwayStopsTheBlast()
    {
        Play p = At(5); // the - pushed down and back up first, then the + beside it; the - then pushed up while both blink
        // The first walk pushes the - down; the second, round the right side, pushes it back up to
        // (2, 4).
        p.Do(Walk(1, 0, 1, 1, 1, 2, 1, 3, 1, 4, 2, 4) + "\nwait 5\n" + Walk(2, 5, 3, 5, 4, 5, 4, 4, 3, 4) + "\nwait 5");
        // The + goes onto (2, 3) beside it, so both blink.
        p.Do(Walk(3, 3, 3, 2, 3, 1, 2, 1, 2, 2) + "\nwait 3.5");
        // The check runs before the push, so the blast can be seen under way.
        Assert.True(Controller().mapObj[2, 4].GetComponent<UIButtonMaxi>().IsAnimating());
        // The - is pushed up to (1, 4), away from the +; both stop blinking (frame 0) and stay on
        // the board.
        string shown = p.Do(Walk(3, 2, 3, 3, 3, 4, 2, 4) + "\nwait 8\nlook");
        Assert.Contains("item - 2, 3 (1, 1) frame 0", shown);
        Assert.Contains("item - 1, 4 (129, 129) frame 0", shown);
        Assert.Equal(1, Map(2, 3));
        Assert.Equal(2, Map(1, 4));
    }

    [Fact]
    public void AnIceBoxSlidesUntilItIsBlocked()
    {
        Play p = At(6); // ice (1,2), wooden box (1,5)
        // One push is enough; the ice runs on alone from (1, 2) to (1, 4), against the box (1, 5).
        string shown = p.Do(Walk(1, 0, 1, 1, 1, 2) + "\nwait 5\nlook");
        // The pig stops where it pushed, on (1, 2).
        Assert.Contains("swine (-127, 129)", shown);
        Assert.Contains("item - 1, 4 (129, 129)", shown);
        Assert.Equal(3, Map(1, 4));
    }

    [Fact]
    public void AnIceBoxMeltsOnTheFireAndPutsItOut()
    {
        Play p = At(6); // ice (2,2), fire (2,5)
        // The burning fire animates, so either frame 3 or frame 4 may show.
        Assert.Matches("fire\\(Clone\\) \\(257, 1\\) frame [34]", p.Do("look")); // burning
        string shown = p.Do(Walk(2, 1, 2, 2) + "\nwait 5\nlook");
        Assert.Contains("fire(Clone) (257, 1) frame 0", shown);
        Assert.DoesNotContain("item - 2, 3", shown);
        // The ice is gone and the put-out fire reads code 4.
        Assert.Equal(4, Map(2, 5));
        // the fire out, the pig walks over it
        shown = p.Do(Walk(2, 3, 2, 4, 2, 5) + "\nwait 5\nlook");
        Assert.Contains("swine (257, 1)", shown);
        Assert.False(Lost(shown));
    }

    [Fact]
    public void AnIceBoxSlidingIntoAWolfWaitsTillItMoves()
    {
        Play p = At(16); // the wolf patrolling (0,4)-(0,5) is back on (0,4) when the ice (3,4) is pushed up
        // The first 4 seconds time the push so that the wolf is back on (0, 4) when the ice
        // reaches row 1.
        string shown = p.Do("wait 4\n" + Walk(3, 0, 4, 0, 4, 1, 4, 2, 4, 3, 4, 4, 3, 4) + "\nwait 6\nlook");
        // The ice stops on (1, 4) under the wolf rather than hitting it.
        Assert.Contains("wolf(Clone) (129, 257)", shown);
        Assert.Contains("item - 1, 4 (129, 129)", shown);
        // Once the wolf has walked on to (0, 5), the ice goes on into (0, 4).
        shown = p.Do("wait 6\nlook");
        Assert.Contains("wolf(Clone) (257, 257)", shown);
        Assert.Contains("item - 0, 4 (129, 257)", shown);
        Assert.Equal(3, Map(0, 4));
    }

    [Fact]
    public void ThePigHidesInACardboardBoxFromTheWolf()
    {
        Play p = At(17); // a wolf at (0,3) looking down, a cardboard box at (2,3)
        string shown = p.Do(Walk(2, 1, 2, 2, 2, 3) + "\nwait 9\nlook");
        // The pig and the box share (2, 3); frame 1 is the box with the pig inside.
        Assert.Contains("swine (1, 1)", shown);
        Assert.Contains("box_cardBoard(Clone) (1, 1) frame 1", shown);
        Assert.False(Controller().wolfInGame[0].GetComponent<wolf_script>().discovered);
        Assert.False(Lost(shown));
    }

    // ---- hazards (level 7: thorn (1,1), fire (2,2))

    [Fact]
    public void ThePigOnALitFireBurns()
    {
        Play p = At(7);
        string shown = p.Do(Walk(2, 1, 2, 2) + "\nwait 6\nlook");
        Assert.True(Lost(shown));
        // A loss saves level 7 with no stars and no score in the player's file.
        Assert.Contains("<level>7</level><star>0</star><score>0</score>", p.File("GameData - Bob.txt"));
    }

    [Fact]
    public void ThornsRiseAndFallOnTheirTimer()
    {
        Play p = At(7);
        // The times add up: the thorn is down at 1 s, up at 4 s, down at 7 s and up at 12 s.
        Assert.Contains("thorn(Clone) (-255, 129) frame 0", p.Do("wait 1\nlook"));
        Assert.Contains("thorn(Clone) (-255, 129) frame 1", p.Do("wait 3\nlook"));
        Assert.Contains("thorn(Clone) (-255, 129) frame 0", p.Do("wait 3\nlook"));
        Assert.Contains("thorn(Clone) (-255, 129) frame 1", p.Do("wait 5\nlook"));
    }

    [Fact]
    public void ThePigOnAThornDiesWhenItRises()
    {
        Play p = At(7);
        // At 1 s the thorn is still down, so stepping on it does not kill.
        Assert.False(Lost(p.Do(Walk(1, 0, 1, 1) + "\nwait 1\nlook")));
        Assert.True(Lost(p.Do("wait 8\nlook")));
    }

    // ---- hostages (level 8: two on the way to the door, one off it)

    [Fact]
    public void TheStarsCountTheHostagesFreed()
    {
        Play p = At(8);
        // 470 lies past column 6 (385), on the door right of (2, 6), so the release goes into the
        // door.
        string shown = p.Do(Drag(2, 1, 2, 2, 2, 3, 2, 4, 2, 5, 2, 6) + "\nmove 470 1\nup\nwait 12\nlook");
        // There are two star sprites for the two hostages on the way; the third is never reached.
        Assert.Equal(2, Regex.Matches(shown, "star-score\\(Clone\\)").Count);
        Assert.Contains("text70(Clone) (-85, 20) text \"5000\"", shown);
        Assert.Contains("<level>8</level><star>2</star><score>5000</score>", p.File("GameData - Bob.txt"));
    }

    // ---- spring, portal, escalator

    [Fact]
    public void TheSpringThrowsThePigTwoCells()
    {
        Play p = At(9); // a spring (2,1) to the right, a wooden box (2,2)
        // A single step onto the spring throws the pig over the box (2, 2) to (2, 3).
        string shown = p.Do(Walk(2, 1) + "\nwait 4\nlook");
        Assert.Contains("swine (1, 1)", shown);
        Assert.Contains("box_wood(Clone) (-127, 1)", shown);
    }

    [Fact]
    public void ThePigComesOutOfThePairedPortal()
    {
        Play p = At(10); // portals (2,2) and (0,5)
        string shown = p.Do(Walk(2, 1, 2, 2) + "\nwait 5\nlook");
        Assert.Contains("swine (257, 257)", shown);
        // koorSwineY holds the row and koorSwineX the column.
        Assert.Equal(0, Controller().koorSwineY);
        Assert.Equal(5, Controller().koorSwineX);
    }

    [Theory]
    [InlineData(new[] { 2, 1, 2, 2 }, "swine (257, 1)")]                    // on (2,2)-(2,4): carried to (2,5)
    [InlineData(new[] { 1, 0, 1, 1 }, "item - 1, 2 (129, 129)")]            // the box pushed onto (1,2)-(1,3): carried to (1,4)
    public void TheEscalatorCarriesThePigAndBoxes(int[] path, string carried)
    {
        Play p = At(11);
        Assert.Contains(carried, p.Do(Walk(path) + "\nwait 6\nlook"));
    }

    // level 35: escalators (2,2)-(2,4) to the right, a wooden box (2,5) past them, a - (2,6); a + (2,1), wooden boxes
    // (1,1) and (3,1) pushed on after it, the three queued behind (2,5) till the pig pushes that box away
    [Fact]
    public void AChainOfBoxesOnTheEscalatorMovesOnTogether()
    {
        Play p = At(35);
        p.Do(Walk(2, 1) + "\nwait 4\n" + Walk(2, 0, 1, 0, 0, 0, 0, 1, 1, 1) + "\nwait 4\n" + Walk(1, 0, 2, 0, 2, 1) + "\nwait 4");
        p.Do(Walk(2, 0, 3, 0, 4, 0, 4, 1, 3, 1) + "\nwait 4\n" + Walk(3, 0, 2, 0, 2, 1) + "\nwait 4");
        // The chain waits behind the box (2, 5): boxes on (2, 2) and (2, 3), the + on (2, 4).
        Assert.Equal(new[] { 9, 9, 1, 9 }, new[] { Map(2, 2), Map(2, 3), Map(2, 4), Map(2, 5) });
        // The pig pushes the end box down out of (2, 5), then steps off it.
        string shown = p.Do(Walk(1, 1, 1, 2, 1, 3, 1, 4, 1, 5, 2, 5) + "\nwait 6\n" + Walk(1, 5) + "\nwait 2\nlook");
        // Everything moved on one cell. (2, 2) shows the bare escalator (14), and the + on (2, 5)
        // now sits beside the - (2).
        Assert.Equal(new[] { 14, 9, 9, 1, 2 }, new[] { Map(2, 2), Map(2, 3), Map(2, 4), Map(2, 5), Map(2, 6) });
        // These are found by position, cells (2, 3), (2, 4) and (2, 5).
        Assert.Contains("item - 2, 2 (1, 1)", shown);
        Assert.Contains("item - 2, 2 (129, 1)", shown);
        Assert.Contains("item - 2, 2 (257, 1)", shown);
        Assert.DoesNotContain("box_bom-(Clone) (385, 1)", p.Do("wait 7\nlook")); // the + beside the -: both blown up
        Assert.Equal(0, Map(2, 6));
    }

    // built in the level editor, whose escalators keep the order they are placed in: one to the left (2,3), then two up
    // (2,2) and (2,1) under wooden boxes; the boxes (3,1), (3,2) pushed up onto those, then the box (2,4) onto the first
    [Fact]
    public void AChainOfBoxesCarriedToTheLeftMovesOnTogether()
    {
        Play p = new Play("PushTheBox - LevelEditor");
        // The pig is put on (4, 0) and the door at 513 1, right of row 2.
        string put = "wait 2\ndown swine\nmove " + Cell(4, 0) + "\nup\ndown door\nmove 513 1\nup";
        // Each entry is row, column and the number of quarter turns clicked.
        foreach (int[] e in new[] { new[] { 2, 3, 2 }, new[] { 2, 2, 1 }, new[] { 2, 1, 1 } }) // its cell, turns (1 up, 2 left)
        {
            // Rotate is clicked before and after the turns, so the next drag places instead of
            // turning.
            put += "\ndown escalator\nmove " + Cell(e[0], e[1]) + "\nup\nclick rotate";
            for (int i = 0; i < e[2]; i++) put += "\nclick " + Cell(e[0], e[1]);
            put += "\nclick rotate";
        }
        foreach (int[] c in new[] { new[] { 1, 1 }, new[] { 1, 2 }, new[] { 3, 1 }, new[] { 3, 2 }, new[] { 2, 4 } }) put += "\ndown box_wood\nmove " + Cell(c[0], c[1]) + "\nup";
        p.Do(put + "\nclick playGame\nwait 1\n" + Walk(4, 1, 3, 1) + "\nwait 3\n" + Walk(4, 1, 4, 2, 3, 2) + "\nwait 3");
        // The pig comes round to (2, 5) and pushes the box (2, 4) onto the left escalator.
        string shown = p.Do(Walk(3, 3, 3, 4, 3, 5, 2, 5, 2, 4) + "\nwait 5\nlook");
        // The three boxes end on (2, 0), (2, 1) and (2, 2): x -383, -255 and -127.
        Assert.Contains("item - 2, 1 (-383, 1)", shown);
        Assert.Contains("item - 2, 2 (-255, 1)", shown);
        Assert.Contains("item - 2, 3 (-127, 1)", shown);
        Assert.Equal(new[] { 9, 9, 9, 14 }, new[] { Map(2, 0), Map(2, 1), Map(2, 2), Map(2, 3) });
        // The box carried off the last escalator is reparented under allObstacle.
        Assert.Same(GameObject.Find("allObstacle").transform, Controller().mapObj[2, 0].transform.parent);
    }

    [Fact]
    public void TwoBoxesCarriedDownTheEscalatorStopAtTheBottom()
    {
        Play p = At(31); // escalators (2,3) and (3,3) down, a wooden box (4,3) under them; boxes (1,3), (1,2) pushed on
        // These three walks put boxes on (1, 3) and (1, 2), then onto the escalators.
        p.Do(Walk(0, 1, 0, 2, 0, 3, 1, 3) + "\nwait 4\n" + Walk(0, 3, 0, 2, 0, 1, 1, 1, 1, 2) + "\nwait 4\n" + Walk(0, 2, 0, 3, 1, 3) + "\nwait 4");
        // The pig pushes the bottom box (4, 3) left, then steps off so the chain can come down.
        string shown = p.Do(Walk(1, 4, 2, 4, 3, 4, 4, 4, 4, 3) + "\nwait 5\n" + Walk(4, 4) + "\nwait 5\nlook");
        Assert.DoesNotContain("Exception", shown);
        // (1, -127) is the cell (3, 3) and (1, -255) is (4, 3).
        Assert.Contains("item - 2, 3 (1, -127)", shown);
        Assert.Contains("item - 2, 3 (1, -255)", shown);
        Assert.Equal(new[] { 14, 9, 9 }, new[] { Map(2, 3), Map(3, 3), Map(4, 3) });
        Assert.Same(GameObject.Find("allObstacle").transform, Controller().mapObj[4, 3].transform.parent);
    }

    [Fact]
    public void AnIcePushedOnByTheEscalatorSlidesTheWayItWasPushed()
    {
        Play p = At(33); // escalators (2,2) to the right and (2,3) down, a wooden box (3,3) under it; ice (1,3), wooden box (2,1)
        p.Do(Walk(1, 0, 0, 0, 0, 1, 0, 2, 0, 3, 1, 3) + "\nwait 8"); // the ice onto (2,3)
        // The box carried right along (2, 2) runs into the ice and sends it sliding right to (2,
        // 6), x 385.
        string shown = p.Do(Walk(1, 2, 1, 1, 1, 0, 2, 0, 2, 1) + "\nwait 6\nlook"); // the box carried against it pushes it right
        Assert.Contains("item - 2, 6 (385, 1)", shown);
        Assert.Equal(3, Map(2, 6));
    }

    // two boxes pushed onto a chain of escalators wait behind a wooden box at its end; the pig pushes that box off and then
    // away (paths split at -1): the rear box moves and pushes the front one, both at once
    [Theory]
    [InlineData(25, new[] { 1, 5, -1, 1, 6, 2, 6, 3, 6, 4, 6, 4, 5, 3, 5, 2, 5, -1, 2, 6, 1, 6, 1, 5, -1, 0, 5, 0, 4, 0, 3, 0, 2, 0, 1, 1, 1, -1, 2, 1 },
        new[] { 1, 1, 1, 2 }, "item - 1, 4 (-255, 129)", "item - 1, 4 (-127, 129)")] // left along row 1 (1,2)-(1,4)
    [InlineData(23, new[] { 3, 3, -1, 4, 3, 4, 4, 4, 5, 3, 5, 3, 4, -1, 4, 4, 4, 3, 3, 3, -1, 3, 2, 2, 2, 1, 2, 0, 2, 0, 3, -1, 0, 4 },
        new[] { 0, 3, 1, 3 }, "item - 2, 3 (1, 257)", "item - 2, 3 (1, 129)")]        // up column 3 (2,3)-(1,3)
    public void BoxesWaitingOnAnEscalatorChainMoveOnTogether(int level, int[] paths, int[] cells, string front, string rear)
    {
        Play p = At(level);
        string shown = "";
        // Each -1 ends a path; every path is walked and given 12 seconds before the next.
        for (int from = 0, to; from < paths.Length; from = to + 1)
        {
            // The search starts at from, so later separators are found in turn.
            to = System.Array.IndexOf(paths, -1, from);
            // With no separator left, the last path runs to the end of the array.
            if (to < 0) to = paths.Length;
            // paths[from..to] leaves out the -1 at to.
            shown = p.Do(Walk(paths[from..to]) + "\nwait 12\nlook");
        }
        Assert.Contains(front, shown);
        Assert.Contains(rear, shown);
        Assert.Equal(9, Map(cells[0], cells[1]));
        Assert.Equal(9, Map(cells[2], cells[3]));
    }

    // level 27: a box pushed onto the left escalator (1,2) waits behind a wooden box (1,1) with another box pushed up behind
    // it to (1,3); the escalator (4,3) in that column is no part of its row
    [Theory]
    [InlineData(2, 1)] // the pig pushes the wooden box on down
    [InlineData(0, 1)] // the pig steps off up
    public void ABoxOnAnEscalatorMovesOnOnceItsWayIsFree(int row, int col)
    {
        Play p = At(27);
        p.Do(Walk(1, 3) + "\nwait 6\n" + Walk(1, 4, 2, 4, 3, 4, 3, 3, 2, 3) + "\nwait 8\n" + Walk(2, 2, 2, 1, 2, 0, 1, 0, 0, 0, 0, 1, 1, 1) + "\nwait 8");
        // Either way the box ends on (1, 1), x -255, and (1, 2) shows the bare escalator again.
        Assert.Contains("item - 1, 2 (-255, 129)", p.Do(Walk(row, col) + "\nwait 4\nlook"));
        Assert.Equal(9, Map(1, 1));
        Assert.Equal(14, Map(1, 2));
    }

    // ---- fans

    [Fact]
    public void TheFanBlowsThePigAlongItsRowFreeingTheHostageOnTheWay()
    {
        Play p = At(12); // blowing left along row 2; a hostage (2,1); the door on the left of row 2; the pig at (1,3)
        string shown = p.Do(Walk(2, 3) + "\nwait 6\nlook");
        // The wind carries the pig along row 2 to (2, 0), over the hostage's cell (2, 1).
        Assert.Contains("swine (-383, 1)", shown);
        Assert.DoesNotContain("trappedSwine(Clone) (-255, 1)", shown);
        // -460 lies left of column 0 (-383), on the door.
        shown = p.Do("down swine\nmove -460 1\nup\nwait 12\nlook");
        Assert.Contains("star-score(Clone)", shown);
        Assert.Contains("<level>12</level><star>1</star><score>4000</score>", p.File("GameData - Bob.txt"));
    }

    [Fact]
    public void WalkingAgainstTheWindIsBlocked()
    {
        Play p = At(12);
        p.Do(Walk(2, 3) + "\nwait 6");
        // Walking back into the wind leaves the pig on (2, 0).
        Assert.Contains("swine (-383, 1)", p.Do(Walk(2, 1, 2, 2) + "\nwait 3\nlook"));
        // Leaving the wind's row is not blocked: the pig ends on (1, 1).
        Assert.Contains("swine (-255, 129)", p.Do(Walk(1, 0, 1, 1) + "\nwait 3\nlook"));
    }

    [Fact]
    public void TheFanBlowsTheFirstBoxInItsLine()
    {
        Play p = At(15); // blowing up column 4, a wooden box (3,4)
        string shown = p.Do(Walk(2, 1) + "\nwait 5\nlook");
        // The box (3, 4) is blown up the column to (0, 4), x 129 and y 257.
        Assert.Contains("box_wood(Clone) (129, 257)", shown);
        Assert.Equal(9, Map(0, 4));
        Assert.Equal(0, Map(3, 4));
    }

    [Fact]
    public void ABlownBoxWaitsForTheRaisedThornAheadThenGoesOn()
    {
        Play p = At(38); // blowing up column 4, a wooden box (3,4), thorns (0,1) and (1,4)
        string shown = p.Do("wait 3\n" + Walk(1, 1) + "\nwait 2\nlook");
        // While the thorn (1, 4) is up, the box waits below it on (2, 4).
        Assert.Contains("thorn(Clone) (129, 129) frame 1", shown);
        Assert.Contains("box_wood(Clone) (129, 1)", shown);
        shown = p.Do("wait 5\nlook");
        Assert.Contains("thorn(Clone) (129, 129) frame 0", shown);
        Assert.Contains("box_wood(Clone) (129, 257)", shown);
        Assert.Equal(9, Map(0, 4));
    }

    // ---- wolves (level 16: a wolf at (0,4) patrolling (0,4)-(0,5))

    [Fact]
    public void TheWolfPatrolsItsPath()
    {
        Play p = At(16);
        Assert.Contains("wolf(Clone) (129, 257)", p.Do("look"));
        // The wolf is on (0, 5) at 3 s and back on (0, 4) at 9 s.
        Assert.Contains("wolf(Clone) (257, 257)", p.Do("wait 3\nlook"));
        Assert.Contains("wolf(Clone) (129, 257)", p.Do("wait 6\nlook"));
    }

    [Fact]
    public void TheWolfSeeingThePigRaisesTheAlertChasesAndCatchesIt()
    {
        Play p = At(16);
        p.Do(Walk(1, 0, 0, 0));
        wolf_script w = Controller().wolfInGame[0].GetComponent<wolf_script>();
        // This polls for up to 8 s (40 × 0.2 s), so the check does not hang on the exact moment of
        // discovery.
        for (int i = 0; i < 40 && !w.discovered; i++) p.Do("wait 0.2");
        Assert.True(w.discovered);
        string shown = p.Do("wait 0.3\nlook");
        // The wolf may be anywhere on row 0 here, so only y and frame 7 are matched.
        Assert.Matches("wolf\\(Clone\\) \\(\\S+, 257\\) frame 7", shown); // "alert"
        Assert.True(Lost(p.Do("wait 8\nlook")));
    }

    [Fact]
    public void ThePigBesideTheWolfIsCaught()
    {
        Play p = At(17); // the wolf at (0,3) looking down; the pig stops at (0,2)
        Assert.True(Lost(p.Do(Walk(1, 0, 0, 0, 0, 1, 0, 2) + "\nwait 9\nlook")));
    }

    [Fact]
    public void TheWolfLosingThePigInACardboardBoxGoesBackTheShortWay()
    {
        Play p = At(43); // the wolf at (3,4) looking up past a box (3,3) and hostages (2,3) (4,3); a cardboard box at (2,1)
        p.Do(Walk(0, 4, 0, 3, 0, 2, 0, 1, 0, 0, 1, 0, 2, 0, 2, 1));
        wolf_script w = Controller().wolfInGame[0].GetComponent<wolf_script>();
        string cells = "";
        // These are 120 samples 0.1 s apart, about 12 s; a cell is only added when it differs from
        // the last one recorded.
        for (int i = 0; i < 120; i++)
        {
            string cell = w.koorWolfY + "," + w.koorWolfX + " ";
            if (!cells.EndsWith(cell)) cells += cell;
            p.Do("wait 0.1");
        }
        // Only the tail is checked: the route back from the box's side to the wolf's start.
        Assert.EndsWith("2,0 1,0 1,1 1,2 1,3 1,4 2,4 3,4 ", cells);
    }

    // ---- lasers (level 19: along row 2 from the left to the box (2,3); down column 5 to the box (3,5); the lever at
    // the top of (0,1); the pig at (1,0))

    static LineRenderer Beam(int laser)
    {
        // The index order follows laserInGame: 0 is the beam down column 5 and 1 the beam along
        // row 2.
        return Controller().laserInGame[laser].GetComponentInChildren<LineRenderer>();
    }

    [Theory]
    [InlineData(new[] { 2, 0 })]                         // into the beam along row 2
    [InlineData(new[] { 1, 1, 1, 2, 1, 3, 1, 4, 1, 5 })] // into the beam down column 5
    public void TheLaserKillsThePigThatStepsIntoIt(int[] path)
    {
        Play p = At(19);
        Assert.True(Lost(p.Do("wait 3\n" + Walk(path) + "\nwait 8\nlook")));
    }

    [Fact]
    public void TheBeamStopsAtTheFirstBox()
    {
        Play p = At(19);
        string shown = p.Do("wait 3\n" + Walk(1, 1, 1, 2, 1, 3, 1, 4, 2, 4) + "\nwait 6\nlook");
        Assert.Contains("swine (129, 1)", shown);
        Assert.False(Lost(shown));
        // The box (2, 3) is centred at x 1, so its left side is 64 to the left.
        Assert.Equal(1 - 64, Beam(1).GetPosition(1).x);   // the left side of the box (2,3)
        // The box (3, 5) is centred at y -127, so its top is 64 higher.
        Assert.Equal(-127 + 64, Beam(0).GetPosition(1).y); // the top of the box (3,5)
    }

    [Fact]
    public void TheLaserLeverTurnsTheLasersOffAndOn()
    {
        Play p = At(19);
        string shown = p.Do("wait 3\n" + Walk(0, 0, 0, 1) + "\nwait 3\nlook");
        Assert.Contains("laser lever (-255, 321) frame 0", shown);
        Assert.False(Controller().laserOn);
        Assert.False(Lost(p.Do(Walk(1, 1, 2, 1) + "\nwait 5\nlook")));
        // back onto the lever: on again, and the beam down column 5 still stops at its box and kills
        p = At(19);
        // The pig steps off the lever to (0, 2), then back onto it.
        p.Do("wait 3\n" + Walk(0, 0, 0, 1) + "\nwait 3\n" + Walk(0, 2) + "\nwait 2\n" + Walk(0, 1) + "\nwait 4");
        Assert.True(Controller().laserOn);
        Assert.Equal(-127 + 64, Beam(0).GetPosition(1).y);
        Assert.True(Lost(p.Do(Walk(1, 1, 1, 2, 1, 3, 1, 4, 1, 5) + "\nwait 8\nlook")));
    }

    // ---- door and its lever (level 20: the door right of (2,6) closed, its lever at the top of (0,3))

    [Fact]
    public void TheClosedDoorOpensOnlyAfterTheLever()
    {
        Play p = At(20);
        // The first attempt on the closed door leaves the pig on (2, 6).
        string shown = p.Do(Drag(2, 1, 2, 2, 2, 3, 2, 4, 2, 5, 2, 6) + "\nmove 470 1\nup\nwait 8\nlook");
        Assert.Contains("swine (385, 1)", shown);
        Assert.Contains("door (470, 1) frame 1", shown);
        // 1 330 lies above (0, 3), on the lever.
        shown = p.Do(Drag(1, 6, 1, 5, 1, 4, 1, 3, 0, 3) + "\nmove 1 330\nup\nwait 8\nlook");
        Assert.Contains("door lever (1, 321) frame 1", shown);
        Assert.Contains("door (470, 1) frame 0", shown);
        shown = p.Do(Drag(1, 3, 1, 4, 2, 4, 2, 5, 2, 6) + "\nmove 470 1\nup\nwait 10\nlook");
        Assert.Contains("textClear-score(Clone)", shown);
    }

    // ---- scout camera (level 21: below the bottom edge of column 3, sweeping up)

    [Fact]
    public void TheScoutCameraFindingThePigCallsAChasingWolf()
    {
        Play p = At(21);
        // No wolf exists until the camera finds the pig.
        Assert.Empty(Controller().wolfInGame);
        string shown = p.Do(Walk(3, 0, 4, 0, 4, 1, 4, 2));
        // This polls up to 10 s (50 × 0.2 s) for the camera's "gotcha", collecting all output.
        for (int i = 0; i < 50 && !shown.Contains("gotcha"); i++) shown += p.Do("wait 0.2");
        Assert.Contains("gotcha", shown);
        Assert.Single(Controller().wolfInGame);
        Assert.Contains("wolf(Clone)", p.Do("look"));
        Assert.True(Lost(p.Do("wait 8\nlook")));
    }
}
