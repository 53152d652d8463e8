using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a new engine, a new data folder and a fixed seed.
public abstract class TestGame : IDisposable
{
	protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "gears-test-" + Guid.NewGuid().ToString("N"));

	protected TestGame()
	{
		Directory.CreateDirectory(dataPath);
		Application.persistentDataPath = dataPath;
		Engine.Reset();
		LevelData.levelData = null;
		UnityEngine.Random.seed = 7;
	}

	public void Dispose()
	{
		Directory.Delete(dataPath, true);
	}
}
