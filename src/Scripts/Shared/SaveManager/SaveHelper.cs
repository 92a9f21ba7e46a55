/*
 * Stores game settings, unlocks, level results and coin totals in PlayerPrefs under string keys.
 * SaveManager reads and writes Globals and the AudioManager singleton. Each value becomes an
 * invariant-culture string, which SaveHelper encodes with StringEncryptor before storing it.
 * Loading decodes and parses the text back, and falls back to a per-call default when the key is
 * absent. Pending writes are flushed explicitly through SaveAllGameData.
 */
using System.Globalization;
using UnityEngine;

/// <summary>
/// PlayerPrefs key names. Changing one makes data saved under the old name unreachable. The
/// per-index keys (cars, level stars, best times) get the index appended, e.g. index 3 appends "3".
/// </summary>
public class SaveConstants
{
    public static readonly string sensitivity = "ybnoomqq28";
    public static readonly string controlMode = "dsbbbfd425";

    public static readonly string clipSize = "qqwdf44bnk";
    public static readonly string fireRate = "afb555bf79";

    public static readonly string totalCoins = "bbbfdt5445";
    public static readonly string totalGems = "bbbfdt1116";

    public static readonly string hasSemiAuto = "vvdfg55557";
    public static readonly string yourBest = "cccerert43";

    public static readonly string hasRemoveAds = "cnbnr44445";
    public static readonly string hasDoubleCoin = "cnbnr44446";
    public static readonly string hasLevel2 = "vsdgher400";
    public static readonly string hasNoKick = "fdbgffg1hv";
    public static readonly string willAuthGoogle = "hbuuu4441j";
    public static readonly string hasRatedApp = "hbugu4441b";

    public static readonly string carAvail = "vbtg43663q";
    public static readonly string trackAvail = "vbtg123124";
    public static readonly string selectedCar = "xccvnnnnnn";

    public static readonly string musicMuted = "mutedv2200";
    public static readonly string musicVolume = "mscvnnnnn2";
    public static readonly string sfxVolume = "sfxvnnnnn1";
    public static readonly string gdprAccepted = "gdpraccccc";

    public static readonly string levelStar = "lvlsrr3111";

    public static readonly string coinsCollected = "conss9911g";
}

public class SaveManager
{
    #region GENERIC_OPERATIONS

    /// <summary>
    /// Deletes every PlayerPrefs key, including keys this class never writes, so every later load
    /// returns its default.
    /// </summary>
    public static void ResetGameData()
    {
        SaveHelper.DeleteAllKeys();
    }

    public static void SaveAllGameData()
    {
        SaveHelper.WriteToDisc();
    }
    #endregion

    #region GLOBAL_SAVE
    /// <summary>
    /// Control mode is stored as its integer value, so reordering the Globals.ControlMode members
    /// changes what older saves load as.
    /// </summary>
    public static void SaveSettings()
    {
        SaveHelper.SaveFloat(SaveConstants.sensitivity, Globals.sensitivity);
        SaveHelper.SaveInt(SaveConstants.controlMode, (int)Globals.controlMode);

        SaveHelper.SaveBool(SaveConstants.hasRemoveAds, Globals.hasRemoveAds);
        SaveHelper.SaveBool(SaveConstants.hasRatedApp, Globals.appRated);

        SaveHelper.SaveBool(SaveConstants.musicMuted, AudioManager.Instance.isMuted);
        SaveHelper.SaveFloat(SaveConstants.sfxVolume, AudioManager.Instance.SfxVolume);
    }


    /// <summary>
    /// Defaults apply key by key when nothing was saved: 0.5 sensitivity, control mode 1, unmuted,
    /// 0.85 SFX volume. Mute state goes through MuteMenuMusic, so AudioManager.Instance must exist
    /// before this runs.
    /// </summary>
    public static void LoadSettings()
    {
        Globals.sensitivity = SaveHelper.LoadFloat(SaveConstants.sensitivity, 0.5f);
        Globals.controlMode = (Globals.ControlMode)SaveHelper.LoadInt(SaveConstants.controlMode, 1);

        Globals.hasRemoveAds = SaveHelper.LoadBool(SaveConstants.hasRemoveAds, false);
        Globals.appRated = SaveHelper.LoadBool(SaveConstants.hasRatedApp, false);

        AudioManager.Instance.MuteMenuMusic(SaveHelper.LoadBool(SaveConstants.musicMuted, false));
        AudioManager.Instance.SfxVolume= SaveHelper.LoadFloat(SaveConstants.sfxVolume, 0.85f);
    }

    public static void SaveCars()
    {
        // The array length decides how many keys are written. If it shrinks, keys saved for the
        // higher indices stay in storage.
        for (int i = 0; i < Globals.availableCars.Length; i++)
        {
            SaveHelper.SaveBool(SaveConstants.carAvail + i, Globals.availableCars[i]);
        }
    }

    public static void LoadCars()
    {
        for (int i = 0; i < Globals.availableCars.Length; i++)
        {

            // A car with no saved key loads as unavailable.
            Globals.availableCars[i] = SaveHelper.LoadBool(SaveConstants.carAvail + i, false);
        }
    }

