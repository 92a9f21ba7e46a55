using System;
using System.IO;
using UnityEngine;
using Xunit;

// The jobs that need no scene: rotating pickups, panel shake, saved game data, string encryption, audio.
public class ScriptTests
{
    [Fact]
    public void EachRotatorStartsEightDegreesFurtherRoundAndTurns()
    {
        Time.timeScale = 1f;
        Transform first = new GameObject("CoinA").AddComponent<Rotator>().transform;
        Transform second = new GameObject("CoinB").AddComponent<Rotator>().transform;
        Engine.Step(0.02f);
        float start = first.rotation.eulerAngles.y;
        Engine.Step(0.02f);
        Assert.Equal((start + 6f, start + 14f), (first.rotation.eulerAngles.y, second.rotation.eulerAngles.y));
    }

    [Fact]
    public void ShakenPanelTiltsAndComesToRest()
    {
        Time.timeScale = 1f;
        PanelRotator panel = new GameObject("ShakenPanel").AddComponent<PanelRotator>();
        Engine.Step(0.02f);
        panel.Shake();
        float tilt = 0f;
        for (int i = 0; i < 40; i++)
        {
            Engine.Step(0.02f);
            tilt = Math.Max(tilt, Math.Abs(panel.transform.rotation.eulerAngles.z));
        }
        float rest = panel.transform.rotation.eulerAngles.z;
        Engine.Step(0.02f);
        Assert.Equal(rest, panel.transform.rotation.eulerAngles.z);
        Assert.True(Math.Abs(rest) < tilt);
    }

    [Fact]
    public void SavedGameDataIsLoadedBack()
    {
        SaveManager.ResetGameData();
        Globals.controlMode = Globals.ControlMode.TILT;
        AudioManager.Instance.SfxVolume = 0.4f;
        Globals.availableCars[1] = true;
        Globals.levelStars[3] = 2;
        Globals.levelBestTimes[3] = 42.5f;
        Globals.selectedCar = Globals.totalCoins = 300;
        SaveManager.SaveSettings();
        SaveManager.SaveCars();
        SaveManager.SaveLevelStars();
        SaveManager.SaveSelectedCar();
        SaveManager.SaveCoins();
        SaveManager.SaveWillAuthGoogle(false);
        SaveManager.SaveGDPRAccepted(true);
        SaveManager.AddAndSaveCoinsCollected(50);
        SaveManager.SaveAllGameData();
        Globals.availableCars[1] = false;
        Globals.levelStars[3] = Globals.selectedCar = Globals.totalCoins = 0;
        SaveManager.LoadSettings();
        SaveManager.LoadCars();
        SaveManager.LoadLevelStars();
        SaveManager.LoadSelectedCar();
        SaveManager.LoadCoins();
        Assert.Equal((Globals.ControlMode.TILT, 0.4f, true, 2, 42.5f, 300, 300), (Globals.controlMode, AudioManager.Instance.SfxVolume, Globals.availableCars[1], Globals.levelStars[3], Globals.levelBestTimes[3], Globals.selectedCar, Globals.totalCoins));
        Assert.Equal((false, true, 50), (SaveManager.LoadWillAuthGoogle(), SaveManager.LoadGDPRAccepted(), SaveManager.LoadCoinsCollected()));
        Assert.Contains(SaveConstants.totalCoins + "\t" + StringEncryptor.EncryptStr("300"), File.ReadAllLines("PlayerPrefs.txt"));
    }

    [Fact]
    public void DefaultsAfterResetAndAddCoinsAddsToWhatIsSaved()
    {
        Globals.totalCoins = 300;
        SaveManager.SaveCoins();
        SaveManager.ResetGameData();
        SaveManager.LoadSettings();
        SaveManager.LoadCars();
        SaveManager.LoadLevelStars();
        SaveManager.LoadSelectedCar();
        SaveManager.LoadCoins();
        Assert.Equal((0.5f, Globals.ControlMode.BUTTONS, false, 0.85f, false), (Globals.sensitivity, Globals.controlMode, AudioManager.Instance.isMuted, AudioManager.Instance.SfxVolume, Globals.availableCars[0]));
        Assert.Equal((0, -1, 9999f, 0, 0), (Globals.levelStars[0], Globals.levelStars[1], Globals.levelBestTimes[0], Globals.selectedCar, Globals.totalCoins));
        Assert.Equal((true, false, 0), (SaveManager.LoadWillAuthGoogle(), SaveManager.LoadGDPRAccepted(), SaveManager.LoadCoinsCollected()));
        SaveManager.AddCoins(100);
        Globals.totalCoins = 5;
        SaveManager.AddCoins(25);
        Assert.Equal(125, Globals.totalCoins);
    }

    [Fact]
    public void StringsAreEncryptedWithEitherKeyAndDecryptedBack()
    {
        string secret = StringEncryptor.EncryptStr("best 42.5");
        string control = StringEncryptor.EncryptStrControl("best 42.5");
        Assert.DoesNotContain("best", secret + control);
        Assert.NotEqual(secret, control);
        Assert.Equal(("best 42.5", "best 42.5"), (StringEncryptor.DecryptStr(secret), StringEncryptor.DecryptStrControl(control)));
    }

    [Fact]
    public void AudioManagerPlaysMusicAndSoundEffects()
    {
        AudioManager audio = AudioManager.Instance;
        AudioSource music = RaceTests.Source("musicAudio");
        AudioSource coin = RaceTests.Source("coinAudio");
        AudioSource counter = RaceTests.Source("coinGUIAudio");
        Engine.Step(0.02f);
        audio.MuteMenuMusic(true);
        Assert.True(music.isPlaying && music.mute);
        audio.MuteMenuMusic(false);
        audio.LowerMenuMusic();
        Assert.True(!music.mute && music.volume < 1f);
        audio.fuelCollectClip = new AudioClip();
        audio.SfxVolume = 0.5f;
        audio.PlayFuelCollect();
        Assert.True(coin.isPlaying && coin.clip == audio.fuelCollectClip && coin.volume == 0.5f);
        audio.PlayClockTick();
        Assert.True(counter.isPlaying && counter.loop);
        audio.StopClockTick();
        Assert.False(counter.isPlaying);
        audio.PlayCoinCounter();
        audio.StopAllSFX();
        Assert.False(coin.isPlaying || counter.isPlaying);
        Assert.True(music.isPlaying);
    }
}
