using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs levels that the example builds, with the player's input as the example takes it.
/// </summary>
public abstract class Play {
	protected Play() {
		PlayerPrefs.saved.Clear();
		Engine.buildLevel = Level.Build;
	}

	// Loads the level, past the help dialog unless it is the first run; saved preferences stay.
	protected static void Load(int level = 4, bool firstRun = false) {
		if (!firstRun) PlayerPrefs.SetInt("first", 1);
		Engine.Load(level);
	}

	// Loads and plays until the label has slid out and the game has started.
	protected static void Begin(int level = 4) {
		Load(level);
		Run("frames 130");
	}

	// Grabs the five people one after another: 1500 points, which completes the level.
	protected static void Complete() {
		foreach (string name in new[] { "man1", "man2", "man3", "joan", "Mia" })
			Run("touch " + name, "frames 23");
	}

	protected static void Run(params string[] lines) {
		foreach (string line in lines) Program.Run(line);
	}

	protected static GameObject Named(string name) { return Program.Named(name); }
	protected static bool Shown(string name) { return Named(name).activeInHierarchy; }
	protected static float Bar { get { return Named("lifebar").transform.localScale.x; } }
	protected static void Send(string message, object value) { Named("GamePlay").SendMessage(message, value); }
}
