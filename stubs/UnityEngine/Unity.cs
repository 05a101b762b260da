// A plain stand-in for the Unity engine: only what the scripts, the start and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
	}

	public struct Vector3 {
		public float x, y;
		public Vector3(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Rect {
		public float width, height;
	}

	public struct Color {
		public float r, g, b;
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; }
	}

	public enum KeyCode { Escape }

	public static class Mathf {
		public static float MoveTowards(float from, float to, float step) => Math.Abs(to - from) <= step ? to : from + Math.Sign(to - from) * step;
		public static int Min(int a, int b) => Math.Min(a, b);
	}

	public static class Random {
		static System.Random rnd = new();
		public static int Range(int min, int max) => rnd.Next(min, max);
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Screen {
		public static int width, height, sleepTimeout = -2;
		public static float dpi;
	}

	public static class Input {
		internal static KeyCode[] down = { };
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
	}

	public static class Application {
		public static bool quit;
		/// <summary>
		/// Quit only sets a flag that the player loop and the tests read, whereas Unity's
		/// Application.Quit ends the player.
		/// </summary>
		public static void Quit() => quit = true;
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Texture { }

	public class Sprite { }

	public struct WebCamDevice {
		public string name;
	}

	public class WebCamTexture : Texture {
		public static WebCamDevice[] devices;
		public string deviceName;
		public int width = 16, height = 16;
		public bool isPlaying;
		public WebCamTexture(string name) { deviceName = name; }
		public void Play() { isPlaying = true; Engine.Run(Open()); }
		IEnumerator Open() {
			yield return null;
			width = 640;
			height = 480;
		}
		public void Pause() => isPlaying = false;
	}

	public class Material {
		public Texture mainTexture;
		Dictionary<string, Color> colors = new();
		public void SetColor(string name, Color c) => colors[name] = c;
		public Color GetColor(string name) => colors.GetValueOrDefault(name);
	}

	public class Component {
		public GameObject gameObject;
		public RectTransform transform => gameObject.transform;
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		internal object Call(string method) => GetType().GetMethod(method, Type.EmptyTypes)?.Invoke(this, null);
	}

	public class Transform : Component {
		public Vector3 position, localScale = new Vector3(1, 1);
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta;
		public Rect rect => new Rect { width = sizeDelta.x, height = sizeDelta.y };
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);
	}

	public class GameObject {
		public string name;
		public RectTransform transform;
		internal List<Component> parts = new();

		public GameObject(string name) {
			this.name = name;
			transform = new RectTransform { gameObject = this };
			Engine.objects.Add(this);
		}

		public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			parts.Add(c);
			return c;
		}

		public Component GetComponent(Type type) => type.IsInstanceOfType(transform) ? transform : parts.Find(type.IsInstanceOfType);

		/// <summary>
		/// Only public parameterless methods are called, and a message that no component takes is
		/// dropped silently. Unity's SendMessage also reaches non-public methods and by default
		/// logs an error when nothing receives the message.
		/// </summary>
		public void SendMessage(string method) {
			foreach (Component c in parts.ToArray()) c.Call(method);
		}
	}

	public static class Engine {
		internal static List<GameObject> objects = new();
		static HashSet<Component> started = new();
		static List<(IEnumerator routine, float at)> waiting = new();
		static float now;

		public static void Reset() {
			objects.Clear();
			started.Clear();
			waiting.Clear();
			now = 0;
			Screen.sleepTimeout = -2;
			Application.quit = false;
		}

		internal static void Run(IEnumerator routine) {
			if (routine.MoveNext()) waiting.Add((routine, now + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		public static void Frame(float dt, params KeyCode[] keys) {
			Time.deltaTime = dt;
			now += dt;
			Input.down = keys;
			var due = waiting.ToArray();
			Component[] all = objects.SelectMany(o => o.parts).ToArray();
			// Start and Update run here only when they are public, whereas Unity also calls
			// non-public ones.
			foreach (Component c in all) if (started.Add(c) && c.Call("Start") is IEnumerator r) Run(r);
			foreach (Component c in all) c.Call("Update");
			foreach (var w in due) {
				if (now < w.at) continue;
				waiting.Remove(w);
				Run(w.routine);
			}
			Input.down = new KeyCode[0];
		}

		public static void Play(float seconds) {
			for (int i = 0; i < seconds * 60; i++) Frame(1 / 60f);
		}
	}
}

namespace UnityEngine.UI {
	public class Text : MonoBehaviour {
		public string text;
	}

	public class RawImage : MonoBehaviour {
		public Texture texture;
		public Material material = new Material();
	}

	public class Image : MonoBehaviour {
		public Sprite sprite;
	}

	public class Slider : MonoBehaviour {
		public float value;
	}
}
