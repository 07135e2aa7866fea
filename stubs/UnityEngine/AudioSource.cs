// Stand-in for Unity's engine type UnityEngine.AudioSource: no sound; keeps its settings, playing state and one-shots.
// A clip that is not looped stops once its length has passed in real (unscaled) time.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		internal List<AudioClip> oneShots = new List<AudioClip>();

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool isPlaying { get { return playing && (loop || clip == null || RealTime - startedAt < clip.length); } }

		bool playing;
		float startedAt;

		static float RealTime { get { return EngineHost.frameCount * EngineHost.FrameLength; } }

		public void Play()
		{
			playing = true;
			startedAt = RealTime;
		}

		public void Stop()
		{
			playing = false;
		}

		public void Pause()
		{
			playing = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			oneShots.Add(clip);
		}
	}
}
