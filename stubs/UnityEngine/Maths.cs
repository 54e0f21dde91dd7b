// Stand-in for the Unity engine, not Unity's code: vectors, rotations and numbers, with the members
// that src/, example/ and tests/ call. Euler angles are in degrees, applied z, then x, then y.
using System;
using System.Globalization;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator - (Vector3 a) {
			return new Vector3 (-a.x, -a.y, -a.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static float Distance (Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return (float) Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Mathf.Clamp01 (t);
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * Inverse (q);
			return new Vector3 (r.x, r.y, r.z);
		}

		/// <summary>
		/// Internal in this stub; Unity's Quaternion.Inverse is public.
		/// </summary>
		internal static Quaternion Inverse (Quaternion q) {
			return new Quaternion (-q.x, -q.y, -q.z, q.w);
		}

		static Quaternion About (float degrees, float x, float y, float z) {
			double half = degrees * Math.PI / 360;
			float s = (float) Math.Sin (half);
			return new Quaternion (x * s, y * s, z * s, (float) Math.Cos (half));
		}

		public static Quaternion Euler (float x, float y, float z) {
			return About (y, 0, 1, 0) * About (x, 1, 0, 0) * About (z, 0, 0, 1);
		}

		// Each angle in 0..360; when x is at +-90 degrees, y takes the whole turn and z is 0.
		public Vector3 eulerAngles {
			get {
				double sinX = Math.Clamp (2 * (w * x - y * z), -1, 1);
				bool straight = Math.Abs (sinX) > 0.99999;
				double ay = straight ? Math.Atan2 (2 * (w * y - x * z), 1 - 2 * (y * y + z * z)) : Math.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				double az = straight ? 0 : Math.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3 (Degrees (Math.Asin (sinX)), Degrees (ay), Degrees (az));
			}
		}

		static float Degrees (double radians) {
			return (float) ((radians * 180 / Math.PI % 360 + 360) % 360);
		}

		// With up as up: the yaw and pitch that turn forward onto the given direction.
		public static Quaternion LookRotation (Vector3 forward) {
			double length = Math.Sqrt (forward.x * forward.x + forward.y * forward.y + forward.z * forward.z);
			// A zero direction gives identity silently here, while Unity also logs a message about
			// the zero viewing vector.
			if (length == 0) {
				return identity;
			}
			float pitch = (float) (Math.Asin (Math.Clamp (-forward.y / length, -1, 1)) * 180 / Math.PI);
			return Euler (pitch, (float) (Math.Atan2 (forward.x, forward.z) * 180 / Math.PI), 0);
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp01 (t);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			float sign = dot < 0 ? -1 : 1;
			double angle = Math.Acos (Math.Min (1, dot * sign));
			double ka = 1 - t, kb = t;
			if (angle > 1e-4) {
				ka = Math.Sin ((1 - t) * angle) / Math.Sin (angle);
				kb = Math.Sin (t * angle) / Math.Sin (angle);
			}
			kb *= sign;
			Quaternion q = new Quaternion ((float) (ka * a.x + kb * b.x), (float) (ka * a.y + kb * b.y), (float) (ka * a.z + kb * b.z), (float) (ka * a.w + kb * b.w));
			float n = (float) Math.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion (q.x / n, q.y / n, q.z / n, q.w / n);
		}
	}

	public static class Mathf {
		/// <summary>
		/// Internal in this stub; Unity's Mathf.Clamp01 is public.
		/// </summary>
		internal static float Clamp01 (float t) {
			return Math.Clamp (t, 0f, 1f);
		}

		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Clamp01 (t);
		}

		// Goes the short way round.
		public static float LerpAngle (float a, float b, float t) {
			float delta = ((b - a) % 360 + 360) % 360;
			if (delta > 180) {
				delta -= 360;
			}
			return a + delta * Clamp01 (t);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public static Color white { get { return new Color { r = 1, g = 1, b = 1, a = 1 }; } }
	}

	public static class Random {
		static System.Random generator = new System.Random ();

		/// <summary>
		/// This stub uses System.Random, so a seed gives other numbers than Unity's own generator
		/// does for the same seed.
		/// </summary>
		public static void InitState (int seed) {
			generator = new System.Random (seed);
		}

		// max is excluded.
		public static int Range (int min, int max) {
			return generator.Next (min, max);
		}
	}
}
