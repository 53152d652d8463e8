using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a new engine, a new data folder and a fixed seed, and plays through the host.
public abstract class TestGame : IDisposable
{
	/// <summary>
	/// Each test gets its own folder, so saved data never carries over between tests.
	/// </summary>
	protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "gears-test-" + Guid.NewGuid().ToString("N"));
	protected readonly StringWriter output = new StringWriter();

	protected TestGame()
	{
		Directory.CreateDirectory(dataPath);
		Console.SetOut(output);
		Application.persistentDataPath = dataPath;
		Engine.Reset();
		LevelData.levelData = null;
		UnityEngine.Random.seed = 7;
	}

	public void Dispose()
	{
		Directory.Delete(dataPath, true);
	}

	// starts the game as the host does and waits for level selection
	protected void Start()
	{
		Engine.Reset();
		LevelData.levelData = null;
		Program.Start();
		Do("wait 6");
	}

	protected string Do(params string[] commands)
	{
		return string.Join("\n", commands.Select(Program.Command));
	}

	// loads a scene for the given level, and lets a gameplay scene's intro end
	protected void Open(string scene, int level)
	{
		LevelData.levelData.currentLevel = level;
		Application.LoadLevel(scene);
		Do("wait 1.1");
	}

	protected static GameObject Find(string name)
	{
		// When several objects share a name, the last one listed in Engine.objects is taken.
		return Engine.objects.Last(o => o.name == name);
	}

	protected static T Get<T>(string name) where T : class
	{
		return Find(name).GetComponent<T>();
	}

	protected static string Text(string name)
	{
		TextMesh mesh = Get<TextMesh>(name);
		return mesh != null ? mesh.text : Get<GUIText>(name).text;
	}

	protected static Animator Animator(string name)
	{
		return Get<Animator>(name);
	}

	// turns each gear back to where its words were placed, then puts each double slot on its word's side
	protected void Solve()
	{
		foreach (string gear in new[] { "gear1", "gear2", "gear3" })
		{
			float z = Find(gear).transform.localEulerAngles.z;
			// Drags by the smaller turn back to zero: a z of 350 drags 10, and a z of 30 drags
			// -30.
			if (z != 0) Do("drag " + gear + " " + (z > 180 ? 360 - z : -z));
		}
		foreach (string name in new[] { "double1", "double2" })
		{
			GearDoubleSlot slot = Get<GearDoubleSlot>(name);
			// Clicks only when usingSelfLetter disagrees with wordLetterIndex being 1, and never
			// once the ending match has begun.
			if (slot.usingSelfLetter != (slot.wordLetterIndex == 1) && !TimeScoreManager.tsm.endingMatch) Do("click " + name);
		}
	}
}
