/*
 * Holds the game's tuning values in one scene component and exposes them through a static instance
 * that Awake sets. Nested serializable classes group each player's speed, turbo, combo and hit
 * settings. Their properties add saved upgrade counts, multiplied by the global per-level deltas
 * in speedUpgrade, turboUpgrade, comboUpgrade and hitUpgrade, to base values. Many properties
 * choose a value from the current gameShots and gameDirection, so they return different numbers
 * when those fields change. Awake must run before any of these properties are read, because they
 * reach the config through the static instance; Awake also loads each player's upgrade counts from
 * Database by list index.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CoreConfig : MonoBehaviour
{
	// Singleton
	
	private static CoreConfig instance = null;
	
	/// <summary>
	/// Returns null until Awake has run on a CoreConfig in the scene, and a later Awake on another
	/// one replaces it.
	/// </summary>
	public static CoreConfig Instance
	{
		get { return instance; }
	}
	
	// Game Loop
	
	public enum UpgradeType : int
	{
		Speed,
		Combo,
		Turbo,
		Hit,
	}
	
	[Serializable]
	public class UpgradeSpeedGlobalConfig
	{
		public float levelDeltaSpeed;
		public float levelDeltaSpeedMax;
	}
	
	[Serializable]
	public class UpgradeGlobalConfig
	{
		public float levelDeltaSpeed;
		public float levelDeltaDuration;
	}
	
	[Serializable]
	public class UpgradePlayerConfig
	{
		public int startLevel = 0; 							// This level is considered as initial level
		public int upgradeableLevels = 0; 
		public int totalLevels = 10; 						// Max level of upgrades
		
		/// <summary>
		/// Private and so not serialized by Unity; it is filled at startup by initPlayersUpgrade
		/// and read raw by the upgraded-value properties of the data classes.
		/// </summary>
		private int upgradedLevels = 0;
		public int StartLevel
		{
			get { return startLevel; }
		}
		
		/// <summary>
		/// The start level plus the levels that may be bought, capped at totalLevels. For example,
		/// start 2, upgradeable 5 and total 10 give 7, while start 8 gives 13, which is capped to
		/// 10.
		/// </summary>
		public int MaxUpgradeableLevel
		{
			get
			{
				int upgradeableLevel = startLevel + upgradeableLevels;
				return (upgradeableLevel <= totalLevels) ? upgradeableLevel : totalLevels;
			}
		}
		
		/// <summary>
		/// Adds the bought count to the start level and caps the sum at MaxUpgradeableLevel. For
		/// example, start 2 with 9 levels bought and a cap of 7 reports 7.
		/// </summary>
		public int CurrentLevel
		{
			get
			{
				int actualLevel = startLevel + upgradedLevels;
				return (actualLevel <= MaxUpgradeableLevel) ? actualLevel : MaxUpgradeableLevel;
			}
		}
		
		public int UpgradededLevels
		{
			get { return upgradedLevels; }
			set { upgradedLevels = value; }
		}
	}
	
	[Serializable]
	public class SpeedData
	{
		public UpgradePlayerConfig upgrade;
		public float speedPlayer_GameDirectionFW = 50;
		public float speedPlayer_GameDirectionBW = 50;
		public float speedPlayer_GameDirectionST = 50;
		public float speedPlayer_GameShots = 50;
		public float speedPlayerMax = 100f;
		
		/// <summary>
		/// Shots mode On takes precedence over direction. Otherwise the value for Forward, Backward
		/// or Static is returned, and any other direction gives 0.
		/// </summary>
		public float SpeedPlayer
		{
			get
			{
				if (CoreConfig.instance.gameShots == GameShots.On)
				{
					return this.speedPlayer_GameShots;
				}
				else
				{
					if (CoreConfig.instance.gameDirection == GameDirection.Forward)
					{
						return this.speedPlayer_GameDirectionFW;
					}
					else
					{
						if (CoreConfig.instance.gameDirection == GameDirection.Backward)
						{
							return this.speedPlayer_GameDirectionBW;
						}
						else
						{
							if (CoreConfig.instance.gameDirection == GameDirection.Static)
							{
								return this.speedPlayer_GameDirectionST;
							}
							else
							{
								return 0f;
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Uses the same selection as SpeedPlayer, plus the raw bought count times
		/// speedUpgrade.levelDeltaSpeed. For example, Forward at 50 with 3 levels and a delta of 5
		/// gives 65. The count here is not capped by MaxUpgradeableLevel the way CurrentLevel is.
		/// </summary>
		public float SpeedPlayerUpgraded
		{
			get
			{
				if (CoreConfig.instance.gameShots == GameShots.On)
				{
					return this.speedPlayer_GameShots + upgrade.UpgradededLevels * CoreConfig.instance.speedUpgrade.levelDeltaSpeed;
				}
				else
				{
					if (CoreConfig.instance.gameDirection == GameDirection.Forward)
					{
						return this.speedPlayer_GameDirectionFW + upgrade.UpgradededLevels * CoreConfig.instance.speedUpgrade.levelDeltaSpeed;
					}
					else
					{
						if (CoreConfig.instance.gameDirection == GameDirection.Backward)
						{
							return this.speedPlayer_GameDirectionBW + upgrade.UpgradededLevels * CoreConfig.instance.speedUpgrade.levelDeltaSpeed;
						}
						else
						{
							if (CoreConfig.instance.gameDirection == GameDirection.Static)
							{
								return this.speedPlayer_GameDirectionST + upgrade.UpgradededLevels * CoreConfig.instance.speedUpgrade.levelDeltaSpeed;
							}
							else
							{
								return 0f;
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Raises the cap by levelDeltaSpeedMax for each bought level, whatever the mode. For
		/// example, 100 with 3 levels and a delta of 10 gives 130.
		/// </summary>
		public float SpeedPlayerMaxUpgraded
		{
			get
			{
				return speedPlayerMax + upgrade.UpgradededLevels * CoreConfig.instance.speedUpgrade.levelDeltaSpeedMax;
			}
		}
	}
	
	[Serializable]
	public class TurboData
	{
		public UpgradePlayerConfig upgrade;
		public float turboSpeedInc = 40;
		public float turboDuration = 10;
		
		/// <summary>
		/// The turbo boost and duration each grow linearly with bought levels, using turboUpgrade's
		/// two deltas. For example, 40 with 2 levels and a delta of 5 gives 50.
		/// </summary>
		public float TurboSpeedIncUpgraded
		{
			get
			{
				return turboSpeedInc + upgrade.UpgradededLevels * CoreConfig.instance.turboUpgrade.levelDeltaSpeed;
			}
		}
		
		public float TurboDurationUpgraded
		{
			get
			{
				return turboDuration + upgrade.UpgradededLevels * CoreConfig.instance.turboUpgrade.levelDeltaDuration;
			}
		}
	}
	
	[Serializable]
	public class ComboData
	{
		public UpgradePlayerConfig upgrade;
		public float comboSpeedInc = 4;
		public float comboDuration = 2;
		
		/// <summary>
		/// Grows with comboUpgrade's deltas in the same linear way as the turbo values.
		/// </summary>
		public float ComboSpeedIncUpgraded
		{
			get
			{
				return comboSpeedInc + upgrade.UpgradededLevels * CoreConfig.instance.comboUpgrade.levelDeltaSpeed;
			}
		}
		
		public float ComboDurationUpgraded
		{
			get
			{
				return comboDuration + upgrade.UpgradededLevels * CoreConfig.instance.comboUpgrade.levelDeltaDuration;
			}
		}
	}
	
	[Serializable]
	public class HitData
	{
		public UpgradePlayerConfig upgrade;
		public float hitSpeedDec = -10;
		public float hitDuration = .5f;
		
		/// <summary>
		/// The base is negative, so a positive levelDeltaSpeed shrinks the slowdown as levels are
		/// bought. For example, -10 with 3 levels and a delta of 2 gives -4.
		/// </summary>
		public float HitSpeedDecUpgraded
		{
			get
			{
				return hitSpeedDec + upgrade.UpgradededLevels * CoreConfig.instance.hitUpgrade.levelDeltaSpeed;
			}
		}
		
		public float HitDurationUpgraded
		{
			get
			{
				return hitDuration + upgrade.UpgradededLevels * CoreConfig.instance.hitUpgrade.levelDeltaDuration;
			}
		}
	}
	
	[Serializable]
	public class PlayerData
	{
		public GameObject playerSelection;
		public GameObject playerGameplay;
		public SpeedData speed;
		public TurboData turbo;
		public ComboData combo;
		public HitData hit;
		
		public Vector3 iniSelectionPositionLand = new Vector3(0f, -10000f, -16f);
		public Vector3 iniSelectionPositionAir = new Vector3(0f, -10000f, -16f);
		public Vector3 iniGameplayPosition = new Vector3(0f, 0f, -16f);
		
		/// <summary>
		/// Land uses the land position; every other environment uses the air one.
		/// </summary>
		public Vector3 iniSelectionPosition
		{
			get { return CoreConfig.Instance.gameEnvironment == GameEnvironment.Land ? iniSelectionPositionLand : iniSelectionPositionAir; }
		}
		
		/// <summary>
		/// Private and so not serialized; it holds the runtime Player that other code assigns
		/// through the property.
		/// </summary>
		private Player player;
		public Player Player
		{
			get { return player; }
			set { player = value; }
		}
	}
	
	// EDITOR
	
	[HideInInspector] public GameDirection gameDirection;
	/// <summary>
	/// These hidden fields are still serialized. gameDirection selects the branch in every
	/// direction-dependent property below.
	/// </summary>
	[HideInInspector] public GameStaticType gameStaticType;
	[HideInInspector] public GameRamps gameRamps;
	[HideInInspector] public GameEnvironment gameEnvironment;
	[HideInInspector] public GameDaytime gameDaytime;
	[HideInInspector] public GameModules gameModules;
	[HideInInspector] public GameCategory playersCategory;
	[HideInInspector] public GameAnimation playersAnimation;
	
	/// <summary>
	/// The index in this list is the player number built into every Database key, so reordering
	/// entries changes which saved unlocks and upgrades each player gets.
	/// </summary>
	public List<PlayerData> players;
	
	[Space(10)]
	[Header("CHECKPOINTS")]
	public List<float> checkpointTimes_ShotsOn;
	public List<float> checkpointTimes_ShotsOff;
	
	[Space(10)]
	[Header("UPGRADES")]
	public UpgradeSpeedGlobalConfig speedUpgrade;
	public UpgradeGlobalConfig turboUpgrade;
	public UpgradeGlobalConfig comboUpgrade;
	public UpgradeGlobalConfig hitUpgrade;
	
	/// <summary>
	/// Hidden from the default inspector but serialized. It switches SpeedPlayer,
	/// SpeedPlayerUpgraded and checkpointTimes between their shots-on and shots-off values.
	/// </summary>
	[HideInInspector] public GameShots gameShots = GameShots.Off;
	[HideInInspector] public ThemeId themeIni;
	
	[Space(10)]
	[Header("EVENTS")]
	public BossData boss;
	
	[Serializable]
	public class BossData
	{
		public int		BossPriority					= 2;
		// Chance
		public float	BossOdds						= 100.0f;
		public float	BossOddsDec						= 10.0f;
		// Near
		public int		BossNearDistMin					= 1;
		public int		BossNearDistMax					= 1;
		// Boss
		public int		BossDistToEventMin				= 400;
		public int		BossDistToEventMax				= 400;
		public float	BossDuration					= 10;
		public int		BossCoinsReward					= 50;
		public int		BossTimeReward					= 5;
		public float	BossDistToPlayer				= 30;
		public float	BossApproachingSpeedDec			= 0.7f;
		public float	BossChangeReductorOddsMin		= 25;
		public float	BossChangeReductorOddsMax		= 50;
		public float	BossReductiveSpeedInc 			= 10;
		public float	BossReductiveSpeedDec			= -10;
		public float 	BossReductiveDuration			= 1;
	}
	
	public CoinStormData coinStorm;
	
	[Serializable]
	public class CoinStormData
	{
		public int		CoinStormPriority				= 1;
		
		public float	CoinStormOdds					= 50.0f;
		public int		CoinStormDistMin				= 2;
		public int		CoinStormDistMax				= 5;
		public int		CoinStormDistToEvent			= 400;
		public float	CoinStormDuration				= 10;
		public int		CoinStormTimeReward				= 5;
	}
	
	[Space(10)]
	[Header("ACCELERATION")]
	// Player
	public float accelPlayerFw = 20.0f;
	public float accelPlayerBw = -50.0f;
	
	[Space(10)]
	// Opponent
	public float accelOpponentFw_GameDirectionFW = 20.0f;
	public float accelOpponentBw_GameDirectionFW = -40.0f;
	public float accelOpponentFw_GameDirectionBW = -7.0f;
	public float accelOpponentBw_GameDirectionBW = -150.0f;
	/// <summary>
	/// Only Forward and Backward have their own values; Static and any other direction give 0.
	/// </summary>
	public float accelOpponentFw
	{
		get
		{
			if (gameDirection == GameDirection.Forward)
			{
				return accelOpponentFw_GameDirectionFW;
			}
			else if (gameDirection == GameDirection.Backward)
			{
				return accelOpponentFw_GameDirectionBW;
			}
			else
			{
				return 0f;
			}
		}
	}
	public float accelOpponentBw
	{
		get
		{
			if (gameDirection == GameDirection.Forward)
			{
				return accelOpponentBw_GameDirectionFW;
			}
			else if (gameDirection == GameDirection.Backward)
			{
				return accelOpponentBw_GameDirectionBW;
			}
			else
			{
				return 0f;
			}
		}
	}
	public float superAccelOpponentFw_GameDirectionBW = -100.0f;
	
	[Space(10)]
	[Header("TRAFFIC")]
	// Traffic
	public float speedTraffic_GameDirectionFW = 15.0f;
	public float speedSlowTraffic_GameDirectionFW = 5.0f;
	public float speedTraffic_GameDirectionBW = 7.0f;
	public float speedSlowTraffic_GameDirectionBW = 1.0f;
	/// <summary>
	/// As with the opponent accelerations, only Forward and Backward have values and other
	/// directions give 0.
	/// </summary>
	public float speedTraffic
	{
		get
		{
			if (gameDirection == GameDirection.Forward)
			{
				return speedTraffic_GameDirectionFW;
			}
			else if (gameDirection == GameDirection.Backward)
			{
				return speedTraffic_GameDirectionBW;
			}
			else
			{
				return 0f;
			}
		}
	}
	public float speedSlowTraffic
	{
		get
		{
			if (gameDirection == GameDirection.Forward)
			{
				return speedSlowTraffic_GameDirectionFW;
			}
			else if (gameDirection == GameDirection.Backward)
			{
				return speedSlowTraffic_GameDirectionBW;
			}
			else
			{
				return 0f;
			}
		}
	}
	
	[Space(10)]
	[Header("TURBO")]
	// Turbo
	public int turbosToEnable = 3;
	
	[Space(10)]
	[Header("IMMUNE")]
	// Immune
	public float immuneDuration = 6;
	// Theme
	[HideInInspector] public float themeChangeTimeMin = 20f;
	[HideInInspector] public float themeChangeTimeMax = 30f;
	
	[Space(10)]
	[Header("EXTRA METERS")]
	// Meters
	public int metersFactor = 15;
	public int addMetersTurbo = 100;
	public int addMetersExplosion = 10;
	public int addMetersCombo = 10;
	
	[Space(10)]
	[Header("EXTRA TIME")]
	// Time
	public float addTimeSaveMe = 10f;
	public float addTimeCombos = 2f;
	public int numCombosAddTime = 5;
	
	[Space(10)]
	[Header("SLIP STEAM")]
	// Slip streaming
	public int maxCombos = 20; // Max combos
	public float distSlipsteam_GameDirectionFW = 10.0f; // Soft Distance
	public float distSlipsteam_GameDirectionBW = 15.0f; // Soft Distance
	/// <summary>
	/// Unlike the traffic and acceleration properties, every direction other than Backward falls
	/// back to the forward distance instead of 0.
	/// </summary>
	public float distSlipsteam
	{
		get
		{
			if (gameDirection == GameDirection.Forward)
			{
				return distSlipsteam_GameDirectionFW;
			}
			else if (gameDirection == GameDirection.Backward)
			{
				return distSlipsteam_GameDirectionBW;
			}
			else
			{
				return distSlipsteam_GameDirectionFW;
			}
		}
	}
	
	/// <summary>
	/// Returns the configured list itself, so a caller that modifies it changes the stored times.
	/// </summary>
	public List<float> checkpointTimes
	{
		get
		{
			if (gameShots == GameShots.On)
			{
				return checkpointTimes_ShotsOn;
			}
			else
			{
				return checkpointTimes_ShotsOff;
			}
		}
	}
	
	
	/// <summary>
	/// Sets the static instance first so the data-class properties can resolve it, then copies the
	/// saved upgrade counts into each player's configs.
	/// </summary>
	void Awake()
	{
		instance = this;
		
		initPlayersUpgrade();
	}
	
	/// <summary>
	/// Loads only the four raw bought counts for index i. Clamping to MaxUpgradeableLevel happens
	/// later, when CurrentLevel is read.
	/// </summary>
	private void initPlayersUpgrade()
	{
		for (int i = 0; i < players.Count; i++)
		{
			players[i].speed.upgrade.UpgradededLevels = Database.LoadSpeedUpgradedLevels(i);
			players[i].turbo.upgrade.UpgradededLevels = Database.LoadTurboUpgradedLevels(i);
			players[i].combo.upgrade.UpgradededLevels = Database.LoadComboUpgradedLevels(i);
			players[i].hit.upgrade.UpgradededLevels = Database.LoadHitUpgradedLevels(i);
		}
	}
}
