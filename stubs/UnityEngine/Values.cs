// Stand-in for the game engine (UnityEngine): values, time, input, on-screen buttons, storage,
// the app and the bridge to the phone's Java libraries, with just the members the game calls.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Supplies plain values and static services that read or write the state Host keeps: time and
	/// time scale, held keys, mouse and GUI presses, level loads and quitting. PlayerPrefs is a
	/// dictionary loaded once from a text file.
	/// </summary>
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up {
			get { return new Vector3(0f, 1f, 0f); }
		}

		public static Vector3 forward {
			get { return new Vector3(0f, 0f, 1f); }
		}

		public float sqrMagnitude {
			get { return x * x + y * y + z * z; }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator *(float d, Vector3 a)
		{
			return a * d;
		}

		/// <summary>
		/// The angle in degrees between two directions.
		/// </summary>
		public static float Angle(Vector3 from, Vector3 to)
		{
			double length = Math.Sqrt(from.sqrMagnitude * to.sqrMagnitude);
			if (length == 0) return 0f;
			double cos = (from.x * to.x + from.y * to.y + from.z * to.z) / length;
			return (float)(Math.Acos(Math.Max(-1.0, Math.Min(1.0, cos))) * 180.0 / Math.PI);
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 step = target - current;
			float distance = (float)Math.Sqrt(step.sqrMagnitude);
			if (distance <= maxDistanceDelta || distance == 0f) return target;
			return current + step * (maxDistanceDelta / distance);
		}

		public override string ToString()
		{
			return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")";
		}
	}

	public struct Quaternion
	{
		/// <summary>
		/// Holds only Euler angles, not Unity's four quaternion components, so a rotation here is
		/// just the summed angles.
		/// </summary>
		public Vector3 eulerAngles;

		public Quaternion(Vector3 eulerAngles)
		{
			this.eulerAngles = eulerAngles;
		}

		public static Quaternion identity {
			get { return new Quaternion(new Vector3(0f, 0f, 0f)); }
		}
	}

	public static class Mathf
	{
		public static float Sign(float f)
		{
			return f >= 0f ? 1f : -1f;
		}
	}

	public static class Random
	{
		private static System.Random generator = new System.Random();

		public static int seed {
			set { generator = new System.Random(value); }
		}

		/// <summary>
		/// min to max, max excluded.
		/// </summary>
		public static int Range(int min, int max)
		{
			return max <= min ? min : generator.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			// NextDouble never reaches 1, so max is never returned, whereas Unity's float Range
			// can return max.
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	public static class Time
	{
		public static float deltaTime {
			get { return Host.timeScale * Host.FrameTime; }
		}

		public static float time {
			get { return (float)Host.time; }
		}

		public static float realtimeSinceStartup {
			get { return (float)Host.realtime; }
		}

		public static float timeScale {
			get { return Host.timeScale; }
			set { Host.timeScale = value; }
		}
	}

	public enum KeyCode
	{
		Escape,
		Home
	}

	public static class Input
	{
		public static bool GetKey(string name)
		{
			return Host.keys.Contains(name.ToLower());
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return Host.keys.Contains(key.ToString().ToLower());
		}

		public static bool GetButton(string buttonName)
		{
			return Host.keys.Contains(buttonName.ToLower());
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && Host.mouseDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && Host.mouseUp;
		}

		public static Vector3 mousePosition {
			get { return Host.mousePosition; }
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 480, where Unity reports the real screen width.
		/// </summary>
		public static int width = 480;
	}

	public class GUILayoutOption
	{
	}

	public static class GUILayout
	{
		/// <summary>
		/// True in the frame in which the host presses the button with this text.
		/// </summary>
		public static bool Button(string text, params GUILayoutOption[] options)
		{
			return text == Host.guiPress;
		}

		public static void Label(string text)
		{
		}

		public static GUILayoutOption Height(float height)
		{
			return new GUILayoutOption();
		}

		public static GUILayoutOption Width(float width)
		{
			return new GUILayoutOption();
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine("Log: " + message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}
	}

	/// <summary>
	/// Kept in a file in the working folder, so values last between launches, as on a phone.
	/// </summary>
	public static class PlayerPrefs
	{
		public const string FileName = "PlayerPrefs.txt";
		private static Dictionary<string, object> values;

		private static Dictionary<string, object> Values()
		{
			if (values == null) {
				values = new Dictionary<string, object>();
				if (File.Exists(FileName)) {
					foreach (string line in File.ReadAllLines(FileName)) {
						string[] parts = line.Split(new char[] { '=' }, 3);
						if (parts.Length < 3) continue;
						values[parts[1]] = parts[0] == "int" ? (object)int.Parse(parts[2]) : parts[2];
					}
				}
			}
			return values;
		}

		private static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in values) {
				lines.Add((pair.Value is int ? "int" : "string") + "=" + pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines(FileName, lines.ToArray());
		}

		public static int GetInt(string key)
		{
			object value;
			return Values().TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values()[key] = value;
			// Written to the file on every set, where Unity writes on quit or on PlayerPrefs.Save.
			Save();
		}

		public static string GetString(string key)
		{
			object value;
			return Values().TryGetValue(key, out value) && value is string ? (string)value : "";
		}

		public static void SetString(string key, string value)
		{
			Values()[key] = value == null ? "" : value;
			Save();
		}

		public static void DeleteAll()
		{
			values = new Dictionary<string, object>();
			Save();
		}
	}

	public static class Application
	{
		/// <summary>
		/// At the end of the frame the scene is removed and level N is built again.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Host.RequestLevel(index);
		}

		public static void Quit()
		{
			Host.Quit();
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}
	}

	/// <summary>
	/// A Java object on the phone; calls are printed, as the advert and sharing libraries live
	/// there.
	/// </summary>
	public class AndroidJavaObject : IDisposable
	{
		protected string javaName;

		internal AndroidJavaObject(string javaName)
		{
			this.javaName = javaName;
		}

		public T GetStatic<T>(string fieldName)
		{
			// Gives an object named after the field, whatever T is, so any T other than
			// AndroidJavaObject throws; Unity reads the Java field.
			object field = new AndroidJavaObject(javaName + "." + fieldName);
			return (T)field;
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Console.WriteLine("Java " + javaName + "." + methodName + "(" + string.Join(", ", args) + ")");
		}

		public void Dispose()
		{
		}

		public override string ToString()
		{
			return javaName;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
