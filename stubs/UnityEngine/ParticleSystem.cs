// Stand-in for Unity's engine type UnityEngine.ParticleSystem: emits nothing, remembers that it was played.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		internal bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}
}
