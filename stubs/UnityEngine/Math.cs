// Stand-in for the Unity engine's math types (UnityEngine): real vector, quaternion, colour and random math, written from the game's calls.
using System;
using System.Globalization;

namespace UnityEngine
{
	/// <summary>A 2D vector (scroll positions, touch deltas, path points).</summary>
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2(0f, 0f); } }

		// The game fills Vector2 arrays with two-argument Vector3s and hands touch positions to
		// ScreenPointToRay(Vector3), so the two convert both ways (z is dropped or zero).
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }

		public override string ToString()
		{
			return "(" + MathFormat.F(x, "F1") + ", " + MathFormat.F(y, "F1") + ")";
		}
	}

	/// <summary>A 3D vector. Only x, y and z are stored, so a local can be assigned field by field.</summary>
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

		public Vector3(float x, float y)
		{
			this.x = x;
			this.y = y;
			this.z = 0f;
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
		public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		/// <summary>Linear blend from a to b; t is clamped to [0, 1].</summary>
		public static Vector3 Lerp(Vector3 from, Vector3 to, float t)
		{
			t = Mathf.Clamp01(t);
			return new Vector3(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t);
		}

		/// <summary>Component-wise product.</summary>
		public static Vector3 Scale(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		}

		internal static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		/// <summary>Unit vector in the same direction, or zero for a (near) zero vector.</summary>
		internal Vector3 Unit()
		{
			float m = magnitude;
			return m > 1e-5f ? new Vector3(x / m, y / m, z / m) : zero;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		// Equal when closer than 1e-5, so float noise does not make two positions differ.
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

		public override bool Equals(object other)
		{
			if (!(other is Vector3)) return false;
			Vector3 v = (Vector3)other;
			return x.Equals(v.x) && y.Equals(v.y) && z.Equals(v.z);
		}

		public override int GetHashCode() { return HashCode.Combine(x, y, z); }

		public override string ToString()
		{
			return "(" + MathFormat.F(x, "F1") + ", " + MathFormat.F(y, "F1") + ", " + MathFormat.F(z, "F1") + ")";
		}
	}

	/// <summary>
	/// A rotation as a unit quaternion. Vectors rotate as q v q*; a * b rotates by b first, then a.
	/// Euler angles are degrees, applied z first, then x, then y.
	/// </summary>
	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		/// <summary>The rotation as Euler angles in degrees, each in [0, 360).</summary>
		public Vector3 eulerAngles
		{
			get
			{
				// Rotation matrix entries needed for R = Ry(b) * Rx(a) * Rz(c).
				float m02 = 2f * (x * z + w * y);
				float m10 = 2f * (x * y + w * z);
				float m11 = 1f - 2f * (x * x + z * z);
				float m12 = 2f * (y * z - w * x);
				float m22 = 1f - 2f * (x * x + y * y);
				double sinA = Math.Max(-1.0, Math.Min(1.0, -m12));
				double a = Math.Asin(sinA);
				double b, c;
				if (Math.Abs(sinA) < 0.99999)
				{
					b = Math.Atan2(m02, m22);
					c = Math.Atan2(m10, m11);
				}
				else
				{
					// Looking straight up or down: the y and z turns share an axis, so z is taken as 0.
					float m00 = 1f - 2f * (y * y + z * z);
					float m20 = 2f * (x * z - w * y);
					b = Math.Atan2(-m20, m00);
					c = 0.0;
				}
				return new Vector3(WrapDegrees(a), WrapDegrees(b), WrapDegrees(c));
			}
		}

		static float WrapDegrees(double radians)
		{
			double d = radians * 180.0 / Math.PI + 0.0;
			d %= 360.0;
			if (d < 0.0) d += 360.0;
			float f = (float)d;
			return f >= 360f ? 0f : f;
		}

		static Quaternion AxisRotation(float degrees, float ax, float ay, float az)
		{
			double half = degrees * Math.PI / 360.0;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		/// <summary>Rotation by euler.z about z, then euler.x about x, then euler.y about y (degrees).</summary>
		public static Quaternion Euler(Vector3 euler)
		{
			return AxisRotation(euler.y, 0f, 1f, 0f) * AxisRotation(euler.x, 1f, 0f, 0f) * AxisRotation(euler.z, 0f, 0f, 1f);
		}

		/// <summary>The rotation that turns forward (0,0,1) to the given direction, keeping up (0,1,0) upward.</summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			Vector3 f = forward.Unit();
			if (f == Vector3.zero) return identity;
			Vector3 r = Vector3.Cross(Vector3.up, f).Unit();
			if (r == Vector3.zero)
			{
				// Looking straight up or down: any right vector perpendicular to the view will do.
				r = Vector3.Cross(Vector3.forward, f).Unit();
				if (r == Vector3.zero) r = Vector3.right;
			}
			Vector3 u = Vector3.Cross(f, r);
			return FromBasis(r, u, f);
		}

		/// <summary>The rotation whose matrix has the columns r, u and f (orthonormal).</summary>
		static Quaternion FromBasis(Vector3 r, Vector3 u, Vector3 f)
		{
			float m00 = r.x, m01 = u.x, m02 = f.x;
			float m10 = r.y, m11 = u.y, m12 = f.y;
			float m20 = r.z, m21 = u.z, m22 = f.z;
			float trace = m00 + m11 + m22;
			Quaternion q;
			if (trace > 0f)
			{
				float s = (float)Math.Sqrt(trace + 1f) * 2f;
				q = new Quaternion((m21 - m12) / s, (m02 - m20) / s, (m10 - m01) / s, 0.25f * s);
			}
			else if (m00 > m11 && m00 > m22)
			{
				float s = (float)Math.Sqrt(1f + m00 - m11 - m22) * 2f;
				q = new Quaternion(0.25f * s, (m01 + m10) / s, (m02 + m20) / s, (m21 - m12) / s);
			}
			else if (m11 > m22)
			{
				float s = (float)Math.Sqrt(1f + m11 - m00 - m22) * 2f;
				q = new Quaternion((m01 + m10) / s, 0.25f * s, (m12 + m21) / s, (m02 - m20) / s);
			}
			else
			{
				float s = (float)Math.Sqrt(1f + m22 - m00 - m11) * 2f;
				q = new Quaternion((m02 + m20) / s, (m12 + m21) / s, 0.25f * s, (m10 - m01) / s);
			}
			return q.Normalized();
		}

		Quaternion Normalized()
		{
			float n = (float)Math.Sqrt(x * x + y * y + z * z + w * w);
			return n > 1e-8f ? new Quaternion(x / n, y / n, z / n, w / n) : identity;
		}

		/// <summary>Spherical blend from a to b along the shorter arc; t is clamped to [0, 1].</summary>
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			a = a.Normalized();
			b = b.Normalized();
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0f)
			{
				b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
				dot = -dot;
			}
			float wa, wb;
			if (dot > 0.9995f)
			{
				// Nearly the same rotation: a straight blend, renormalised, is accurate and safe.
				wa = 1f - t;
				wb = t;
			}
			else
			{
				double theta = Math.Acos(Math.Min(1.0, dot));
				double sin = Math.Sin(theta);
				wa = (float)(Math.Sin((1.0 - t) * theta) / sin);
				wb = (float)(Math.Sin(t * theta) / sin);
			}
			return new Quaternion(wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w).Normalized();
		}

		public static Quaternion Inverse(Quaternion q)
		{
			float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
			if (n < 1e-12f) return identity;
			return new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			// v' = v + 2w (u x v) + 2 u x (u x v), with u the vector part of q.
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2f;
			return v + t * q.w + Vector3.Cross(u, t);
		}

		public override string ToString()
		{
			return "(" + MathFormat.F(x, "F1") + ", " + MathFormat.F(y, "F1") + ", " + MathFormat.F(z, "F1") + ", " + MathFormat.F(w, "F1") + ")";
		}
	}

	/// <summary>Float helpers as the game calls them. Round goes to the even neighbour at .5.</summary>
	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int value) { return Math.Abs(value); }

		public static float Min(float a, float b) { return a < b ? a : b; }

		public static int Min(params int[] values)
		{
			if (values.Length == 0) return 0;
			int m = values[0];
			for (int i = 1; i < values.Length; i++)
				if (values[i] < m) m = values[i];
			return m;
		}

		public static float Max(float a, float b) { return a > b ? a : b; }
		public static int Max(int a, int b) { return a > b ? a : b; }

		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }

		public static float Round(float f) { return (float)Math.Round(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f); }

		public static float Clamp01(float value)
		{
			if (value < 0f) return 0f;
			if (value > 1f) return 1f;
			return value;
		}
	}

	/// <summary>An RGBA colour with components from 0 to 1.</summary>
	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
		public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }
		public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }
		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }

		public override string ToString()
		{
			return "RGBA(" + MathFormat.F(r, "F3") + ", " + MathFormat.F(g, "F3") + ", " + MathFormat.F(b, "F3") + ", " + MathFormat.F(a, "F3") + ")";
		}
	}

	/// <summary>A screen rectangle from (x, y) with a width and height.</summary>
	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public float xMin { get { return x; } }
		public float yMin { get { return y; } }
		public float xMax { get { return x + width; } }
		public float yMax { get { return y + height; } }

		public override string ToString()
		{
			return "(x:" + MathFormat.F(x, "F2") + ", y:" + MathFormat.F(y, "F2") + ", width:" + MathFormat.F(width, "F2") + ", height:" + MathFormat.F(height, "F2") + ")";
		}
	}

	/// <summary>A ray from an origin along a direction, which is kept at unit length.</summary>
	public struct Ray
	{
		Vector3 m_Origin;
		Vector3 m_Direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			m_Origin = origin;
			m_Direction = direction.Unit();
		}

		public Vector3 origin
		{
			get { return m_Origin; }
			set { m_Origin = value; }
		}

		public Vector3 direction
		{
			get { return m_Direction; }
			set { m_Direction = value.Unit(); }
		}

		public override string ToString()
		{
			return "Origin: " + m_Origin + ", Dir: " + m_Direction;
		}
	}

	/// <summary>
	/// Random numbers from one System.Random seeded with the setting GAME_SEED (an int, default 0),
	/// so runs repeat.
	/// </summary>
	public static class Random
	{
		static System.Random rng;

		static System.Random Rng
		{
			get
			{
				if (rng == null)
				{
					int seed;
					string s = Environment.GetEnvironmentVariable("GAME_SEED");
					if (string.IsNullOrEmpty(s) || !int.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out seed)) seed = 0;
					rng = new System.Random(seed);
				}
				return rng;
			}
		}

		/// <summary>The host's start: the sequence begins again from the seed of the setting.</summary>
		public static void Restart()
		{
			rng = null;
		}

		/// <summary>An int from min up to, not including, max (min when max is not above it).</summary>
		public static int Range(int min, int max)
		{
			if (max <= min) return min;
			return Rng.Next(min, max);
		}

		/// <summary>A float from min to max, both ends included.</summary>
		public static float Range(float min, float max)
		{
			double u = Rng.Next() / (double)(int.MaxValue - 1);
			return (float)(min + (max - min) * u);
		}
	}

	static class MathFormat
	{
		// A value that rounds to zero prints without a sign, so "-0.0" shows as "0.0".
		internal static string F(float v, string format)
		{
			string s = v.ToString(format, CultureInfo.InvariantCulture);
			return s.StartsWith("-") && s.Trim('-', '0', '.').Length == 0 ? s.Substring(1) : s;
		}
	}
}
