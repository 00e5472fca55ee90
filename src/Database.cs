/*
 * Wraps PlayerPrefs in static save and load pairs for coins, scores, tutorial and first-race
 * flags, sound, purchases, per-player unlocks and upgrade levels, social buttons, sync times, XP
 * and event odds. Per-player keys embed the player index, matching the order of CoreConfig's
 * players list. Some savers call PlayerPrefs.Save at once, while others only set the value and
 * leave the write for later. Awake seeds the first-install and first-race flags, then logs an
 * install event once and clears the install flag.
 */
using AlleTro;

using UnityEngine;

public class Database: MonoBehaviour
{
    #region Fields & Properties
	
	public static bool Buying = false;

	// XP

	public static XPLevel.Reward RewardXP;
	public static float RequiredXP;
	/// <summary>
	/// Filled by other code; ReachedPlayerLevelXP reads it, so it must be assigned before that
	/// call.
	/// </summary>
	public static int[] UnlockPlayerLevelXP;
	public static int MaxLevelXP;
	
	#endregion
	
	#region Events

	/// <summary>
	/// initFirstInstall must run before IsFirstInstalation so the flag exists. The install event is
	/// logged only while the flag reads True, and FirstInstalationDone then stores False so it is
	/// not logged again.
	/// </summary>
	private void Awake()
	{
	    this.initFirstInstall();
		this.initFirstRace();
		if (IsFirstInstalation())
		{
			Bridge.logEventGoogleAnalytics("Install", "_", "_", null);
			FirstInstalationDone();
		}
	}

    #endregion

    #region Methods

    public static void SaveToDisk()
    {
        PlayerPrefs.Save();
    }

    #region SaveCoins

    /// <summary>
    /// Saving also raises the coins-saved event so that listeners can react.
    /// </summary>
    public static void SaveCoins(int coins)
    {
        PlayerPrefs.SetInt("Coins", coins);
        PlayerPrefs.Save();
        EventManager.OnSaveCoins();
    }

    public static int LoadCoins()
    {
        return PlayerPrefs.GetInt("Coins", 0);
    }

    #endregion

    #region Highscore

    public static void SaveHighscore(int meters)
    {
        PlayerPrefs.SetInt("HighScoreUser", meters);
        PlayerPrefs.Save();
    }

    public static int LoadHighscore()
    {
        return PlayerPrefs.GetInt("HighScoreUser", 0);
    }

    #endregion

    #region LastScore

    public static void SaveLastScore(float meters)
    {
        PlayerPrefs.SetFloat("ScoreUser", meters);
        PlayerPrefs.Save();
    }

    public static float LoadLastScore()
    {
        return PlayerPrefs.GetFloat("ScoreUser", 0);
    }

    #endregion

    #region Tutorial

    public static void SaveTutorialDone(bool done)
    {
        PlayerPrefs.SetInt("TutorialDone", done ? 1 : 0);
        PlayerPrefs.Save();
    }

    public static bool LoadTutorialDone()
    {
        // Any stored value other than 0 counts as done.
        return PlayerPrefs.GetInt("TutorialDone", 0) == 0 ? false : true;
    }
	
	#endregion
	
	#region First Race
	
