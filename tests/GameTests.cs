/*
 * Runs the built player.dll as a fresh dotnet process for each test, feeds it a command script and
 * checks its printed output. Play closes standard input after writing, so the player's read loop
 * ends after the last command and the whole output can be read. Shows only asks that each text
 * appear somewhere in the output, and Count counts matching lines, so both depend on the exact
 * line format of the player's show command. Tests run one at a time, as the assembly attribute
 * sets.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test types commands (split at ';') into the player, as a person would, and reads what it prints.
public class GameTests {
    /// <summary>
    /// An empty scene argument leaves the player its default, the menu.
    /// </summary>
    static string Play(string commands, string scene = "") {
        var start = new ProcessStartInfo("dotnet", AppContext.BaseDirectory + "player.dll " + scene) { RedirectStandardInput = true, RedirectStandardOutput = true };
        using Process player = Process.Start(start);
        player.StandardInput.Write(commands.Replace(';', '\n'));
        player.StandardInput.Close();
        return player.StandardOutput.ReadToEnd();
    }

    static void Shows(string output, params string[] texts) {
        foreach (string text in texts) Assert.Contains(text, output);
    }

    /// <summary>
    /// Counts lines containing the text, so two hits on one line count once.
    /// </summary>
    static int Count(string output, string text) { return output.Split('\n').Count(l => l.Contains(text)); }

    [Fact]
    public void MenuStartsTheSdkOnceAndKeepsSoundOff() {
        // The reload in the middle lets the test check that the start lines print once over two
        // menu loads and that sound stays off after it.
        string o = Play("send Menu OnOffSound;load menu;show");
        Assert.Equal(1, Count(o, "SDK started: app id YOUR_APP_ID"));
        Assert.Equal(1, Count(o, "Unity Ads initialized: YOUR_UNITY_ADS_GAME_ID"));
        Shows(o, "Menu on at (0, 0) audio paused", "imgSound on at (0, 0) sprite SoundOff fill 1 animation null");
    }

    [Fact]
    public void MenuSoundTogglesBothWays() {
        string o = Play("send Menu OnOffSound;send Menu OnOffSound;show");
        Shows(o, "Menu on at (0, 0) audio playing", "imgSound on at (0, 0) sprite SoundOn fill 1 animation idleSound");
    }

    [Fact]
    public void MenuButtons() {
        // "Waiter on" only shows that VaoGame led to the gameplay scene.
        Shows(Play("send Menu RateGame;send Menu MoreGame;send Menu VaoGame;show"), "Open URL: https://play.google.com/store/apps/details?id=com.example.bartender",
            "Open URL: https://play.google.com/store/apps/details?id=com.example.othergame", "Waiter on");
    }

    [Fact]
    public void GameplaySoundStartsOffAndToggles() {
        string o = Play("send Menu OnOffSound;send Menu VaoGame;show;send Music OnOffSound;show");
        Shows(o, "Music on at (0, 0) audio paused", "btnSound on at (0, 0) sprite SoundOff", "imgToggle on at (0, 0) sprite ToggleOff",
            "Music on at (0, 0) audio playing", "btnSound on at (0, 0) sprite SoundOn", "imgToggle on at (0, 0) sprite ToggleOn");
    }

    [Fact]
    public void TakeABottle() {
        Shows(Play("send Bar TakeWine 1;wait 2;show", "gameplay"), "Sound: takedWine", "Bottle1 off", "sprite wine1", "text \"White wine: light and cold.\"");
    }

    [Fact]
    public void ATapReturnsTheBottle() {
        // The trailing newline makes "sprite hand" end its line, so handIce does not match.
        Shows(Play("send Bar TakeWine 1;wait 2;send BanTay OnMouseDown;wait 2;show", "gameplay"), "Sound: payedWine", "Bottle1 on", "sprite hand\n", "text \"What will you add??\"");
    }

    [Fact]
    public void ASecondBottleReturnsTheFirst() {
        Shows(Play("send Bar TakeWine 0;wait 3;send Bar TakeWine 2;wait 4;show", "gameplay"), "Bottle0 on", "Bottle2 off", "sprite wine2");
    }

    [Fact]
    public void PourThenStopOnRelease() {
        string o = Play("send Bar TakeWine 0;wait 3;send Bar RotRuou;wait 1.5;show;send Bar NgungRot;wait 1;show", "gameplay");
        // As neither order nor show line is checked, "CocRuou on" and "CocRuou off" are each
        // matched wherever they appear.
        Shows(o, "CocRuou on", "CountWine on at (2, 0) fill 0.22", "turned 159 sprite wine0", "waterFall on", "wineFall on at (0, 0) audio playing",
            "CocRuou off", "CountWine off at (2, 0) fill 0.22", "turned 263 sprite wine0", "waterFall off", "wineFall on at (0, 0) audio paused");
    }

    [Fact]
    public void PouringStopsAtFull() {
        string o = Play("send Bar TakeWine 0;wait 3;send Bar RotRuou;wait 5;show;send Bar NgungRot;wait 1;send Bar RotRuou;wait 2;show", "gameplay");
        Shows(o, "CountWine on at (2, 0) fill 1", "turned 263 sprite wine0");
        // Only one of the two show lines may have waterFall on.
        Assert.Equal(1, Count(o, "waterFall on"));
    }

    [Fact]
    public void TakeIce() {
        Shows(Play("send Waiter LayDa Ice;wait 1;show;wait 2;show", "gameplay"), "sprite handIce", "XengDa on", "Ice off", "sprite hand\n", "XengDa off", "Ice on");
    }

    [Fact]
    public void TakeFruit() {
        string o = Play("send Waiter LayHoaQua;send Waiter takeFruit;wait 1.5;show;wait 0.2;show", "gameplay");
        Shows(o, "animation takeFruit\n", "animation takeFruit (animator off)");
    }

    [Fact]
    public void ShakeIsRefusedBelowATenth() {
        Shows(Play("send Bar TakeWine 0;wait 3;send Bar RotRuou;wait 1;send Bar NgungRot;send Bar SocLo;wait 2;show", "gameplay"), "Waiter on at (0, 0) animation idle");
    }

    [Fact]
    public void ShakeReturnsTheBottleFirst() {
        string o = Play("send Bar TakeWine 0;wait 3;send Bar RotRuou;wait 1.5;send Bar NgungRot;send Bar SocLo;wait 1;show;wait 1;show;send Bar NgungSocLo;show", "gameplay");
        Shows(o, "Bottle0 on", "animation idle", "animation SocLo Soc=1", "animation SocLo Soc=2");
    }

    [Fact]
    public void DrinkEndsTheGame() {
        // The pattern needs a line with Soc between 5 and 9 and, any number of lines later, a
        // panel on line.
        Assert.Matches("animation RotRuou Soc=[5-9]\n(.*\n)*panel on", Play("send Bar NocRuou;send Waiter SayRuou;send Waiter ShowGameOver;show", "gameplay"));
    }

    [Fact]
    public void ArrowsMoveAndFlipThePlayer() {
        // At 1/60 s a frame, a key without seconds runs one frame and 0.05 runs three, giving x =
        // 1 and then -2.
        Shows(Play("key RightArrow;show;key LeftArrow 0.05;show", "gameplay"), "Player on at (1, -3)\n", "Player on at (-2, -3) scale (-1, 1)");
    }

    [Fact]
    public void DemoStartsTheSdkOnceAndEscapeQuits() {
        string o = Play("load demo;key Escape;show", "demo");
        Assert.Equal(1, Count(o, "SDK started: app id YOUR_DEMO_APP_ID"));
        // Quit stops the input loop, so the show after Escape is never read and Quit is the last
        // line.
        Assert.EndsWith("Quit\n", o);
    }

    [Fact]
    public void DemoPlayOpensTheAdsScene() {
        Shows(Play("send Demo gamePlayOnclick;show", "demo"), "Ads on", "loadingTH2 off");
    }

    [Fact]
    public void LoadAndShowAnAd() {
        // wait 0.5 is 30 frames, enough for the half-second answers that the stub Interstitial
        // schedules.
        Shows(Play("load game;send Ads loadAndShowAdsTH1;wait 0.5", "demo"), "Ad shown and closed: play_game",
            "Toast: HandleAdLoaded event received with param = play_game", "Toast: HandleAdDismissed event received with param = play_game");
    }

    [Fact]
    public void BackToMenuAdThenDemo() {
        string o = Play("load game;send Ads loadAdsTH2;show;wait 0.5;show;send Ads showAdsTH2;wait 0.5;show", "demo");
        Shows(o, "loadingTH2 on", "loadingTH2 off", "Ad shown and closed: back_to_menu", "Toast: HandleAdDismissed event received with param = back_to_menu", "Demo on");
        Shows(Play("load game;send Ads showAdsTH2;show", "demo"), "Demo on");
    }

    [Fact]
    public void GameOverAdThenPopupAndReload() {
        string o = Play("load game;send Ads loadAdsTH3;show;wait 0.5;send Ads showAdsTH3;wait 0.5;wait 0.5", "demo");
        Shows(o, "loadingTH3 on", "Ad shown and closed: game_over", "Toast: Show popup Game Over");
        // The test expects two loaded answers for game_over in this run.
        Assert.Equal(2, Count(o, "HandleAdLoaded event received with param = game_over"));
        o = Play("load game;send Ads showAdsTH3;wait 0.5", "demo");
        Shows(o, "Toast: Show popup Game Over", "HandleAdLoaded event received with param = game_over");
        Assert.DoesNotContain("Ad shown", o);
    }

    [Fact]
    public void AdErrorsWithoutTheSdk() {
        // Both start straight in the game scene; the stub Interstitial answers onError while
        // Start.started is false.
        Shows(Play("send Ads loadAdsTH2;wait 0.5;show", "game"), "Toast: HandleAdFailed event received with param = back_to_menu", "Demo on");
        Shows(Play("send Ads loadAdsTH3;wait 0.5", "game"), "Toast: Show popup Game Over", "Toast: HandleAdFailed event received with param = game_over");
    }

    [Fact]
    public void EscapeInTheAdsSceneGoesBack() {
        Shows(Play("key Escape;show", "game"), "Demo on");
    }
}
