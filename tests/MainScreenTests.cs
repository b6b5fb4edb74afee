/*
 * Tests of the main screen, run after the sixteen-second splash: the welcome label, making,
 * choosing and deleting profiles, a button animation, and quitting. Each test checks the settings
 * file GameDataPTB.txt or the "look" text after driving the account panel by clicks on buttons and
 * slot places.
 */
using System.Threading.Tasks;
using Xunit;

public class MainScreenTests
{
    const string NewProfile = "click btnAcc(Clone)\nclick 0 150\n";

    static Play AtMainScreen()
    {
        Play p = new Play();
        p.Do("wait 16");
        Assert.Equal("Main - Screen", p.Scene);
        return p;
    }

    static string AddProfile(Play p, string name, float slotY)
    {
        // slotY picks the profile slot that is clicked; in these tests the first profile goes to y
        // 150 and the second to y 85.
        return p.Do("click btnAcc(Clone)\nclick 0 " + slotY + "\ntype " + name + "\nkey return\nwait 0.5\nlook");
    }

    [Fact]
    public void WelcomeLabelAsksForAProfileFirst()
    {
        Assert.Contains("text \"Input your profile first!\"", AtMainScreen().Do("look"));
    }

    [Fact]
    public void CreatingAProfileSavesItAndWelcomesIt()
    {
        Play p = AtMainScreen();
        Assert.Contains("text \"Welcome Bob!!\"", AddProfile(p, "Bob", 150));
        Assert.Contains("<lastUser>Bob</lastUser><Username><string>Bob</string></Username>", p.File("GameDataPTB.txt"));
    }

    [Theory]
    [InlineData("")]
    [InlineData("Bo!b")]
    [InlineData("Bob")]
    public void BadOrTakenNamesAreRefused(string name)
    {
        Play p = AtMainScreen();
        // A profile named Bob exists first, so the "Bob" case tests a taken name; the empty and
        // "Bo!b" cases must be refused too, leaving the settings file byte for byte unchanged.
        AddProfile(p, "Bob", 150);
        string before = p.File("GameDataPTB.txt");
        p.Do("click btnAcc(Clone)\nclick 0 85\ntype " + name + "\nclick btnAdd(Clone)\nwait 0.5");
        Assert.Equal(before, p.File("GameDataPTB.txt"));
    }

    [Fact]
    public void SelectingAnotherProfileAppliesOrCancels()
    {
        Play p = AtMainScreen();
        AddProfile(p, "Bob", 150);
        AddProfile(p, "Ann", 85);
        // Cancel after highlighting the first profile keeps the last-added profile as lastUser.
        p.Do("click btnAcc(Clone)\nclick 0 150\nclick btnCancel(Clone)\nwait 0.5");
        Assert.Contains("<lastUser>Ann</lastUser>", p.File("GameDataPTB.txt"));
        string shown = p.Do("click btnAcc(Clone)\nclick 0 150\nclick btnApply(Clone)\nwait 0.5\nlook");
        Assert.Contains("<lastUser>Bob</lastUser>", p.File("GameDataPTB.txt"));
        Assert.Contains("text \"Welcome Bob!!\"", shown);
    }

    [Fact]
    public void DeletingAProfileRemovesItsNameAndFile()
    {
        Play p = AtMainScreen();
        AddProfile(p, "Bob", 150);
        // A user file is written first so that deleting the profile has a file to remove.
        System.IO.File.WriteAllText(System.IO.Path.Combine(p.Data, "GameData - Bob.txt"), "x");
        p.Do("click btnAcc(Clone)\nclick btnDelete(Clone)\nwait 0.5");
        Assert.False(p.Has("GameData - Bob.txt"));
        Assert.DoesNotContain("<string>Bob</string>", p.File("GameDataPTB.txt"));
    }

    [Theory]
    [InlineData("click 250 85", "Bob")]                // the current one: the first one left
    [InlineData("click 0 150\nclick 250 150", "Cy")]   // the highlighted one: the current one stays
    public void DeletingAProfileThenApplyingWelcomesWhoIsLeft(string delete, string applied)
    {
        Play p = AtMainScreen();
        AddProfile(p, "Bob", 150);
        AddProfile(p, "Cy", 85);
        Assert.Contains("text \"Welcome " + applied + "!!\"", p.Do("click btnAcc(Clone)\n" + delete + "\nclick btnApply(Clone)\nwait 0.5\nlook"));
        Assert.Contains("<lastUser>" + applied + "</lastUser>", p.File("GameDataPTB.txt"));
    }

    /// <summary>
    /// The wait runs on Task.Run so that the 10-second Timeout can end the test if the animation
    /// never lets the wait return.
    /// </summary>
    [Fact(Timeout = 10000)]
    public async Task AButtonsDefaultAnimationWithNoDelayPlaysThrough()
    {
        Play p = AtMainScreen();
        UIButtonMaxi play = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Main/play", typeof(UIButtonMaxi))) as UIButtonMaxi;
        play.DefaultAnimDelay = 0;
        play.AutoplayControlAnimOnStart = true;
        await Task.Run(() => p.Do("wait 1"));
    }

    [Fact]
    public void ExitQuitsTheGame()
    {
        Play p = AtMainScreen();
        Assert.Contains("quit", p.Do("click exit(Clone)\nwait 1"));
        // Host.Game.Quit records that the game asked to quit; the output also contains "quit".
        Assert.True(Host.Game.Quit);
    }
}
