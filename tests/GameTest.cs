using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is global, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from cleared PlayerPrefs and loads a scene that example/ builds, as the program
// does, then drives it with the host's commands.
public abstract class GameTest
{
	protected readonly StringWriter log = new StringWriter();

	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		Console.SetOut(log);
		Scenes.Register();
	}

	protected static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		Engine.Run(0.1f);
	}

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands) Program.Command(command);
	}

	// Picks a mode and level in the menu, then closes the objective as the player would.
	protected static void Play(int mode, int level)
	{
		Load("MainMenu");
		Do("MainMenuController PlayButtonPressed", "LevelSelectionController ModeSelected " + mode, "LevelSelectionController LevelDidSelected " + level,
			"LevelSelectionController NextButtonPressed", "wait 1.1", "GamePlayController Ok_ObjectiveClick");
	}

	protected static GameObject Obj(string name) { return Engine.Objects.FirstOrDefault(g => g.name == name); }
	protected static bool Shown(string name) { return Obj(name).activeInHierarchy; }
	protected static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
	protected static string Text(string name) { return Obj(name).GetComponent<UnityEngine.UI.Text>().text; }
	protected int Logged(string text) { return log.ToString().Split('\n').Count(l => l.Contains(text)); }
}
