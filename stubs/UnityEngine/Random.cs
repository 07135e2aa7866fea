// Stand-in for Unity's engine type UnityEngine.Random.
namespace UnityEngine
{
	public static class Random
	{
		static readonly System.Random rng = new System.Random();

		// Both ends included.
		public static float Range(float min, float max)
		{
			float t = rng.Next(0, 0x1000001) / (float)0x1000000;
			return min + (max - min) * t;
		}

		// The top is excluded; an empty range answers min.
		public static int Range(int min, int max)
		{
			return max > min ? rng.Next(min, max) : min;
		}
	}
}
