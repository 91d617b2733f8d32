using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test types commands into the player, as a person would, and reads what it prints.
public class GameTests {
    static string Play(string commands, string scene = "") {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "player.dll") + " " + scene) { RedirectStandardInput = true, RedirectStandardOutput = true };
        using Process player = Process.Start(start);
        player.StandardInput.Write(commands.Replace(';', '\n') + "\n");
        player.StandardInput.Close();
        string output = player.StandardOutput.ReadToEnd();
        player.WaitForExit();
        return output;
    }

    // What the last `show` printed of an object.
    static string Shown(string output, string name) { return output.Split('\n').Last(l => l.StartsWith(name + " ")); }

    static int Count(string output, string text) { return output.Split('\n').Count(l => l.Contains(text)); }

    [Fact]
    public void MenuStartsTheSdkOnceAndKeepsSoundOff() {
        string o = Play("send Menu OnOffSound;load menu;show");
        Assert.Equal(1, Count(o, "SDK started: app id YOUR_APP_ID"));
        Assert.Equal(1, Count(o, "Unity Ads initialized: YOUR_UNITY_ADS_GAME_ID"));
        Assert.Contains("sprite SoundOff fill 1 animation null", Shown(o, "imgSound"));
        Assert.EndsWith("audio paused", Shown(o, "Menu"));
    }

    [Fact]
    public void MenuSoundTogglesBothWays() {
        string o = Play("send Menu OnOffSound;send Menu OnOffSound;show");
        Assert.Contains("sprite SoundOn fill 1 animation idleSound", Shown(o, "imgSound"));
        Assert.EndsWith("audio playing", Shown(o, "Menu"));
    }

    [Fact]
    public void MenuButtons() {
        string o = Play("send Menu RateGame;send Menu MoreGame;send Menu VaoGame;show");
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.example.bartender", o);
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.example.othergame", o);
        Assert.StartsWith("Waiter on", Shown(o, "Waiter"));
    }

    [Fact]
    public void GameplaySoundStartsOffAndToggles() {
        string o = Play("send Menu OnOffSound;send Menu VaoGame;show");
        Assert.EndsWith("audio paused", Shown(o, "Music"));
        Assert.Contains("sprite ToggleOff", Shown(o, "imgToggle"));
        o = Play("send Music OnOffSound;show", "gameplay");
        Assert.Contains("sprite SoundOff", Shown(o, "btnSound"));
        Assert.EndsWith("audio paused", Shown(o, "Music"));
    }

    [Fact]
    public void TakeAndReturnABottle() {
        string o = Play("send Bar TakeWine 1;wait 2;show", "gameplay");
        Assert.StartsWith("Bottle1 off", Shown(o, "Bottle1"));
        Assert.Contains("sprite wine1", Shown(o, "BanTay"));
        Assert.Contains("White wine", Shown(o, "txtWine"));
        o = Play("send Bar TakeWine 1;wait 2;send BanTay OnMouseDown;wait 2;show", "gameplay");
        Assert.StartsWith("Bottle1 on", Shown(o, "Bottle1"));
        Assert.Contains("sprite hand", Shown(o, "BanTay"));
        Assert.Contains("\"What will you add??\"", Shown(o, "txtWine"));
    }

    [Fact]
    public void ASecondBottleReturnsTheFirst() {
        string o = Play("send Bar TakeWine 0;wait 3;send Bar TakeWine 2;wait 4;show", "gameplay");
        Assert.StartsWith("Bottle0 on", Shown(o, "Bottle0"));
        Assert.StartsWith("Bottle2 off", Shown(o, "Bottle2"));
        Assert.Contains("sprite wine2", Shown(o, "BanTay"));
    }

    [Fact]
    public void PourUntilFullThenStopOnRelease() {
        string o = Play("send Bar TakeWine 0;wait 3;send Bar RotRuou;wait 1.5;show;wait 4;show;send Bar NgungRot;wait 1;show", "gameplay");
        string[] shows = o.Split("Camera on");
        Assert.Matches("fill 0\\.[1-9]", Shown(shows[1], "CountWine"));
        Assert.Contains("turned 159", Shown(shows[1], "BanTay"));
        Assert.StartsWith("waterFall on", Shown(shows[1], "waterFall"));
        Assert.EndsWith("audio playing", Shown(shows[1], "wineFall"));
        Assert.Contains("fill 1", Shown(shows[2], "CountWine"));
        Assert.StartsWith("CocRuou off", Shown(o, "CocRuou"));
        Assert.StartsWith("waterFall off", Shown(o, "waterFall"));
        Assert.EndsWith("audio paused", Shown(o, "wineFall"));
        Assert.Contains("turned 263", Shown(o, "BanTay"));
    }

    [Fact]
    public void AFullGlassTakesNoMore() {
        string o = Play("send Bar TakeWine 0;wait 3;send Bar RotRuou;wait 5;send Bar NgungRot;wait 1;send Bar RotRuou;wait 2;show", "gameplay");
        Assert.StartsWith("CocRuou on", Shown(o, "CocRuou"));
        Assert.StartsWith("waterFall off", Shown(o, "waterFall"));
        Assert.Contains("turned 263", Shown(o, "BanTay"));
    }

    [Fact]
    public void TakeIce() {
        string o = Play("send Waiter LayDa Ice;wait 1;show", "gameplay");
        Assert.Contains("sprite handIce", Shown(o, "BanTay"));
        Assert.StartsWith("XengDa on", Shown(o, "XengDa"));
        Assert.StartsWith("Ice off", Shown(o, "Ice"));
        o = Play("send Waiter LayDa Ice;wait 3;show", "gameplay");
        Assert.Contains("sprite hand", Shown(o, "BanTay"));
        Assert.StartsWith("XengDa off", Shown(o, "XengDa"));
        Assert.StartsWith("Ice on", Shown(o, "Ice"));
    }

    [Fact]
    public void TakeFruit() {
        string o = Play("send Waiter LayHoaQua;send Waiter takeFruit;wait 1.5;show;wait 0.2;show", "gameplay");
        string[] shows = o.Split("Camera on");
        Assert.EndsWith("animation takeFruit", Shown(shows[1], "Waiter"));
        Assert.EndsWith("animation takeFruit (animator off)", Shown(shows[2], "Waiter"));
    }

    [Fact]
    public void ShakeIsRefusedBelowATenth() {
        string o = Play("send Bar TakeWine 0;wait 3;send Bar RotRuou;wait 1;send Bar NgungRot;send Bar SocLo;wait 2;show", "gameplay");
        Assert.EndsWith("animation idle", Shown(o, "Waiter"));
    }

    [Fact]
    public void ShakeReturnsTheBottleFirstThenDrink() {
        string o = Play("send Bar TakeWine 0;wait 3;send Bar RotRuou;wait 1.5;send Bar NgungRot;send Bar SocLo;wait 1;show;wait 1;show;send Bar NgungSocLo;show;"
            + "send Bar NocRuou;send Waiter SayRuou;send Waiter ShowGameOver;show", "gameplay");
        string[] shows = o.Split("Camera on");
        Assert.EndsWith("animation idle", Shown(shows[1], "Waiter"));
        Assert.StartsWith("Bottle0 on", Shown(shows[2], "Bottle0"));
        Assert.EndsWith("animation SocLo Soc=1", Shown(shows[2], "Waiter"));
        Assert.EndsWith("animation SocLo Soc=2", Shown(shows[3], "Waiter"));
        Assert.Matches("animation RotRuou Soc=[5-9]$", Shown(o, "Waiter"));
        Assert.StartsWith("panel on", Shown(o, "panel"));
    }

    [Fact]
    public void ArrowsMoveAndFlipThePlayer() {
        string o = Play("key RightArrow;show;key LeftArrow 0.05;show", "gameplay");
        string[] shows = o.Split("Camera on");
        Assert.EndsWith("Player on at (1, -3)", Shown(shows[1], "Player"));
        Assert.EndsWith("Player on at (-2, -3) scale (-1, 1)", Shown(shows[2], "Player"));
    }
}
