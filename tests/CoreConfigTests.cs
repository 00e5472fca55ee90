/*
 * Checks CoreConfig against the values that Scene.Load sets. The first test checks saved upgrade
 * levels that Awake reads back after a quit. The second checks values that switch with direction,
 * shots and environment. The third checks the caps on an upgrade's current level. Each upgraded
 * value is the base value plus the number of levels times that upgrade's per-level delta from the
 * scene.
 */
using UnityEngine;
using Xunit;

public class CoreConfigTests : GameTest
{
	[Fact]
	public void AwakeLoadsEachPlayersSavedUpgradeLevels()
	{
		// Levels are saved for player index 1 only; Quit writes them to PlayerPrefs.txt and the
		// second load must read them back.
		Scene.Load();
		Database.SaveSpeedUpgradedLevels(1, 2);
		Database.SaveTurboUpgradedLevels(1, 3);
		Database.SaveComboUpgradedLevels(1, 1);
		Database.SaveHitUpgradedLevels(1, 4);
		Quit();
		Scene.Load();
		
		CoreConfig.PlayerData player = CoreConfig.Instance.players[1];
		// Forward with shots off picks player 1's forward speed of 60; two levels at
		// levelDeltaSpeed 2 add 4, giving 64.
		Assert.Equal(64f, player.speed.SpeedPlayerUpgraded);
		Assert.Equal(110f, player.speed.SpeedPlayerMaxUpgraded);
		// Three turbo levels add 3 × 3 = 9 to the speed and 3 × 0.5 = 1.5 to the duration; the
		// single combo level adds 1 and 0.25.
		Assert.Equal(49f, player.turbo.TurboSpeedIncUpgraded);
		Assert.Equal(11.5f, player.turbo.TurboDurationUpgraded);
		Assert.Equal(5f, player.combo.ComboSpeedIncUpgraded);
		Assert.Equal(2.25f, player.combo.ComboDurationUpgraded);
		// Four hit levels add 4 × 2 = 8 and 4 × -0.05 = -0.2; the tolerance allows for float error
		// in that sum.
		Assert.Equal(-2f, player.hit.HitSpeedDecUpgraded);
		Assert.Equal(0.3f, player.hit.HitDurationUpgraded, 0.0001f);
		// Player 0 had no levels saved, so it keeps its forward speed of 50.
		Assert.Equal(50f, CoreConfig.Instance.players[0].speed.SpeedPlayerUpgraded);
	}
	
	[Fact]
	public void PerModeValuesFollowDirectionShotsAndEnvironment()
	{
		Scene.Load();
		CoreConfig config = CoreConfig.Instance;
		CoreConfig.SpeedData speed = config.players[0].speed;
		// With one level, each upgraded speed below is the current mode's speed plus
		// levelDeltaSpeed 2.
		speed.upgrade.UpgradededLevels = 1;
		// The defaults are forward with shots off on land, so checkpoint times come from the
		// shots-off list and the selection position is not the scene's air one.
		Assert.Equal(-40f, config.accelOpponentBw);
		Assert.Equal(15f, config.speedTraffic);
		Assert.Equal(config.checkpointTimes_ShotsOff, config.checkpointTimes);
		Assert.Equal(new Vector3(0f, -10000f, -16f), config.players[0].iniSelectionPosition);
		
		config.gameDirection = GameDirection.Backward;
		Assert.Equal(45f, speed.SpeedPlayer);
		Assert.Equal(47f, speed.SpeedPlayerUpgraded);
		Assert.Equal(-7f, config.accelOpponentFw);
		Assert.Equal(-150f, config.accelOpponentBw);
		Assert.Equal(7f, config.speedTraffic);
		Assert.Equal(1f, config.speedSlowTraffic);
		Assert.Equal(15f, config.distSlipsteam);
		
		config.gameDirection = GameDirection.Static;
		Assert.Equal(40f, speed.SpeedPlayer);
		Assert.Equal(42f, speed.SpeedPlayerUpgraded);
		Assert.Equal(0f, config.accelOpponentFw);
		Assert.Equal(0f, config.speedSlowTraffic);
		Assert.Equal(10f, config.distSlipsteam);
		
		config.gameShots = GameShots.On;
		config.gameEnvironment = GameEnvironment.Air;
		// With shots on, the shots speed of 55 is chosen even though the direction is still
		// Static.
		Assert.Equal(55f, speed.SpeedPlayer);
		Assert.Equal(57f, speed.SpeedPlayerUpgraded);
		Assert.Equal(config.checkpointTimes_ShotsOn, config.checkpointTimes);
		Assert.Equal(new Vector3(0f, -9000f, -16f), config.players[0].iniSelectionPosition);
	}
	
	[Fact]
	public void CurrentLevelStopsAtTheUpgradeableAndTotalLevels()
	{
		// CurrentLevel is startLevel plus the upgraded levels, capped by upgradeableLevels and by
		// totalLevels: 2+1=3, then 2+min(9,3)=5, then min(5,4)=4.
		CoreConfig.UpgradePlayerConfig upgrade = new CoreConfig.UpgradePlayerConfig { startLevel = 2, upgradeableLevels = 3, totalLevels = 10 };
		upgrade.UpgradededLevels = 1;
		Assert.Equal(3, upgrade.CurrentLevel);
		upgrade.UpgradededLevels = 9;
		Assert.Equal(5, upgrade.CurrentLevel);
		upgrade.totalLevels = 4;
		Assert.Equal(4, upgrade.CurrentLevel);
	}
}
