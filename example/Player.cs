/*
 * Drives the game from a text console. Main can set the platform from "--platform NAME". Start
 * registers the scenes, queues the Logo scene and runs one frame so that scene is built, and then
 * each input line goes to Do until input ends or "quit" is read. Do either changes the shared
 * input state on Host, runs frames, or sends a message and then runs one frame. Objects are
 * addressed by their 1-based place in Host.objects, which is the numbering that show prints.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the Unity player's part: registers the scenes and prefabs, starts at the Logo scene, runs frames and hands
/// in what a person does, typed one command a line.
/// </summary>
public static class Player {
	const string Commands = "commands: frames N | show | tap N | touch N | axis NAME VALUE | tilt X | call METHOD [VALUE] | pause | resume | quit";

	public static void Main(string[] args) {
		if (args.Length == 2 && args[0] == "--platform")
			Application.platform = Enum.Parse<RuntimePlatform>(args[1]);
		Start();
		Console.WriteLine(Commands);
		Console.Write("> ");
		string line;
		while ((line = Console.ReadLine()) != null && Do(line))
			Console.Write("> ");
	}

	public static void Start() {
		Scenes.Register();
		Application.LoadLevel("Logo");
		// LoadLevel only records the pending level, and this frame is what builds the Logo scene
		// and sends its Awake and Start messages.
		Host.Frame();
	}

	/// <summary>
	/// Carries out one command; false once it is quit. A tap, touch, call, pause or resume happens during the
	/// frame that follows it.
	/// </summary>
	public static bool Do(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (words.Length > 0 ? words[0] : "") {
			case "quit":
				return false;
			case "frames":
				// A count of zero or less runs no frame.
				for (int i = int.Parse(words[1]); i > 0; i--)
					Host.Frame();
				return true;
			case "show":
				Show();
				return true;
			case "axis":
				Host.axes[words[1]] = float.Parse(words[2], CultureInfo.InvariantCulture);
				return true;
			case "tilt":
				Host.acceleration = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), 0f, 0f);
				return true;
			case "tap":
				// "tap 3" clicks at the screen point of the third object listed by show. "tap 0"
				// or a number past the list raises ArgumentOutOfRangeException, and a missing
				// number raises IndexOutOfRangeException; the filter below catches both.
				Host.Click(ScreenPosition(Host.objects[int.Parse(words[1]) - 1]));
				break;
			case "touch":
				Vector3 point = ScreenPosition(Host.objects[int.Parse(words[1]) - 1]);
				Host.touches.Add(new Touch { phase = TouchPhase.Ended, position = new Vector2(point.x, point.y) });
				// The touch exists only during this frame and is cleared afterwards, so
				// Input.touchCount is back to zero in later frames.
				Host.Frame();
				Host.touches.Clear();
				return true;
			case "call":
				// Extra words are passed as strings, and MonoBehaviour.Send converts them to the
				// method's parameter types.
				Host.Broadcast(words[1], words[2..]);
				break;
			case "pause":
			case "resume":
				Host.Broadcast("OnApplicationPause", words[0] == "pause");
				break;
			default:
				Console.WriteLine(Commands);
				return true;
			}
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentOutOfRangeException) {
			Console.WriteLine(Commands);
			return true;
		}
		// The tap, call, pause and resume cases reach this line, so their effects are handled
		// within the same frame.
		Host.Frame();
		return true;
	}

	static Vector3 ScreenPosition(GameObject go) {
		return Camera.main.WorldToScreenPoint(go.transform.position);
	}

	static void Show() {
		Console.WriteLine("scene: " + Host.scene);
		for (int i = 0; i < Host.objects.Count; i++) {
			GameObject go = Host.objects[i];
			Vector3 p = ScreenPosition(go);
			// Numbering starts at 1 to match tap and touch.
			string line = (i + 1) + " " + go.name + " (" + Math.Round(p.x) + ", " + Math.Round(p.y) + ")";
			if (go.GetComponent<Text>() != null)
				line += " text \"" + go.GetComponent<Text>().text + "\"";
			if (go.GetComponent<Toggle>() != null)
				line += " isOn " + go.GetComponent<Toggle>().isOn;
			if (go.GetComponent<Slider>() != null)
				line += " value " + go.GetComponent<Slider>().value.ToString(CultureInfo.InvariantCulture);
			// An Animator's flags stay null until its first SetBool, so an empty dictionary stands
			// in for that case.
			foreach (KeyValuePair<string, bool> flag in go.GetComponent<Animator>()?.flags ?? new Dictionary<string, bool>())
				line += " " + flag.Key + " " + flag.Value;
			Console.WriteLine(line);
		}
		foreach (string label in Host.labels)
			Console.WriteLine("label: " + label);
	}
}
