using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scene and the scripts' static fields are shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh prefs file and steps the example's scene in fixed frames.</summary>
public abstract class GameTest : IDisposable
{
	readonly string prefs = Path.GetTempFileName();

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		// A new process walks; within one process the static lives on.
		ClickMechanism.enumClick = ClickMechanism.clickType.Run;
	}

	/// <summary>Loads the scene (again, for a restart) on the same prefs file and runs one frame.</summary>
	protected static void Start()
	{
		Engine.Unload();
		Scene.Load();
		Run(0.02);
	}

	/// <summary>A saved game, a million travelled: shoes, skateboard, bicycle, bikes and the given cars and speedboats.</summary>
	protected static void SaveGame(int distance, int bikes = 1, int cars = 0, int speedboats = 0)
	{
		PlayerPrefs.SetInt("DistanceMeter", distance);
		PlayerPrefs.SetInt("TotalDistance", 1000000);
		foreach (string owned in new[] { "HasRunningshoe", "HasSkate", "HasBicycle", "IsUnLockedBike" })
		{
			PlayerPrefs.SetInt(owned, 1);
		}
		PlayerPrefs.SetInt("TotalBike", bikes);
		PlayerPrefs.SetInt("TotalCar", cars);
		PlayerPrefs.SetInt("IsUnLockedCar", cars > 0 ? 1 : 0);
		PlayerPrefs.SetInt("TotalSpeedboat", speedboats);
		PlayerPrefs.SetInt("IsUnLockedSpeedboat", speedboats > 0 ? 1 : 0);
	}

	protected static void Run(double seconds)
	{
		for (int i = 0; i < Math.Round(seconds / 0.02); i++)
		{
			Engine.Step(0.02);
		}
	}

	protected static void Click(int times)
	{
		for (int i = 0; i < times; i++)
		{
			Assert.True(Scene.Press("Click"));
		}
	}

	protected static string Shown(string name)
	{
		return GameObject.Find(name)?.GetComponent<Text>().text;
	}

	protected static float Bar => GameObject.FindGameObjectWithTag("SliderProgressBar").GetComponent<Slider>().value;

	public void Dispose()
	{
		Engine.Unload();
		File.Delete(prefs);
	}
}
