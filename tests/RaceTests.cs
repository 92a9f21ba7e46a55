using System;
using System.Linq;
using System.Reflection;
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The race's jobs, played through the example's scenes and lines.
public class RaceTests
{
    public static AudioSource Source(string name) => (AudioSource)typeof(AudioManager).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

    // A new run of the game with what save puts in it, started on the level and run to just after GO!.
    private static void Play(int level, Action save = null, string wait = "wait 4")
    {
        SaveManager.ResetGameData();
        save?.Invoke();
        Globals.totalCoins = 0;
        Array.Clear(Globals.levelStars);
        Array.Clear(Globals.levelBestTimes);
        Time.timeScale = 1f;
        Program.Start(level);
        Run(wait);
    }

    private static void Run(params string[] lines) => Array.ForEach(lines, Program.Execute);

    private static bool Shows(string name) => GameObject.Find(name) != null;

    private static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    private static int Stars() => Enumerable.Range(1, 3).Count(i => Shows("Star" + i));

    private static bool NextWorks() => GameObject.Find("NextButton").GetComponent<Button>().interactable;

    [Fact]
    public void StartLoadsTheSavedGameAndGoesToTheLevelsTrack()
    {
        Play(5, () => SaveManager.AddCoins(700), "wait 0.02");
        Assert.Equal((700, 0, -1, 9999f), (Globals.totalCoins, Globals.levelStars[0], Globals.levelStars[4], Globals.levelBestTimes[4]));
        Assert.Equal((2, 1, 80f, 61f, 47f, "track2"), (Globals.selectedLevel, Globals.selectedSpawnPoint, Globals.timeTo1Stars, Globals.timeTo2Stars, Globals.timeTo3Stars, Globals.sceneToLoad));
    }

    [Fact]
    public void LoaderStopsTheSoundEffectsAndLoadsTheScene()
    {
        Play(1, null, "wait 0.02");
        AudioManager.Instance.PlayClockTick();
        Run("wait 0.16");
        Assert.Equal(("loader", false), (Program.scene, Source("coinGUIAudio").isPlaying));
        Run("wait 0.1");
        Assert.Equal("track1", Program.scene);
    }

    [Fact]
    public void RaceStartsOnTheSpawnPointAfterTheCountdown()
    {
        Play(2, null, "wait 0.6");
        Transform car = UnityEngine.Object.FindObjectOfType<OffroadCarController>().transform;
        Assert.Equal((500f, "Level 2", "3", false), (car.position.x, Text("Level_no_text"), Text("CountDownText"), Shows("FinishPoint0")));
        Assert.Equal((car, true, 0.3f), (Camera.main.GetComponent<SmoothFollow>().target, Shows("FinishPoint1"), Source("musicAudio").volume));
        Run("wait 2.55");
        Assert.Equal((true, false, "GO!"), (Shows("Controls"), Shows("FadeBackground"), Text("CountDownText")));
        Run("wait 1");
        Assert.InRange(float.Parse(Text("TimerText")), 0.9f, 1.2f);
    }

    [Fact]
    public void FuelRunsDownAndWarnsWhenLow()
    {
        Play(1);
        int fuel = int.Parse(Text("FuelText"));
        Run("wait 7.2");
        Assert.Equal((fuel - 10).ToString(), Text("FuelText"));
        Run("wait 59");
        bool[] blinks = Enumerable.Range(0, 60).Select(i => { Run("wait 0.02"); return Shows("LowFuelIndicator"); }).ToArray();
        Assert.True(blinks.Contains(true) && blinks.Contains(false) && Source("coinGUIAudio").isPlaying);
        Run("send GameHandler FuelCollected Fuel1", "wait 0.02");
        Assert.False(Shows("LowFuelIndicator") || Source("coinGUIAudio").isPlaying);
    }

    [Fact]
    public void PauseStopsTimeAndTheEngineAndShowsThePauseMenu()
    {
        Play(1);
        AudioSource engine = UnityEngine.Object.FindObjectOfType<OffroadCarController>().GetComponent<AudioSource>();
        string time = Text("TimerText");
        Run("key P", "wait 1");
        Assert.Equal((time, false), (Text("TimerText"), engine.isPlaying));
        Run("key P", "key Escape");
        Assert.Equal((true, false), (Shows("PauseMenu"), engine.isPlaying));
        Run("key Escape");
        Assert.Equal((false, 1f, true), (Shows("PauseMenu"), Time.timeScale, engine.isPlaying));
        Run("send GameHandler pausePressed");
        Assert.True(Shows("PauseMenu"));
        Run("send GameHandler resumePressed");
        Assert.False(Shows("PauseMenu"));
    }

    [Fact]
    public void PickupsHideAndAddCoinsAndFuel()
    {
        Play(1);
        int fuel = int.Parse(Text("FuelText"));
        Run("send GameHandler CoinCollected Coin1", "wait 0.3");
        Text label = GameObject.Find("PlusCoinsText1").GetComponent<Text>();
        Assert.Equal((false, "25", "+25"), (Shows("Coin1"), Text("CurrentCollectedCoinsText"), label.text));
        Assert.True(label.transform.localPosition.y > 80f && label.color.a < 1f);
        Run("send GameHandler FuelCollected Fuel1");
        Assert.Equal("+30", Text("PlusFuelText"));
        Run("send GameHandler FuelCollected Fuel2", "send GameHandler GemCollected Gem", "wait 0.4");
        Assert.Equal(("+18", false, false, false), (Text("PlusFuelText"), Shows("Fuel1"), Shows("Fuel2"), Shows("Gem")));
        Assert.Equal((fuel + 47).ToString(), Text("FuelText"));
    }

