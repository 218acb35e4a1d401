// A plain stand-in for the Unity engine, not the engine: only what the scripts and the start call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Reflection;

namespace UnityEngine {

public class Object {
	public string name;

	/// <summary>
	/// Copies only the name and position, with no components or rotation, and keeps the name
	/// unchanged, unlike Unity, which clones the whole object with its components and adds (Clone)
	/// to the name.
	/// </summary>
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		GameObject copy = new GameObject(original.name);
		copy.transform.position = position;
		return copy;
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform { get { return gameObject.transform; } }
	public string tag { get { return gameObject.tag; } }
	public Animation animation { get { return (Animation)gameObject.GetComponent("Animation"); } }
}

public class MonoBehaviour : Component {
	public bool started;

	public static void print(object message) {
		Debug.Log(message);
	}

	public void InvokeRepeating(string methodName, float time, float repeatRate) {
		float next = Time.time + time;
		Engine.invokes.Add(() => {
			while (next <= Time.time) {
				Call(methodName);
				next += repeatRate;
			}
		});
	}

	// by name, as the scripts' own methods are private
	public void Call(string methodName) {
		GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
	}
}

public class GameObject : Object {
	public string tag = "Untagged";
	public Transform transform;
	public List<Component> components = new List<Component>();

	public GameObject(string name) {
		this.name = name;
		transform = AddComponent<Transform>();
		Engine.objects.Add(this);
	}

	public T AddComponent<T>() where T : Component, new() {
		T component = new T();
		component.gameObject = this;
		components.Add(component);
		return component;
	}

	public Component GetComponent(string type) {
		return components.Find(c => c.GetType().Name == type);
	}

	public static GameObject FindGameObjectWithTag(string tag) {
		return Engine.objects.Find(o => o.tag == tag);
	}
}

public static class Engine {
	public static List<GameObject> objects = new List<GameObject>();
	public static List<Action> invokes = new List<Action>();
	public static double clock;
	public static int frames;

	public static void Clear() {
		objects.Clear();
		invokes.Clear();
		clock = 0;
		frames = 0;
		GUI.before = null;
	}

	// a scene's first frame plays at 0, each later one advances the time first
	public static void Frame(float seconds) {
		clock += frames++ > 0 ? seconds : 0;
		Time.time = (float)clock;
		Time.deltaTime = seconds;
		List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		foreach (MonoBehaviour b in behaviours) {
			if (!b.started) {
				b.started = true;
				b.Call("Start");
			}
		}
		foreach (MonoBehaviour b in behaviours) {
			b.Call("Update");
		}
		foreach (Action due in invokes.ToArray()) {
			due();
		}
		foreach (MonoBehaviour b in behaviours) {
			b.Call("OnGUI");
		}
		GUI.before = GUI.drawn;
		GUI.drawn = null;
		Input.down = null;
	}
}

public class Transform : Component {
	public Vector3 position;
	public Quaternion rotation = Quaternion.Identity;

	public void Rotate(Vector3 eulers) {
		float radians = (float)Math.PI / 180;
		rotation *= Quaternion.CreateFromYawPitchRoll(eulers.y * radians, eulers.x * radians, eulers.z * radians);
	}

	public void LookAt(Vector3 target) {
		Vector3 d = target - position;
		rotation = Quaternion.CreateFromYawPitchRoll((float)Math.Atan2(d.x, d.z), (float)-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)), 0);
	}

	public Vector3 TransformDirection(Vector3 direction) {
		System.Numerics.Vector3 v = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(direction.x, direction.y, direction.z), rotation);
		return new Vector3(v.X, v.Y, v.Z);
	}
}

public struct Vector3 {
	public float x, y, z;
	public static Vector3 forward = new Vector3(0, 0, 1);
	public static Vector3 up = new Vector3(0, 1, 0);

	public Vector3(float x, float y, float z) {
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static Vector3 operator -(Vector3 a, Vector3 b) {
		return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public static Vector3 operator *(Vector3 a, float d) {
		return new Vector3(a.x * d, a.y * d, a.z * d);
	}
}

public struct Color {
	public static Color green;
}

public struct Rect {
	public float x, y, width, height;

	public Rect(float x, float y, float width, float height) {
		this.x = x;
		this.y = y;
		this.width = width;
		this.height = height;
	}
}

public struct RaycastHit {
	public Transform transform;
}

public static class Physics {
	// each object is a ball of radius 0.5
	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) {
		hit = new RaycastHit();
		float nearest = distance;
		foreach (GameObject o in Engine.objects) {
			Vector3 to = o.transform.position - origin;
			float along = to.x * direction.x + to.y * direction.y + to.z * direction.z;
			Vector3 off = to - direction * along;
			if (along > 0 && along <= nearest && off.x * off.x + off.y * off.y + off.z * off.z <= 0.25f) {
				nearest = along;
				hit.transform = o.transform;
			}
		}
		return hit.transform != null;
	}
}

public enum KeyCode { F }

public static class Input {
	public static string down;

	public static bool GetMouseButtonDown(int button) {
		return down == "mouse" + button;
	}

	public static bool GetKeyDown(KeyCode key) {
		return down == key.ToString();
	}
}

public static class Time {
	public static float time, deltaTime;
}

public static class Random {
	static System.Random random = new System.Random();

	public static int Range(int min, int max) {
		return random.Next(min, max);
	}
}

public static class Screen {
	/// <summary>
	/// Fixed at 800 by 600 in this stub, unlike Unity, where these give the actual screen or window
	/// size.
	/// </summary>
	public static int width = 800, height = 600;
	public static bool lockCursor;
}

public static class Debug {
	public static void Log(object message) {
		Console.WriteLine(message);
	}

	/// <summary>
	/// Draws nothing in this stub, unlike Unity, which draws the line in the editor's Scene view.
	/// </summary>
	public static void DrawRay(Vector3 start, Vector3 direction, Color color) {
	}
}

public static class GUI {
	public static string drawn;
	public static string before;

	public static void DrawTexture(Rect position, Texture2D image) {
		// Prints a line instead of drawing, and only when it differs from the previous frame's
		// draw, unlike Unity, which draws the texture on every call.
		drawn = "draw " + image.name + " at " + position.x + "," + position.y + " " + position.width + "x" + position.height;
		if (drawn != before) {
			Console.WriteLine(drawn);
		}
	}
}

public class Light : Component {
	public float intensity;
}

public class Animation : Component {
	public void Play(string animation) {
		Console.WriteLine(gameObject.name + " plays " + animation);
	}
}

public class AudioSource : Component {
	public AudioClip clip;

	public void Play() {
		PlayOneShot(clip);
	}

	public void PlayOneShot(AudioClip clip) {
		Console.WriteLine("sound: " + clip.name);
	}
}

public class AudioClip : Object {
}

public class Texture2D : Object {
}

}
