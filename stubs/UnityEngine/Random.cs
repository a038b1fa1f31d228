// Stands in for the Unity engine (headless): Random — one generator with a fixed seed (set again by
// EngineLoop.Reset) so runs repeat; Range(int,int) excludes max, Range(float, float) includes it.

namespace UnityEngine
{
	public sealed class Random
	{
		const int DefaultSeed = 12345;
		static System.Random s_rng = new System.Random(DefaultSeed);

		internal static void Reset() { s_rng = new System.Random(DefaultSeed); }

		// [0, 1], both ends included.
		static float Next01() { return (float)(s_rng.Next(0, 16777217) / 16777216.0); }

		public static float Range(float min, float max) { return min + (max - min) * Next01(); }

		public static int Range(int min, int max)
		{
			if (min == max) return min;
			if (min < max) return min + s_rng.Next(max - min);
			// max < min: a value in (max, min].
			return max + 1 + s_rng.Next(min - max);
		}
	}
}
