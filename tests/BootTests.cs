/*
 * Drives the game from boot with a Play object and checks its settings file. With no file, the
 * boot writes the default settings. With an existing file, SaveValue takes its values and the file
 * keeps them.
 */
using System.IO;
using Xunit;

public class BootTests
{
    [Fact]
    public void SplashWritesDefaultSettingsAndLoadsTheLogo()
    {
        Play p = new Play();
        p.Do("wait 5");
        Assert.Equal("publisher", p.Scene);
        p.Do("wait 5");
        Assert.Equal("Logo - Maximize", p.Scene);
        string settings = p.File("GameDataPTB.txt");
        Assert.Contains("<music>true</music>", settings);
        Assert.Contains("<musicVolume>0.5</musicVolume>", settings);
    }

    [Fact]
    public void ExistingSettingsAreReadNotOverwritten()
    {
        // A GUID-named folder makes sure the file read is the one written below.
        string data = Path.Combine(Path.GetTempPath(), "ptb-test-settings-" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(data);
        File.WriteAllText(Path.Combine(data, "GameDataPTB.txt"), "<?xml version=\"1.0\" encoding=\"utf-8\"?><DataGame><FirstPlayDate>2013.1.10</FirstPlayDate><TimeBombActive>false</TimeBombActive><FullScreenMode>false</FullScreenMode><music>true</music><sound>true</sound><musicVolume>0.2</musicVolume><soundVolume>0.75</soundVolume><lastUser>Bob</lastUser><Username><string>Bob</string></Username></DataGame>");
        // Set beforehand so the later check reflects the file's FullScreenMode false.
        UnityEngine.Screen.fullScreen = false;
        Play p = new Play(data: data);
        p.Do("wait 1");
        // The 0.2 comes from the file, not the 0.5 default.
        Assert.Equal(0.2f, SaveValue.Instance.MusicVolume);
        Assert.False(UnityEngine.Screen.fullScreen);
        Assert.Contains("<musicVolume>0.2</musicVolume>", p.File("GameDataPTB.txt"));
    }
}
