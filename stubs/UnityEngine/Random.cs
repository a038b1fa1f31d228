// Stands in for the Unity engine (headless): Random — one generator seeded from Random.seed (a
// fixed default after EngineLoop.Reset) so runs repeat; Range(int,int) excludes max, Range(float,
// float) includes it.
using System;

namespace UnityEngine
{
	public sealed class Random
	{
		const int DefaultSeed = 12345;
		static int s_seed = DefaultSeed;
		static System.Random s_rng = new System.Random(DefaultSeed);

		internal static void Reset() { seed = DefaultSeed; }

		public static int seed
		{
			get { return s_seed; }
			set { s_seed = value; s_rng = new System.Random(value); }
		}

		public static void InitState(int seed) { Random.seed = seed; }

		// [0, 1], both ends included.
		static float Next01() { return (float)(s_rng.Next(0, 16777217) / 16777216.0); }

		public static float value { get { return Next01(); } }

		public static float Range(float min, float max) { return min + (max - min) * Next01(); }

		public static int Range(int min, int max)
		{
			if (min == max) return min;
			if (min < max) return min + s_rng.Next(max - min);
			// max < min: a value in (max, min].
			return max + 1 + s_rng.Next(min - max);
		}

		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 d = onUnitSphere;
				return d * (float)Math.Pow(Next01(), 1.0 / 3.0);
			}
		}

		public static Vector3 onUnitSphere
		{
			get
			{
				float z = Range(-1f, 1f);
				float a = Range(0f, 2f * Mathf.PI);
				float r = (float)Math.Sqrt(Math.Max(0f, 1f - z * z));
				return new Vector3(r * (float)Math.Cos(a), r * (float)Math.Sin(a), z);
			}
		}

		public static Vector2 insideUnitCircle
		{
			get
			{
				float a = Range(0f, 2f * Mathf.PI);
				float r = (float)Math.Sqrt(Next01());
				return new Vector2(r * (float)Math.Cos(a), r * (float)Math.Sin(a));
			}
		}

		public static Quaternion rotation { get { return rotationUniform; } }

		public static Quaternion rotationUniform
		{
			get
			{
				float u1 = Next01(), u2 = Next01(), u3 = Next01();
				float s1 = (float)Math.Sqrt(1f - u1), s2 = (float)Math.Sqrt(u1);
				return new Quaternion(s1 * (float)Math.Sin(2 * Math.PI * u2), s1 * (float)Math.Cos(2 * Math.PI * u2), s2 * (float)Math.Sin(2 * Math.PI * u3), s2 * (float)Math.Cos(2 * Math.PI * u3));
			}
		}
	}
}
