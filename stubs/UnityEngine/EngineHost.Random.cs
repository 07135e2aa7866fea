// Host-only part of the engine stand-in: a fixed seed for UnityEngine.Random.
namespace UnityEngine
{
	public static partial class EngineHost
	{
		public static void SeedRandom(int seed)
		{
			Random.rng = new System.Random(seed);
		}
	}
}
