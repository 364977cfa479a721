/*
 * Shrinks the referenced particle system's size multiplier from 1 to 0 over the seconds left in
 * the event. When the timer elapses, the system is stopped and cleared and the multiplier goes
 * back to 1. OnStart sizes the timer with GetTimeLeft, so animation scale events inside the span
 * lengthen or shorten the shrink.
 */
using UnityEngine;

namespace Dorretix
{
	[DormevoColor("#CD5C5C")]
	public class DormevoShrinkAndClearParticlesEvent : DormevoCustomOwnerEvent<DormevoBaseController>
	{
		public DormevoReference<ParticleSystem> ParticleSystem;

		private Timer m_LerpTimer = new Timer();

		/// <summary>
		/// A module struct taken from the particle system; writes through it change the system
		/// itself.
		/// </summary>
		private ParticleSystem.SizeOverLifetimeModule m_SizeModule;

		public override void OnStart(float currentFrame)
		{
			m_SizeModule = ParticleSystem.Instance.sizeOverLifetime;
			float durationLeft = GetTimeLeft(currentFrame);
			m_LerpTimer.Start(durationLeft);
		}

		public override void OnUpdate(float progression)
		{
			UpdateLerp();
			CheckFinishLerp();
		}

		public override void OnEnd()
		{
			CheckFinishLerp();
		}

		private void UpdateLerp()
		{
			if (m_LerpTimer.IsStarted() && !m_LerpTimer.IsElapsed())
			{
				float t = m_LerpTimer.GetProgressRatio();
				m_SizeModule.sizeMultiplier = Mathf.Lerp(1f, 0f, t);
			}
		}

		private void CheckFinishLerp()
		{
			if (m_LerpTimer.StopIfElapsed())
			{
				ParticleSystem.Instance.StopEvenIfPaused(withChildren: true, ParticleSystemStopBehavior.StopEmittingAndClear);
				m_SizeModule.sizeMultiplier = 1f;
			}
		}
	}
}
