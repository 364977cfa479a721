/*
 * Plays the referenced particle system when the event starts, and can stop its emission when the
 * animation ends.
 */
using UnityEngine;

namespace Dorretix
{
	[DormevoColor("#7FFFD4")]
	public class DormevoPlayParticlesEvent : DormevoBaseParticlesEvent
	{
		[HideInInspector]
		public ParticleSystem PS;

		[SerializeField]
		private bool StopOnAnimationEnd;

		public override void OnStart(float currentFrame)
		{
			if (ParticleSystem.Instance != null)
			{
				if (ParticleSystem.Instance.transform.localScale.x < 0f)
				{
					ParticleSystem.Instance.transform.FlipLocalScaleX();
				}
				ParticleSystem.Instance.Play();
			}
		}

		public override void OnAnimationEnd()
		{
			// StopEmitting lets live particles finish. It runs from OnAnimationEnd, not OnEnd, so
			// it fires when the animation is left, even partway through the span.
			if (StopOnAnimationEnd && ParticleSystem.Instance != null)
			{
				ParticleSystem.Instance.StopEvenIfPaused(withChildren: true, ParticleSystemStopBehavior.StopEmitting);
			}
			base.OnAnimationEnd();
		}
	}
}
