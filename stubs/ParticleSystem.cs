// Stand-in for the Unity engine's ParticleSystem (the host, not rebuilt here): its play state, no particles.
namespace UnityEngine
{
	public enum ParticleSystemStopBehavior
	{
		StopEmittingAndClear,
		StopEmitting
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public bool isPaused { get; private set; }

		public bool isEmitting { get; private set; }

		float m_SizeMultiplier = 1f;

		public struct SizeOverLifetimeModule
		{
			readonly ParticleSystem m_System;

			internal SizeOverLifetimeModule(ParticleSystem system)
			{
				m_System = system;
			}

			public float sizeMultiplier
			{
				get => m_System.m_SizeMultiplier;
				set => m_System.m_SizeMultiplier = value;
			}
		}

		public SizeOverLifetimeModule sizeOverLifetime => new SizeOverLifetimeModule(this);

		public void Play()
		{
			isPlaying = isEmitting = true;
			isPaused = false;
		}

		public void Pause()
		{
			isPaused = true;
		}

		// Does nothing while paused; clearing leaves no particle alive, so the system stops playing
		public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
		{
			// withChildren is ignored here, while Unity also stops child systems when it is true.
			if (isPaused)
			{
				return;
			}
			isEmitting = false;
			isPlaying = stopBehavior == ParticleSystemStopBehavior.StopEmitting && isPlaying;
		}
	}
}
