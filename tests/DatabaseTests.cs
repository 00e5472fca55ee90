/*
 * Checks that Database keeps its values in PlayerPrefs across a simulated restart. Each test
 * saves, calls GameTest.Quit to write PlayerPrefs.txt and forget the loaded values, then loads the
 * scene again before reading back. The tests also cover the defaults in a fresh folder, resetting
 * purchases and upgrades, and when the Install analytics event is logged.
 */
using System;
using System.Linq;
using Xunit;

public class DatabaseTests : GameTest
{
	[Fact]
	public void ProgressAndSettingsAreKeptFromOneRunToTheNext()
	{
		Scene.Load();
		int coinsSaved = 0;
		// SaveCoins must raise EventManager.SaveCoins exactly once; the handler is removed before
		// asserting because the static event would otherwise outlive this test.
		EventHandler handler = (sender, e) => coinsSaved++;
		EventManager.SaveCoins += handler;
		Database.SaveCoins(120);
		EventManager.SaveCoins -= handler;
		Assert.Equal(1, coinsSaved);
		// Defaults in an empty data folder are sound on and -1 for both stored times.
		Assert.True(Database.LoadSound());
		Assert.Equal(-1, Database.LoadTimeOfNewDay());
		Assert.Equal(-1, Database.LoadTimeGoogleSync());
		Database.SaveHighscore(3400);
		Database.SaveLastScore(812.5f);
		Database.SaveTutorialDone(true);
		Database.SaveFirstRaceDone();
		Database.SaveSound(false);
		Database.SaveTotalCheckpoints(17);
		// These values are beyond int range, so they come back equal only if all 64 bits are kept.
		Database.SaveTimeOfNewDay(638000000000L);
		Database.SaveTimeGoogleSync(638000000123L);
		Database.SaveXP(45.5f);
		Database.SaveLevelXP(3);
		Database.SaveBossOdds(70f);
		Database.SaveFacebookButton(true);
		Database.SaveGooglePlusButton(true);
		Database.SavePlayerConnected(true);
		Database.SavePlayerConnectionAttemps(2);
		Database.SavePlayerAchievements(5);
		Quit();
		Scene.Load();
		
		Assert.Equal(120, Database.LoadCoins());
		Assert.Equal(3400, Database.LoadHighscore());
		Assert.Equal(812.5f, Database.LoadLastScore());
		Assert.True(Database.LoadTutorialDone());
		Assert.True(Database.IsFirstRaceDone());
		Assert.False(Database.LoadSound());
		Assert.Equal(17, Database.LoadTotalCheckpoints());
		Assert.Equal(638000000000L, Database.LoadTimeOfNewDay());
		Assert.Equal(638000000123L, Database.LoadTimeGoogleSync());
		Assert.Equal(45.5f, Database.LoadXP());
		Assert.Equal(3, Database.LoadLevelXP());
		// The saved 70 wins over the default of 100 passed in.
		Assert.Equal(70f, Database.LoadBossOdds(100f));
		Assert.True(Database.LoadFacebookButton());
		// Twitter was never saved, so it loads false while Facebook and Google+ load true.
		Assert.False(Database.LoadTwitterButton());
		Assert.True(Database.LoadGooglePlusButton());
		Assert.True(Database.LoadPlayerConnected());
		Assert.Equal(2, Database.LoadPlayerConnectionAttemps());
		Assert.Equal(5, Database.LoadPlayerAchievements());
		
		// With XP level 3 saved, entry 0 (needing 3) is reached and entry 1 (needing 4) is not.
		Database.UnlockPlayerLevelXP = new int[] { 3, 4 };
		Assert.True(Database.ReachedPlayerLevelXP(0));
		Assert.False(Database.ReachedPlayerLevelXP(1));
	}
	
	[Fact]
	public void StorePurchasesAndUpgradesAreKeptUntilReset()
	{
		Scene.Load();
		Database.SaveNoAds(true);
		Database.SaveUnlockAll(true);
		Database.SaveUnlockPlayer(0, true);
		// Player 1 is not bought yet, so this is still false.
		Assert.False(Database.AllPlayersBought());
		Database.SaveUnlockPlayer(1, true);
		Quit();
		Scene.Load();
		
		Assert.True(Database.LoadNoAds());
		Assert.True(Database.LoadUnlockAll());
		Assert.True(Database.AllPlayersBought());
		
		Database.SaveSpeedUpgradedLevels(1, 2);
		Database.SaveTurboUpgradedLevels(1, 3);
		Database.SaveComboUpgradedLevels(1, 1);
		Database.SaveHitUpgradedLevels(1, 4);
		// The resets happen within the same run, with no quit, and clear both the bought players
		// and every upgrade level saved for player 1.
		Database.ResetPlayers();
		Database.ResetUpgrades();
		Assert.False(Database.LoadUnlockPlayer(0));
		Assert.False(Database.AllPlayersBought());
		Assert.Equal(0, Database.LoadSpeedUpgradedLevels(1));
		Assert.Equal(0, Database.LoadTurboUpgradedLevels(1));
		Assert.Equal(0, Database.LoadComboUpgradedLevels(1));
		Assert.Equal(0, Database.LoadHitUpgradedLevels(1));
	}
	
	[Fact]
	public void InstallIsLoggedOnceOnAFreshInstall()
	{
		// Both loads log into the same list, so the count shows that the second run, after Quit,
		// does not log Install again.
		Scene.Load();
		Assert.False(Database.IsFirstRaceDone());
		Quit();
		Scene.Load();
		
		Assert.Equal(1, log.Count(message => message.Contains("Install")));
	}
	
	[Fact]
	public void PlayerWhoFinishedTheTutorialBeforeIsNoNewInstall()
	{
		// With the tutorial already done but no first-race flag, the player is taken as an
		// existing install: no Install is logged and IsFirstRaceDone reports true.
		Database.SaveTutorialDone(true);
		Quit();
		Scene.Load();
		
		Assert.DoesNotContain(log, message => message.Contains("Install"));
		Assert.True(Database.IsFirstRaceDone());
	}
}