    public static void SaveLevelStars()
    {
        // levelBestTimes is indexed with the same i, so it must be at least as long as levelStars.
        for (int i = 0; i < Globals.levelStars.Length; i++)
        {
            SaveHelper.SaveInt(SaveConstants.levelStar + i, Globals.levelStars[i]);
            SaveHelper.SaveFloat(SaveConstants.yourBest + i, Globals.levelBestTimes[i]);
        }
    }

    public static void LoadLevelStars()
    {
        for (int i = 0; i < Globals.levelStars.Length; i++)
        {
            // A level with nothing saved gets -1 stars and a best time of 9999.
            Globals.levelStars[i] = SaveHelper.LoadInt(SaveConstants.levelStar + i, -1);
            Globals.levelBestTimes[i] = SaveHelper.LoadFloat(SaveConstants.yourBest + i, 9999);
        }

        // Only the first level is raised from -1 to 0. This line also requires levelStars to be
        // non-empty.
        if (Globals.levelStars[0] < 0)
            Globals.levelStars[0] = 0;
    }

    public static void SaveSelectedCar()
    {
        SaveHelper.SaveInt(SaveConstants.selectedCar, Globals.selectedCar);
    }

    public static void LoadSelectedCar()
    {
        Globals.selectedCar = SaveHelper.LoadInt(SaveConstants.selectedCar, 0);
    }

    /// <summary>
    /// The saved total is reloaded first, so the addition applies to the stored value and replaces
    /// any unsaved value in Globals.totalCoins. For example, with 100 stored, AddCoins(25) leaves
    /// 125 both in Globals and in PlayerPrefs.
    /// </summary>
    public static void AddCoins(int coin)
    {
        LoadCoins();
        Globals.totalCoins += coin;
        SaveCoins();
    }

    public static void SaveCoins()
    {
        SaveHelper.SaveInt(SaveConstants.totalCoins, Globals.totalCoins);
    }

    public static void LoadCoins()
    {
        Globals.totalCoins = SaveHelper.LoadInt(SaveConstants.totalCoins, 0);
    }


    public static void SaveWillAuthGoogle(bool will)
    {
        SaveHelper.SaveBool(SaveConstants.willAuthGoogle, will);
    }

    public static bool LoadWillAuthGoogle()
    {
        // Defaults to true when nothing was saved, unlike the other flags here.
        return SaveHelper.LoadBool(SaveConstants.willAuthGoogle, true);
    }

    public static void SaveGDPRAccepted(bool isAccepted)
    {
        SaveHelper.SaveBool(SaveConstants.gdprAccepted, isAccepted);
    }

    public static bool LoadGDPRAccepted()
    {
        return SaveHelper.LoadBool(SaveConstants.gdprAccepted, false);
    }

    /// <summary>
    /// A running tally kept only in PlayerPrefs, apart from Globals.totalCoins. For example, 40
    /// stored plus 10 saves 50.
    /// </summary>
    public static void AddAndSaveCoinsCollected(int newCoins)
    {
        int coins = LoadCoinsCollected();
        SaveHelper.SaveInt(SaveConstants.coinsCollected, coins + newCoins);
    }

    public static int LoadCoinsCollected()
    {
        return SaveHelper.LoadInt(SaveConstants.coinsCollected, 0);
    }

    #endregion
}

// Every value is kept in PlayerPrefs as text encrypted with StringEncryptor.
public class SaveHelper
{
    public static void SaveInt(string key, int value)
    {
        Save(key, value.ToString(CultureInfo.InvariantCulture));
    }

    public static void SaveFloat(string key, float value)
    {
        // Invariant culture fixes the decimal point, so 0.85 is stored as "0.85" even under a
        // comma locale, which matches the parse in LoadFloat.
        Save(key, value.ToString(CultureInfo.InvariantCulture));
    }

    public static void SaveBool(string key, bool value)
    {
        // bool.ToString gives "True" or "False", and bool.Parse in LoadBool accepts either.
        Save(key, value.ToString());
    }

    public static int LoadInt(string key, int defaultValue)
    {
        // Only the key's presence selects the default. Stored text that decodes to something
        // non-numeric makes int.Parse throw.
        return PlayerPrefs.HasKey(key) ? int.Parse(Load(key), CultureInfo.InvariantCulture) : defaultValue;
    }

    public static float LoadFloat(string key, float defaultValue)
    {
        return PlayerPrefs.HasKey(key) ? float.Parse(Load(key), CultureInfo.InvariantCulture) : defaultValue;
    }

    public static bool LoadBool(string key, bool defaultValue)
    {
        return PlayerPrefs.HasKey(key) ? bool.Parse(Load(key)) : defaultValue;
    }

    public static void DeleteAllKeys()
    {
        PlayerPrefs.DeleteAll();
    }

    public static void WriteToDisc()
    {
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Every typed save passes through here, so all values are stored as strings, and
    /// PlayerPrefs.GetInt or GetFloat on these keys won't read them.
    /// </summary>
    private static void Save(string key, string value)
    {
        PlayerPrefs.SetString(key, StringEncryptor.EncryptStr(value));
    }

    private static string Load(string key)
    {
        return StringEncryptor.DecryptStr(PlayerPrefs.GetString(key));
    }
}
