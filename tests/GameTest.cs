using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts keep static state: the tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test runs the game over a data folder of its own, and keeps what the run logs
public abstract class GameTest
{
	protected readonly string folder = Directory.CreateTempSubdirectory("DodgePro").FullName;
	protected readonly List<string> log = new List<string>();
	
	protected GameTest()
	{
		// The stub reads this variable on every call, so each test's folder takes effect at once.
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
		Application.logMessageReceived += (condition, stackTrace, type) => log.Add(condition);
		ForgetPlayerPrefs();
	}
	
	// Unity's quit: PlayerPrefs are saved, and the next run reads them back from the disk
	protected void Quit()
	{
		PlayerPrefs.Save();
		// Clearing the cached dictionary by reflection makes the next read go back to the file.
		ForgetPlayerPrefs();
	}
	
	private static void ForgetPlayerPrefs()
	{
		typeof(PlayerPrefs).GetField("values", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}
}
