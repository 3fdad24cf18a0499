// A plain stand-in for the Unity engine, with only the members that the scripts in src/ and the host call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Component {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component { }

	public class GameObject {
		public Transform transform;
		List<Component> components = new List<Component>();
		bool active = true, started;

		public GameObject() { transform = AddComponent<Transform>(); }

		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public bool activeSelf => active;

		public void SetActive(bool value) {
			active = value;
			// Start runs at once, on the first activation only; Unity calls it just before the
			// first Update.
			if (value && !started) {
				started = true;
				SendMessage("Start");
			}
		}

		public void SendMessage(string methodName, object value = null) {
			foreach (Component c in components) {
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null) m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Transform : Component {
		public Transform parent;
		List<Transform> children = new List<Transform>();
		public Vector3 localPosition, eulerAngles;

		public void SetParent(Transform p) { parent = p; p.children.Add(this); }

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + Turn(localPosition, parent.eulerAngles.y);
			set => localPosition = parent == null ? value : Turn(value - parent.position, -parent.eulerAngles.y);
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public void Translate(Vector3 translation) => localPosition = localPosition + Turn(translation, eulerAngles.y);
		/// <summary>
		/// Only y changes; xAngle and zAngle are ignored, unlike Unity, which rotates about all
		/// three axes.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle) => eulerAngles.y = (eulerAngles.y + yAngle + 360) % 360;

		static Vector3 Turn(Vector3 v, float degrees) {
			float c = (float)Math.Cos(degrees * Math.PI / 180), s = (float)Math.Sin(degrees * Math.PI / 180);
			return new Vector3(v.x * c + v.z * s, v.y, v.z * c - v.x * s);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Distance(Vector3 a, Vector3 b) => (float)Math.Sqrt(Math.Pow(a.x - b.x, 2) + Math.Pow(a.y - b.y, 2) + Math.Pow(a.z - b.z, 2));
		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;
		bool sleeping;
		/// <summary>
		/// No physics: velocity never moves the body and nothing clears sleeping, unlike Unity.
		/// </summary>
		public void Sleep() => sleeping = true;
		public bool IsSleeping() => sleeping;
	}

	public class Collision { }

	public class Animator : Component {
		Dictionary<string, float> floats = new Dictionary<string, float>();
		public void SetFloat(string name, float value) => floats[name] = value;
		public float GetFloat(string name) => floats.GetValueOrDefault(name);
	}

	public class AudioClip { public string name; }

	public class Sprite { public string name; }

	public class AudioSource : Component {
		public AudioClip clip;
		public void Play() => PlayOneShot(clip);
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("play " + clip.name);
	}

	public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow }

	public static class Input {
		public static List<KeyCode> held = new List<KeyCode>(), released = new List<KeyCode>();
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyUp(KeyCode key) => released.Contains(key);
		/// <summary>
		/// Keys give -1, 0 or 1 at once; Unity's keyboard axes ease toward that value.
		/// </summary>
		public static float GetAxis(string axisName) => axisName == "Vertical" ? Held(KeyCode.UpArrow) - Held(KeyCode.DownArrow) : Held(KeyCode.RightArrow) - Held(KeyCode.LeftArrow);
		static float Held(KeyCode key) => GetKey(key) ? 1 : 0;
	}

	public static class Time {
		public static float deltaTime, timeScale = 1;
	}

	public static class Mathf {
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Application {
		public static int loadedLevel;
		/// <summary>
		/// Only records and prints the index; Unity would replace the scene.
		/// </summary>
		public static void LoadLevel(int index) { loadedLevel = index; Console.WriteLine("load scene " + index); }
		public static void OpenURL(string url) => Console.WriteLine("open " + url);
	}
}

namespace UnityEngine.UI {
	public class Text : Component { public string text; }

	public class Image : Component { public Sprite sprite; }
}
