// Stand-in for the Unity engine (UnityEngine): vectors, rotations, colours, maths, randomness, time,
// the log, the camera, input and settings, with only the members that the game's scripts call.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public float magnitude { get { return System.MathF.Sqrt(x * x + y * y + z * z); } }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		/// <summary>
		/// Exact per-component comparison, unlike Unity, where vectors less than 1e-5 apart already
		/// count as equal.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	/// <summary>Keeps a rotation as its Euler angles: enough to keep and restore one.</summary>
	public struct Quaternion {
		internal Vector3 euler;
		internal Quaternion(Vector3 euler) { this.euler = euler; }
	}

	/// <summary>
	/// Empty here, unlike Unity's Color, which has r, g, b and a.
	/// </summary>
	public struct Color {
	}

	public struct Bounds {
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 min { get { return center - size * 0.5f; } }
		public Vector3 max { get { return center + size * 0.5f; } }
	}

	public static class Mathf {
		public const float Infinity = float.PositiveInfinity;
		public static float Abs(float f) { return System.Math.Abs(f); }
	}

	public static class Random {
		static System.Random random = new System.Random();

		/// <summary>Restarts the draws from this seed.</summary>
		public static int seed { set { random = new System.Random(value); } }

		/// <summary>The top is excluded.</summary>
		public static int Range(int min, int max) { return random.Next(min, max); }

		/// <summary>
		/// The top is excluded here, since NextDouble stays below 1; Unity's float Range can return
		/// max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Time {
		public static float time { get; internal set; }
		/// <summary>
		/// Fixed at 0.02 here, whereas Unity gives the time the last frame took.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
	}

	public static class Debug {
		public static void Log(object message) { System.Console.WriteLine(message); }
	}

	/// <summary>An orthographic camera over a screen of pixelWidth by pixelHeight.</summary>
	public class Camera : Behaviour {
		public float orthographicSize = 5f;
		public int pixelWidth = 800, pixelHeight = 600;

		/// <summary>The camera on the object tagged "MainCamera".</summary>
		public static Camera mainCamera {
			get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			float unit = orthographicSize * 2f / pixelHeight;
			// z is returned as given, whereas Unity places the point position.z in front of the
			// camera.
			return transform.position + new Vector3((position.x - pixelWidth / 2f) * unit, (position.y - pixelHeight / 2f) * unit, position.z);
		}
	}

	public static class Input {
		public static Vector3 mousePosition;
	}

	public static class QualitySettings {
		public static int vSyncCount;
	}

	/// <summary>Kept as key=value lines in PlayerPrefs.txt in the working directory.</summary>
	public static class PlayerPrefs {
		const string FILE = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs {
			get {
				if (prefs == null) {
					prefs = File.Exists(FILE) ? File.ReadAllLines(FILE).Where(l => l.Contains('=')).ToDictionary(l => l.Split('=')[0], l => l.Substring(l.IndexOf('=') + 1)) : new Dictionary<string, string>();
				}
				return prefs;
			}
		}

		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static float GetFloat(string key) { return HasKey(key) ? float.Parse(Prefs[key], CultureInfo.InvariantCulture) : 0f; }
		public static void SetFloat(string key, float value) { Prefs[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static string GetString(string key) { return HasKey(key) ? Prefs[key] : string.Empty; }
		public static void Save() { File.WriteAllLines(FILE, Prefs.Select(p => p.Key + "=" + p.Value)); }
		internal static void Reload() { prefs = null; }
	}
}
