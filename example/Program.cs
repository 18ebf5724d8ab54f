// The example host: it does the engine's part for the game's scripts. It builds the MainMenu and
// Gameplay scenes (Scenes.cs), loads MainMenu and runs the commands typed on standard input:
//   <object> <method> [number]   press a UI button bound to that method of a component on the object
//   enter <object> / exit <object>   drive the player's car into or out of that object's trigger
//   wait <seconds>   run that much time in frames
//   show [<object>]   print the active objects of the scene, or below that object, with their state
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		SceneManager.LoadScene("MainMenu");
		Engine.Run(0.1f);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				Command(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("Can't do that: " + (e.InnerException ?? e).Message);
			}
		}
	}

	public static void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		if (words[0] == "wait")
		{
			Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			return;
		}
		if (words[0] == "show" && words.Length == 1)
		{
			Console.WriteLine("Scene " + Engine.Scene + ", time scale " + Time.timeScale + ", volume " + AudioListener.volume
				+ ", steering wheel " + RCC_Settings.Instance.useSteeringWheelForSteering + ", accelerometer " + RCC_Settings.Instance.useAccelerometerForSteering);
			Engine.Objects.Where(g => g.transform.parent == null).ToList().ForEach(g => Show(g, ""));
			return;
		}
		string name = words[words[0] == "show" || words[0] == "enter" || words[0] == "exit" ? 1 : 0];
		GameObject target = Engine.Objects.FirstOrDefault(g => g.name == name);
		if (target == null)
		{
			Console.WriteLine("No object named " + name);
			return;
		}
		if (words[0] == "show")
		{
			if (target.activeInHierarchy) Show(target, "");
			else Console.WriteLine(target.name + " is hidden");
			return;
		}
		if (words[0] == "enter" || words[0] == "exit")
		{
			GameObject car = Engine.Objects.FirstOrDefault(g => g.activeInHierarchy && g.CompareTag("Player"));
			Collider trigger = target.GetComponent<Collider>();
			if (car == null || !target.activeInHierarchy || trigger == null || !trigger.enabled)
			{
				Console.WriteLine("The car can't reach " + target.name);
				return;
			}
			target.SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", car.GetComponent<Collider>());
		}
		else
		{
			BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
			Component c = target.components.FirstOrDefault(x => words.Length > 1 && x.GetType().GetMethod(words[1], flags) != null);
			if (c == null)
			{
				Console.WriteLine("No method for " + line);
				return;
			}
			MethodInfo method = c.GetType().GetMethod(words[1], flags);
			method.Invoke(c, method.GetParameters().Length == 0 ? null : new object[] { int.Parse(words[2]) });
		}
		// The frame that takes the press or the trigger, then the one that shows its result.
		Engine.Run(2 * Engine.FrameTime);
	}

	// Prints an active object with the engine and asset components on it, then its active children.
	static void Show(GameObject g, string indent)
	{
		if (!g.activeInHierarchy) return;
		bool moved = !g.transform.position.Equals(default(Vector3)) || !g.transform.rotation.eulerAngles.Equals(default(Vector3));
		Console.WriteLine(indent + g.name + (moved ? " at " + g.transform.position + " turned " + g.transform.rotation.eulerAngles : "") + string.Concat(g.components.Where(c => !(c is Transform) && c.GetType().Assembly == typeof(Engine).Assembly).Select(c =>
			" [" + c.GetType().Name + ((c as Behaviour)?.enabled == false || (c as Collider)?.enabled == false ? " off" : "")
			+ string.Concat(c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Select(f => " " + f.Name + "=" + Value(f.GetValue(c)))) + "]")));
		for (int i = 0; i < g.transform.childCount; i++) Show(g.transform.GetChild(i).gameObject, indent + "  ");
	}

	static object Value(object value)
	{
		return value is Component c ? (c ? c.gameObject.name : "none") : value is UnityEngine.Object o ? (o ? o.name : "none") : value;
	}
}
