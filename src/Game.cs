// The start: lays out the room that the Unity scene would hold and plays it from typed commands.
using System;
using UnityEngine;

public class Game {

	/// <summary>
	/// Set by LayRoom and read by Command and by the tests; each LayRoom call replaces both.
	/// </summary>
	public static corecontroller core;
	public static GameObject player;

	public static void Main() {
		LayRoom();
		string line;
		while ((line = Console.ReadLine()) != null) {
			Command(line);
		}
	}

	public static GameObject Tagged(string tag) {
		GameObject o = new GameObject(tag);
		o.tag = tag;
		return o;
	}

	// the player stands amid a ring of what can be clicked
	public static void LayRoom() {
		// Clearing first drops every object, pending repeat and the clock, so calling LayRoom
		// again, as each test does, starts from an empty scene at time 0.
		Engine.Clear();
		core = Tagged("core").AddComponent<corecontroller>();
		core.audioSource = core.gameObject.AddComponent<AudioSource>();
		core.background = new AudioClip { name = "background" };
		core.siren = new AudioClip { name = "siren" };
		core.explosion = new GameObject("explosion");
		core.rods = new GameObject[20];
		for (int i = 0; i < 20; i++) {
			core.rods[i] = new GameObject("rod" + i);
			core.rods[i].transform.position = new Vector3(i - 10, 4.75f, 0);
		}
		GameObject alarm = Tagged("alarm");
		Alarm_Rotate rotate = alarm.AddComponent<Alarm_Rotate>();
		rotate.rotatingObject = new GameObject("beacon");
		rotate.lights = new Light[] { alarm.AddComponent<Light>(), alarm.AddComponent<Light>() };
		string[] tags = { "manualdoor", "phone", "easteregg", "theend" };
		for (int i = 0; i < 28; i++) {
			// Indices 0 to 23 get tags button1 to button24 and 24 to 27 the four named tags,
			// spaced evenly on a circle of radius 5 around the player's spot at z = -20: index 0
			// sits at (0, 0, -15), index 7 at (5, 0, -20).
			GameObject o = Tagged(i < 24 ? "button" + (i + 1) : tags[i - 24]);
			o.AddComponent<Animation>();
			double angle = i * 2 * Math.PI / 28;
			o.transform.position = new Vector3(5 * (float)Math.Sin(angle), 0, 5 * (float)Math.Cos(angle) - 20);
		}
		player = new GameObject("player");
		player.transform.position = new Vector3(0, 0, -20);
		Raycast ray = player.AddComponent<Raycast>();
		ray.audioSource = player.AddComponent<AudioSource>();
		ray.audioClips = new AudioClip[] { new AudioClip { name = "goat1" }, new AudioClip { name = "goat2" } };
		player.AddComponent<GUICrosshair>().crosshairTexture = new Texture2D { name = "crosshair" };
	}

	public static void Command(string line) {
		// The added space guarantees a second word, so a bare "wait" gets an empty argument that
		// fails TryParse and prints the help line instead of throwing on a missing index.
		string[] words = (line + " ").Split(' ');
		GameObject target = GameObject.FindGameObjectWithTag(words[1]);
		if (words[0] == "wait" && double.TryParse(words[1], out double seconds)) {
			double end = Engine.clock + seconds;
			// Steps in 0.1 s frames until within 0.05 of the end, so rounding in the summed steps
			// cannot add an extra frame; from clock 0, wait 1 plays frames at 0, 0.1, ... 1.0, the
			// first one not advancing the clock.
			while (Engine.clock < end - 0.05) {
				Engine.Frame(0.1f);
			}
		}
		else if ((words[0] == "click" || words[0] == "f") && target != null) {
			player.transform.LookAt(target.transform.position);
			// Engine.Frame clears this after the one frame, so each command is a single press.
			Input.down = words[0] == "click" ? "mouse0" : "F";
			Engine.Frame(0.1f);
		}
		else {
			Console.WriteLine("commands: wait SECONDS, click TAG, f TAG");
		}
	}
}
