// Stand-in for Unity's engine: the value types and helpers that src/ calls (Vector3, Quaternion,
// Color, Mathf, Random, Time, Debug).
using System;

namespace UnityEngine {

	/// <summary>
	/// Unity keeps a quaternion as x, y, z and w; this stub keeps only its Euler angles, each
	/// wrapped into 0 to 360 by Euler.
	/// </summary>
	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public override string ToString () {
			return "(" + x.ToString ("0.00") + ", " + y.ToString ("0.00") + ", " + z.ToString ("0.00") + ")";
		}
	}

	/// <summary>
	/// A rotation kept as its Euler angles, in degrees from 0 to 360.
	/// </summary>
	public struct Quaternion {

		public Vector3 eulerAngles;

		public static Quaternion Euler (float x, float y, float z) {
			return new Quaternion { eulerAngles = new Vector3 (Mathf.Repeat (x, 360), Mathf.Repeat (y, 360), Mathf.Repeat (z, 360)) };
		}

		/// <summary>
		/// Rotates v about z, then x, then y, as Unity applies Euler angles.
		/// </summary>
		public static Vector3 operator * (Quaternion q, Vector3 v) {
			double rx = q.eulerAngles.x * Math.PI / 180, ry = q.eulerAngles.y * Math.PI / 180, rz = q.eulerAngles.z * Math.PI / 180;
			double x = v.x * Math.Cos (rz) - v.y * Math.Sin (rz);
			double y = v.x * Math.Sin (rz) + v.y * Math.Cos (rz);
			double z = y * Math.Sin (rx) + v.z * Math.Cos (rx);
			y = y * Math.Cos (rx) - v.z * Math.Sin (rx);
			return new Vector3 ((float)(x * Math.Cos (ry) + z * Math.Sin (ry)), (float)y, (float)(z * Math.Cos (ry) - x * Math.Sin (ry)));
		}
	}

	public struct Color {

		public float r, g, b, a;

		public static Color red { get { return new Color { r = 1, a = 1 }; } }
	}

	public static class Mathf {

		internal static float Repeat (float t, float length) {
			return t - (float)Math.Floor (t / length) * length;
		}

		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Math.Clamp (t, 0, 1);
		}

		public static float LerpAngle (float a, float b, float t) {
			float delta = Repeat (b - a, 360);
			if (delta > 180) {
				delta -= 360;
			}
			return a + delta * Math.Clamp (t, 0, 1);
		}
	}

	public static class Random {

		static System.Random generator = new System.Random ();

		/// <summary>
		/// A whole number from min to max, max excluded.
		/// </summary>
		public static int Range (int min, int max) {
			return generator.Next (min, max);
		}
	}

	public static class Time {

		public static float timeScale = 1;

		public static float time {
			get { return (float)Host.now; }
		}

		public static float deltaTime { get; internal set; }
	}

	/// <summary>
	/// Unity sends Log and LogError to its own console; this stub writes both to standard error,
	/// and LogError adds an "Error: " prefix.
	/// </summary>
	public static class Debug {

		public static void Log (object message) {
			Console.Error.WriteLine (message);
		}

		public static void LogError (object message) {
			Console.Error.WriteLine ("Error: " + message);
		}
	}
}
