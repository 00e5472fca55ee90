// Unity's part of loading the game's scene: its objects with the values set in the inspector, then every Awake, then every Start
using System.Collections.Generic;
using UnityEngine;

public class Scene
{
	public static void Load()
	{
		// The order of the list built below sets the order in which objects get Awake and Start,
		// so CoreConfig's Awake comes before those of the database, app data, crash reporter and
		// promotion.
		GameObject config = new GameObject();
		CoreConfig coreConfig = config.AddComponent<CoreConfig>();
		// Two players, with forward, backward, static and shots speeds of 50/45/40/55 and
		// 60/55/45/65; the CoreConfig tests add upgrade deltas to these.
		coreConfig.players = new List<CoreConfig.PlayerData> { NewPlayer(50f, 45f, 40f, 55f), NewPlayer(60f, 55f, 45f, 65f) };
		coreConfig.checkpointTimes_ShotsOn = new List<float> { 30f, 25f, 20f };
		coreConfig.checkpointTimes_ShotsOff = new List<float> { 40f, 35f, 30f };
		// Each upgraded level adds levelDeltaSpeed to a speed and levelDeltaDuration to a
		// duration; the hit duration delta is negative, so hit levels shorten it.
		coreConfig.speedUpgrade = new CoreConfig.UpgradeSpeedGlobalConfig { levelDeltaSpeed = 2f, levelDeltaSpeedMax = 5f };
		coreConfig.turboUpgrade = new CoreConfig.UpgradeGlobalConfig { levelDeltaSpeed = 3f, levelDeltaDuration = 0.5f };
		coreConfig.comboUpgrade = new CoreConfig.UpgradeGlobalConfig { levelDeltaSpeed = 1f, levelDeltaDuration = 0.25f };
		coreConfig.hitUpgrade = new CoreConfig.UpgradeGlobalConfig { levelDeltaSpeed = 2f, levelDeltaDuration = -0.05f };
		coreConfig.boss = new CoreConfig.BossData();
		coreConfig.coinStorm = new CoreConfig.CoinStormData();
		
		GameObject database = new GameObject();
		database.AddComponent<Database>();
		
		GameObject appData = new GameObject();
		AppEventHandlerData appEventHandlerData = appData.AddComponent<AppEventHandlerData>();
		// The crash report title is built from these, as in "Crash Report - DodgePro v1.0", and
		// the promotions file DodgePro.txt is named after the game.
		appEventHandlerData.GameName = "DodgePro";
		appEventHandlerData.BundleVersion = "1.0";
		
		GameObject crashReporter = new GameObject();
		crashReporter.AddComponent<CrashReporter>();
		
		GameObject promotion = new GameObject();
		CrossPromotion crossPromotion = promotion.AddComponent<CrossPromotion>();
		// The sprite and the texture are on separate objects: the sprite's enabled flag and the
		// texture object's active state are switched independently.
		crossPromotion.crossPromotion = promotion.AddComponent<UISprite>();
		GameObject promotionTexture = new GameObject();
		crossPromotion.crossPromotionTexture = promotionTexture.AddComponent<UITexture>();
		
		// promotionTexture holds only a UITexture, which has no Awake or Start; SendMessage skips
		// any component that lacks the method.
		List<GameObject> scene = new List<GameObject> { config, database, appData, crashReporter, promotion, promotionTexture };
		foreach (GameObject gameObject in scene)
		{
			gameObject.SendMessage("Awake");
		}
		foreach (GameObject gameObject in scene)
		{
			gameObject.SendMessage("Start");
		}
	}
	
	private static CoreConfig.PlayerData NewPlayer(float speedForward, float speedBackward, float speedStatic, float speedShots)
	{
		CoreConfig.PlayerData player = new CoreConfig.PlayerData();
		player.speed = new CoreConfig.SpeedData { upgrade = NewUpgrade(), speedPlayer_GameDirectionFW = speedForward, speedPlayer_GameDirectionBW = speedBackward, speedPlayer_GameDirectionST = speedStatic, speedPlayer_GameShots = speedShots };
		player.turbo = new CoreConfig.TurboData { upgrade = NewUpgrade() };
		player.combo = new CoreConfig.ComboData { upgrade = NewUpgrade() };
		player.hit = new CoreConfig.HitData { upgrade = NewUpgrade() };
		// Only the air position is set here; the tests expect (0, -10000, -16) on land.
		player.iniSelectionPositionAir = new Vector3(0f, -9000f, -16f);
		return player;
	}
	
	private static CoreConfig.UpgradePlayerConfig NewUpgrade()
	{
		// startLevel and totalLevels are left at the values they get from CoreConfig.
		return new CoreConfig.UpgradePlayerConfig { upgradeableLevels = 5 };
	}
}