    [Fact]
    public void OutOfFuelOffersOneContinue()
    {
        Play(1);
        Run("wait 72");
        Assert.True(Shows("ContinuePanel") && !Shows("Mobile_OSD") && Time.timeScale < 0.001f);
        Run("send GameHandler continueYesPressed", "wait 1");
        Assert.Equal((false, true, "49"), (Shows("ContinuePanel"), Shows("Mobile_OSD"), Text("FuelText")));
        Run("wait 37");
        Assert.True(Shows("FinishMenu") && !Shows("ContinuePanel"));
    }

    [Fact]
    public void OutOfFuelFinishesWithNoStarsAndNoTime()
    {
        Play(1);
        Globals.timeTo3Stars = 999f;
        Run("wait 72", "send GameHandler continueNoPressed");
        Assert.Equal(("Failed!", "Time: ----", 0, 9999f, false), (Text("Finish_type_text"), Text("CurrentTimeText"), Stars(), Globals.levelBestTimes[0], NextWorks()));
    }

    [Fact]
    public void FinishSavesCoinsAndBestTimeAndCountsUp()
    {
        PlayGameServices.achievements.Clear();
        Play(1, () => SaveManager.AddCoins(100));
        Run("send GameHandler CoinCollected Coin1", "wait 10", "send GameHandler DoGameOverThings");
        SaveManager.LoadCoins();
        SaveManager.LoadLevelStars();
        Assert.Equal((125, 25, 25L), (Globals.totalCoins, SaveManager.LoadCoinsCollected(), PlayGameServices.scores[Globals.leaderBoardID_Android]));
        Assert.Equal(("Completed!", 3, 3, 0, true), (Text("Finish_type_text"), Globals.levelStars[0], Stars(), Globals.levelStars[1], NextWorks()));
        Assert.Equal("Time: " + Globals.levelBestTimes[0].ToString("f2"), Text("CurrentTimeText"));
        Assert.InRange(Globals.levelBestTimes[0], 10.9f, 11.1f);
        Run("wait 0.6");
        Assert.True(Source("coinGUIAudio").isPlaying);
        Run("wait 3");
        Assert.Equal(("25", "300", "325", false), (Text("CoinsCollectedTextValue"), Text("FuelBonusTextValue"), Text("TotalCoinsTextValue"), Source("coinGUIAudio").isPlaying));
    }

    [Fact]
    public void StarsFollowTheLevelsTimesAndOpenTheNextLevel()
    {
        for (int stars = 3; stars >= 0; stars--)
        {
            Play(2);
            Globals.timeTo3Stars = 1.5f;
            Globals.timeTo2Stars = 2.5f;
            Globals.timeTo1Stars = 3.5f;
            Run("wait " + (3 - stars), "send GameHandler DoGameOverThings");
            Assert.Equal((stars, stars > 0 ? "Completed!" : "Failed!", stars > 0), (Stars(), Text("Finish_type_text"), NextWorks()));
        }
        Play(21);
        Run("send GameHandler DoGameOverThings");
        Assert.False(NextWorks());
    }

    [Fact]
    public void EveryThirdFinishShowsAPopupAd()
    {
        Globals.inGameAdCounter = 0;
        int[] counters = Enumerable.Range(0, 3).Select(i => { Play(1); Run("send GameHandler DoGameOverThings"); return Globals.inGameAdCounter; }).ToArray();
        Assert.Equal(new[] { 1, 2, 0 }, counters);
    }

    [Fact]
    public void AchievementsUnlockAtTheirThresholds()
    {
        foreach ((int level, int coins, string unlocked) in new[] { (4, 4974, ""), (5, 4975, "COINS_5000 LEVELS_5 "), (10, 9975, "COINS_10000 LEVELS_10 "), (20, 24975, "COINS_25000 LEVELS_20 ") })
        {
            PlayGameServices.achievements.Clear();
            Play(level, () => SaveManager.AddAndSaveCoinsCollected(coins));
            Run("send GameHandler CoinCollected Coin1", "send GameHandler DoGameOverThings");
            Assert.Equal((unlocked + "THREE_STARS").Split(' ').Select(a => "ACHIEVEMENT_ID_" + a), PlayGameServices.achievements);
        }
    }

    [Fact]
    public void MenuButtonsRestartGoToTheNextLevelAndHome()
    {
        Play(3);
        Run("send GameHandler DoGameOverThings", "send GameHandler restartPressed", "wait 0.5");
        Assert.Equal(("track1", "Level 3", true, 1f), (Program.scene, Text("Level_no_text"), Shows("FinishPoint2"), Time.timeScale));
        Run("send GameHandler nextPressed", "wait 0.5");
        Assert.Equal(("track2", "Level 4", true, 44f), (Program.scene, Text("Level_no_text"), Shows("FinishPoint0"), Globals.timeTo3Stars));
        Run("send GameHandler homePressed", "wait 0.5");
        Assert.Equal("menu", Program.scene);
    }

    [Fact]
    public void TutorialLabelSlidesDownWaitsAndSlidesBackUp()
    {
        Play(1);
        Transform label = GameObject.Find("Label_Tutorial").transform;
        Run("send GameHandler animateDownLabel", "wait 0.7");
        Assert.Equal(190f, label.localPosition.y);
        Run("wait 1.8");
        Assert.Equal(190f, label.localPosition.y);
        Run("wait 0.8");
        Assert.Equal(720f, label.localPosition.y);
    }
}