	public static void SaveFirstRaceDone()
	{
		PlayerPrefs.SetString("FirstRaceDone", "True");
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Seeds the key only when it is absent, copying the tutorial state so that a player whose
	/// tutorial is done counts as having finished a first race.
	/// </summary>
	private void initFirstRace()
	{
		if (!PlayerPrefs.HasKey("FirstRaceDone"))
		{
			PlayerPrefs.SetString("FirstRaceDone", LoadTutorialDone() ? "True" : "False");
		}
	}

	public static bool IsFirstRaceDone()
	{
		// The default repeats the seeding rule in case the key is still missing. bool.Parse needs
		// the stored text to be True or False.
		return bool.Parse(PlayerPrefs.GetString("FirstRaceDone", LoadTutorialDone() ? "True" : "False"));
	}

    #endregion

    #region Sound

    public static void SaveSound(bool soundEnabled)
    {
        PlayerPrefs.SetInt("SoundOptionUser", soundEnabled ? 1 : 0);
        PlayerPrefs.Save();
    }

    public static bool LoadSound()
    {
        // Defaults to 1, so sound is on until it is saved as off.
        return PlayerPrefs.GetInt("SoundOptionUser", 1) == 0 ? false : true;
    }

    #endregion

    #region SaveCheckpoints

    public static void SaveTotalCheckpoints(int num)
    {
        PlayerPrefs.SetInt("TotalCheckpoints", num);
        PlayerPrefs.Save();
    }

    public static int LoadTotalCheckpoints()
    {
        return PlayerPrefs.GetInt("TotalCheckpoints", 0);
    }

    #endregion

    #region Store

    /// <summary>
    /// Returns true for an empty players list; otherwise it stops at the first index that has no
    /// saved unlock.
    /// </summary>
    public static bool AllPlayersBought()
    {
        for (int i = 0; i < CoreConfig.Instance.players.Count; i++)
        {
            if (!Database.LoadUnlockPlayer(i))
                return false;
        }
        return true;
    }

    public static void SaveNoAds(bool bought)
    {
        PlayerPrefs.SetInt("NoAdsPurchaseDone", bought ? 1 : 0);
        PlayerPrefs.Save();
    }

    public static bool LoadNoAds()
    {
        return PlayerPrefs.GetInt("NoAdsPurchaseDone", 0) == 0 ? false : true;
    }

    public static void SaveUnlockAll(bool bought)
    {
        PlayerPrefs.SetInt("UnlockAllPurchaseDone", bought ? 1 : 0);
        PlayerPrefs.Save();
    }

    public static bool LoadUnlockAll()
    {
        return PlayerPrefs.GetInt("UnlockAllPurchaseDone", 0) == 0 ? false : true;
    }

    public static void SaveUnlockPlayer(int player, bool bought)
    {
        PlayerPrefs.SetInt(string.Format("Player_{0}", player), bought ? 1 : 0);
        PlayerPrefs.Save();
    }

    public static bool LoadUnlockPlayer(int player)
    {
        return PlayerPrefs.GetInt(string.Format("Player_{0}", player), 0) == 0 ? false : true;
    }

    public static void ResetPlayers()
    {
        for (int i = 0; i < CoreConfig.Instance.players.Count; i++)
        {
            Database.SaveUnlockPlayer(i, false);
        }
    }

    #endregion

    #region SaveUpgrades

    #region Speed

    public static void SaveSpeedUpgradedLevels(int player, int level)
    {
        PlayerPrefs.SetInt(string.Format("Player_{0}_SpeedLevel", player), level);
        PlayerPrefs.Save();
    }

    public static int LoadSpeedUpgradedLevels(int player)
    {
        return PlayerPrefs.GetInt(string.Format("Player_{0}_SpeedLevel", player), 0);
    }

    #endregion

    #region Turbo

    public static void SaveTurboUpgradedLevels(int player, int level)
    {
        PlayerPrefs.SetInt(string.Format("Player_{0}_TurboLevel", player), level);
        PlayerPrefs.Save();
    }

    public static int LoadTurboUpgradedLevels(int player)
    {
        return PlayerPrefs.GetInt(string.Format("Player_{0}_TurboLevel", player), 0);
    }

    #endregion

    #region Combo

    public static void SaveComboUpgradedLevels(int player, int level)
    {
        PlayerPrefs.SetInt(string.Format("Player_{0}_ComboLevel", player), level);
        PlayerPrefs.Save();
    }

    public static int LoadComboUpgradedLevels(int player)
    {
        return PlayerPrefs.GetInt(string.Format("Player_{0}_ComboLevel", player), 0);
    }

    #endregion

    #region Hit

    public static void SaveHitUpgradedLevels(int player, int level)
    {
        PlayerPrefs.SetInt(string.Format("Player_{0}_HitLevel", player), level);
        PlayerPrefs.Save();
    }

    public static int LoadHitUpgradedLevels(int player)
    {
        return PlayerPrefs.GetInt(string.Format("Player_{0}_HitLevel", player), 0);
    }

    #endregion

    /// <summary>
    /// Writes zeros without calling PlayerPrefs.Save and without touching the counts already copied
    /// into CoreConfig, so those keep their loaded values until they are loaded again.
    /// </summary>
    public static void ResetUpgrades()
    {
        for (int i = 0; i < CoreConfig.Instance.players.Count; i++)
        {
            PlayerPrefs.SetInt(string.Format("Player_{0}_SpeedLevel", i), 0);
            PlayerPrefs.SetInt(string.Format("Player_{0}_TurboLevel", i), 0);
            PlayerPrefs.SetInt(string.Format("Player_{0}_ComboLevel", i), 0);
            PlayerPrefs.SetInt(string.Format("Player_{0}_HitLevel", i), 0);
        }
    }
    
	#endregion

    #region SocialNetworks

    /// <summary>
    /// The social flags are set without PlayerPrefs.Save and read back with bool.Parse, which
    /// accepts the exact strings stored here.
    /// </summary>
    public static void SaveFacebookButton(bool isEnabled)
    {
        if (isEnabled)
        {
            PlayerPrefs.SetString("FacebookButton", "True");
        }
        else
        {
            PlayerPrefs.SetString("FacebookButton", "False");
        }
    }

    public static bool LoadFacebookButton()
    {
        return bool.Parse(PlayerPrefs.GetString("FacebookButton", "False"));
    }

    public static void SaveTwitterButton(bool isEnabled)
    {
        if (isEnabled)
        {
            PlayerPrefs.SetString("TwitterButton", "True");
        }
        else
        {
            PlayerPrefs.SetString("TwitterButton", "False");
        }
    }

    public static bool LoadTwitterButton()
    {
        return bool.Parse(PlayerPrefs.GetString("TwitterButton", "False"));
    }

    public static void SaveGooglePlusButton(bool isEnabled)
    {
        if (isEnabled)
        {
            PlayerPrefs.SetString("GooglePlusButton", "True");
        }
        else
        {
            PlayerPrefs.SetString("GooglePlusButton", "False");
        }
    }

    public static bool LoadGooglePlusButton()
    {
        return bool.Parse(PlayerPrefs.GetString("GooglePlusButton", "False"));
    }

    #endregion
	
	#region Number of Installations
	
	private void initFirstInstall()
	{
		if (!PlayerPrefs.HasKey("FirstInstalation"))
		{
			// When the key is absent, a device whose tutorial is done is not counted as a fresh
			// install, and any other device is.
			PlayerPrefs.SetString("FirstInstalation", LoadTutorialDone() ? "False" : "True");
		}
	}
	
	public static void FirstInstalationDone()
	{
		PlayerPrefs.SetString("FirstInstalation", "False");
	}
	
	public static bool IsFirstInstalation()
	{
		return bool.Parse(PlayerPrefs.GetString("FirstInstalation", LoadTutorialDone() ? "False" : "True"));
	}
	
	#endregion

	#region Player

	/// <summary>
	/// These player values are set without an explicit PlayerPrefs.Save.
	/// </summary>
	public static void SavePlayerConnectionAttemps(int playerConnectionAttemps)
	{
		PlayerPrefs.SetInt("PlayerConnectionAttemps", playerConnectionAttemps);
	}

	public static int LoadPlayerConnectionAttemps()
	{
		return PlayerPrefs.GetInt("PlayerConnectionAttemps", 0);
	}

	public static void SavePlayerConnected(bool isPlayerConnected)
	{
		PlayerPrefs.SetString("PlayerConnected", isPlayerConnected ? "True" : "False");
	}

	public static bool LoadPlayerConnected()
	{
		return bool.Parse(PlayerPrefs.GetString("PlayerConnected", "False"));
	}

	/// <summary>
	/// Kept only in memory, not in PlayerPrefs, so it starts as false on each launch.
	/// </summary>
	private static bool showingLeaderboard;

	public static void SaveShowingLeaderboard(bool isShowingLeaderboard)
	{
		showingLeaderboard = isShowingLeaderboard;
	}

	public static bool LoadShowingLeaderboard()
	{
		return showingLeaderboard;
	}

	public static void SavePlayerAchievements(int achievements)
	{
		PlayerPrefs.SetInt("PlayerAchievements", achievements);
	}

	public static int LoadPlayerAchievements()
	{
		return PlayerPrefs.GetInt("PlayerAchievements", 0);
	}

	public static void SaveTimeGoogleSync(long time)
	{
		// Stored as text because PlayerPrefs has no long setter. Loading parses it back and
		// returns -1 when nothing was saved.
		PlayerPrefs.SetString("GoogleSyncTime", string.Empty + time);
	}
	
	public static long LoadTimeGoogleSync()
	{
		string time = PlayerPrefs.GetString("GoogleSyncTime", string.Empty);
		if (time != string.Empty)
			return long.Parse(time);
		else
			return -1;
	}

	#endregion
	
	#region NewDay
	
	public static void SaveTimeOfNewDay(long time)
	{
		PlayerPrefs.SetString("NewDayTime", string.Empty + time);
	}
	
	/// <summary>
	/// Uses the same text encoding and -1 default as the sync time.
	/// </summary>
	public static long LoadTimeOfNewDay()
	{
		string time = PlayerPrefs.GetString("NewDayTime", string.Empty);
		if (time != string.Empty)
			return long.Parse(time);
		else
			return -1;
	}
	
	#endregion
	
	#region XP
	
	public static void SaveXP(float xp)
	{
		PlayerPrefs.SetFloat("XP", xp);
	}
	
	public static float LoadXP()
	{
		return PlayerPrefs.GetFloat("XP", 0f);
	}
	
	public static void SaveLevelXP(int nLevel)
	{
		PlayerPrefs.SetInt("XPLevel", nLevel);
	}
	
	public static int LoadLevelXP()
	{
		return PlayerPrefs.GetInt("XPLevel", 0);
	}
	
	/// <summary>
	/// For example, if player 2 unlocks at level 5 and the saved level is 4, this returns false; at
	/// level 5 or above it returns true.
	/// </summary>
	public static bool ReachedPlayerLevelXP(int nPlayer)
	{
		return UnlockPlayerLevelXP[nPlayer] <= Database.LoadLevelXP();
	}
	
	#endregion
	
	#region Events
	
	// Boss
	
	public static void SaveBossOdds(float odds)
	{
		PlayerPrefs.SetFloat("bossOdds", odds);
	}
	/// <summary>
	/// The caller supplies the default, which is used until odds are first saved.
	/// </summary>
	public static float LoadBossOdds(float defaultvalue)
	{
		return PlayerPrefs.GetFloat("bossOdds", defaultvalue);
	}
	
	#endregion
    #endregion
}
