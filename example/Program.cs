/*
 * Wires Level.Build into the engine, loads level 4, then runs each line of standard input through
 * Run until input ends. Run turns a command into frames, joystick positions, a tap, collision or
 * trigger messages, an activation switch or Look's dump of the state. It finds objects by name,
 * hidden ones too. An exception from any command, a script's during a frame included, is printed
 * and the loop goes on.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the engine's part: loads level 4, runs frames of 1/30 s and takes the player's input as lines
/// on standard input (see README).
/// </summary>
public static class Program {
	public static void Main() {
		// Load calls buildLevel, so this must be set first; later loads that Application.LoadLevel
		// asks for also go through Level.Build.
		Engine.buildLevel = Level.Build;
		Engine.Load(4);
		Console.WriteLine("level 4 loaded; commands: frames N, left X Y, right X Y, press X Y, touch NAME, trigger NAME OTHER, active NAME on|off, look");
		string line;
		while ((line = Console.ReadLine()) != null) {
			try {
				Run(line);
			} catch (Exception e) {
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	public static void Run(string line) {
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// rest joins every word after the command with single spaces, so touch accepts a name that
		// contains spaces.
		string rest = string.Join(" ", words.Skip(1));
		switch (words[0]) {
		case "frames":
			for (int i = int.Parse(words[1]); i > 0; i--) Engine.Frame();
			break;
		case "left":
		case "right":
			Named(words[0] == "left" ? "LeftJoystick" : "RightJoystick").GetComponent<Joystick>().position = new Vector2(Number(words[1]), Number(words[2]));
			break;
		case "press":
			// Y is given from the top and turned into the bottom-up mousePosition: press 760 34
			// gives (760, 446). One frame then runs so that GUI.Button and GetMouseButtonDown see
			// the tap, which Frame clears at its end.
			Input.mousePosition = new Vector3(Number(words[1]), Screen.height - Number(words[2]), 0);
			Input.tapped = true;
			Engine.Frame();
			break;
		case "touch":
			Touch(Named(rest));
			break;
		case "trigger":
			Trigger(Named(words[1]), Named(words[2]));
			break;
		case "active":
			// The name is every word between the command and the last word; only a last word of on
			// switches the object on, anything else switches it off.
			Named(string.Join(" ", words.Skip(1).Take(words.Length - 2))).SetActive(words[words.Length - 1] == "on");
			break;
		case "look":
			Look();
			break;
		default:
			Console.WriteLine("unknown command: " + words[0]);
			break;
		}
	}

	/// <summary>
	/// Invariant culture, so 0.5 parses the same on any system locale.
	/// </summary>
	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	// The first object of that name in the level, shown or hidden.
	public static GameObject Named(string name) {
		GameObject o = GameObject.all.Find(g => g.name == name);
		if (o == null) throw new ArgumentException("no object named " + name);
		return o;
	}

	// The horse's head touches the object: one contact, sent to the horse as physics would.
	static void Touch(GameObject other) {
		Collider head = Named("head").GetComponent<Collider>();
		ContactPoint contact = new ContactPoint { thisCollider = head, otherCollider = other.GetComponent<Collider>() };
		// The head's parent is the horse, so each component on the horse gets OnCollisionStay; a
		// target without a Collider gives a null otherCollider.
		head.transform.parent.gameObject.SendMessage("OnCollisionStay", new Collision { contacts = new[] { contact } });
	}

	// Each of the two is told that the other's collider entered.
	static void Trigger(GameObject entering, GameObject trigger) {
		entering.SendMessage("OnTriggerEnter", trigger.GetComponent<Collider>());
		trigger.SendMessage("OnTriggerEnter", entering.GetComponent<Collider>());
	}

	static void Look() {
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
			"level {0}, time {1:0.00} s, started {2}, paused {3}, game over {4}, crashed {5}, tired {6}, score {7}, audio paused {8}",
			Application.loadedLevel, Time.timeSinceLevelLoad, GamePlayScript.isGameStarted, GamePlayScript.isGamePaused,
			GamePlayScript.isGameOver, GamePlayScript.isCrashed, GamePlayScript.tired, collisionEntered.currentLevelScore, AudioListener.pause));
		Console.WriteLine("gui:");
		foreach (string drawn in GUI.drawn) Console.WriteLine("  " + drawn);
		Console.WriteLine("objects:");
		foreach (GameObject o in GameObject.all.Where(g => g.activeInHierarchy)) {
			Transform t = o.transform;
			string line = "  " + o.name + " at " + t.position + " rotation " + t.rotation.eulerAngles + " scale " + t.localScale;
			if (o.GetComponent<TextMesh>() != null) line += " text '" + o.GetComponent<TextMesh>().text + "'";
			if (o.GetComponent<SpriteRenderer>() != null) line += " sprite " + o.GetComponent<SpriteRenderer>().sprite + " alpha " + o.GetComponent<SpriteRenderer>().color.a.ToString("0.00", CultureInfo.InvariantCulture);
			if (o.animation != null) line += " clip " + o.animation.playing;
			Console.WriteLine(line);
		}
		Console.WriteLine("prefs: " + string.Join(", ", PlayerPrefs.saved.Select(p => p.Key + "=" + p.Value)));
		Console.WriteLine("sounds since the level loaded: " + string.Join(", ", AudioSource.played));
	}
}
