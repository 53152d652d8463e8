/*
 * Runs the game as a console loop with no window. Main reads --seed and --data pairs and points
 * persistent storage at the data folder. Start installs a scene builder that prints "Scene: NAME"
 * before building, then loads the title scene. Each input line goes to Command, which checks it,
 * acts on a named active object, then runs frames until no new scene has loaded. The loop ends at
 * end of input or on quit, and PlayerPrefs are saved on the way out.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

// Does Unity's part: builds the scenes the scripts load by name, runs the frames and reads a player's
// commands, one a line: click NAME, drag NAME DEGREES, wait SECONDS, key escape, show.
public static class Program
{
	public static int Main(string[] args)
	{
		string data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GearsOfWords");
		// Arguments are read as flag and value pairs, so a trailing lone argument is ignored and
		// an unknown flag skips its value.
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--seed") UnityEngine.Random.seed = int.Parse(args[i + 1]);
			else if (args[i] == "--data") data = args[i + 1];
		}
		// The folder is created before persistentDataPath is set, so PlayerPrefs and saves have
		// somewhere to write.
		Directory.CreateDirectory(data);
		Application.persistentDataPath = data;
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			string output = Command(line);
			if (output != "") Console.WriteLine(output);
		}
		PlayerPrefs.Save();
		return 0;
	}

	public static void Start()
	{
		// This is set before the first LoadScene so the title scene is announced too; the tests
		// read these "Scene: " lines.
		Engine.sceneBuilder = name =>
		{
			Console.WriteLine("Scene: " + name);
			Scenes.Build(name);
		};
		Engine.LoadScene("title");
	}

	// runs one command and returns what it prints
	public static string Command(string line)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		// Each command needs a minimum number of words: drag needs 3 (name and degrees), show
		// needs 1 and the rest need 2. Too few turns the command into help, so a bare "wait"
		// prints the command list.
		if (words.Length < (words[0] == "drag" ? 3 : words[0] == "show" ? 1 : 2)) words[0] = "help";
		float number = 0;
		// The invariant culture makes "0.1" parse in any locale. "1,000" is read as a thousands
		// group. A number that fails to parse also gives help.
		if ((words[0] == "wait" || words[0] == "drag") && !float.TryParse(words[words[0] == "drag" ? 2 : 1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out number)) words[0] = "help";
		string result = "";
		switch (words[0])
		{
			case "wait":
				Engine.Run(number);
				break;
			// Any second word gives Escape, and the key counts as down for the next frame only.
			case "key":
				Input.PressKey(KeyCode.Escape);
				Engine.Frame();
				break;
			case "show":
				return Show();
			case "click":
			case "drag":
				// Only active objects are matched, so inactive objects with the same name are
				// skipped and the first active one wins.
				GameObject target = Engine.objects.FirstOrDefault(o => o.name == words[1] && o.activeInHierarchy);
				if (target == null) return "No active object " + words[1];
				if (Scenes.blocked.Contains(target) && InputBlocker.inputBlocker != null && InputBlocker.inputBlocker.gameObject.activeInHierarchy)
				{
					result = "The click falls on the InputBlocker";
				}
				else if (Scenes.shownBy.ContainsKey(target) && !Scenes.shownBy[target].Key.GetBool(Scenes.shownBy[target].Value))
				{
					// shownBy pairs a button with an animator and a bool parameter name; the
					// button acts only while that bool is true.
					result = "The button " + target.name + " isn't shown";
				}
				else if (words[0] == "click")
				{
					target.SendMessage("OnMouseDown");
					target.SendMessage("OnMouseUp");
				}
				else
				{
					Drag(target, number);
				}
				break;
			default:
				return "Commands: click NAME, drag NAME DEGREES, wait SECONDS, key escape, show";
		}
		// frames run until a newly loaded scene has started
		int loads;
		// At least one frame always runs. If that frame loaded a scene, sceneLoads changed and
		// another frame runs, so the new scene's start-up happens before the command returns.
		do
		{
			loads = Engine.sceneLoads;
			Engine.Frame();
		} while (loads != Engine.sceneLoads && !Engine.quit);
		return result + (Engine.quit ? "Game quit." : "");
	}

	// presses on the object's right side, moves round its centre by the degrees (counter-clockwise) and lets go
	static void Drag(GameObject target, float degrees)
	{
		Vector3 centre = target.transform.position;
		Input.mousePosition = new Vector3(centre.x + 100, centre.y, 0);
		target.SendMessage("OnMouseDown");
		// The turn is split into steps of at most 10 degrees. For example, 95 degrees gives
		// ceil(9.5) = 10 steps of 9.5 degrees, and 0 degrees gives 1 step that leaves the mouse
		// where it was pressed.
		int steps = Math.Max(1, (int)Math.Ceiling(Math.Abs(degrees) / 10));
		for (int i = 1; i <= steps; i++)
		{
			// The angle runs from 0 at the press point to the full turn in radians. Positive
			// values turn counter-clockwise because y follows the sine.
			double angle = degrees * i / steps * Math.PI / 180;
			Input.mousePosition = new Vector3(centre.x + 100 * (float)Math.Cos(angle), centre.y + 100 * (float)Math.Sin(angle), 0);
			target.SendMessage("OnMouseDrag");
			// One frame runs per step, so the scripts see time pass during the drag.
			Engine.Frame();
		}
		target.SendMessage("OnMouseUp");
	}

	// every active object: its text, turn, scale, font size, bar, animator and a sound that plays
	public static string Show()
	{
		StringWriter s = new StringWriter();
		// Only root objects start a walk here; their active children are printed, indented,
		// beneath them.
		foreach (GameObject go in Engine.objects.Where(o => o.transform.parent == null && o.activeInHierarchy))
		{
			Show(go, 0, s);
		}
		// TrimEnd drops the final line break.
		return s.ToString().TrimEnd();
	}

	static void Show(GameObject go, int depth, StringWriter s)
	{
		s.Write(new string(' ', depth * 2) + go.name);
		TextMesh mesh = go.GetComponent<TextMesh>();
		GUIText gui = go.GetComponent<GUIText>();
		WordLevel row = go.GetComponent<WordLevel>();
		// Text with alpha 0 is marked as hidden rather than left out.
		if (mesh != null) s.Write(" \"" + mesh.text + "\"" + (mesh.color.a == 0 ? " (hidden)" : ""));
		if (gui != null) s.Write(" \"" + gui.text.Replace("\n", " ") + "\" size=" + gui.fontSize);
		if (row != null) s.Write(" reads \"" + row.combinedWord + "\"");
		Transform t = go.transform;
		if (t.localEulerAngles.z != 0) s.Write(" z=" + t.localEulerAngles.z);
		if (t.localScale.x != 1 || t.localScale.y != 1) s.Write(" scale=" + t.localScale.x.ToString("0.###") + "x" + t.localScale.y.ToString("0.###"));
		GUITexture texture = go.GetComponent<GUITexture>();
		if (texture != null && texture.pixelInset.width != 0) s.Write(" bar=" + texture.pixelInset.width.ToString("0"));
		Animator animator = go.GetComponent<Animator>();
		if (animator != null)
		{
			if (animator.state != "") s.Write(" [" + animator.state + "]");
			// Triggers are stored as the string "trigger", so they print by name only; bools and
			// ints print as name=value.
			foreach (var p in animator.parameters) s.Write(" " + p.Key + (p.Value is string ? "" : "=" + p.Value));
		}
		if (go.GetComponents<AudioSource>().Any(a => a.isPlaying)) s.Write(" (sound)");
		ParticleSystem particles = go.GetComponent<ParticleSystem>();
		if (particles != null && particles.isPlaying) s.Write(" (particles)");
		s.WriteLine();
		// activeSelf is enough for children, because their parents were already checked as active.
		foreach (Transform child in t.children.Where(c => c.gameObject.activeSelf))
		{
			Show(child.gameObject, depth + 1, s);
		}
	}
}
