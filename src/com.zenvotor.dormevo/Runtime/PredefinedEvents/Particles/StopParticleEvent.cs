/*
 * Stops the referenced particle system and its children when the event starts, using the stop
 * behavior chosen in the inspector.
 */
using UnityEngine;

namespace Dorretix
{
	[DormevoColor("#FFFFF0")]
	public class DormevoStopParticlesEvent : DormevoBaseParticlesEvent
	{
		[SerializeField]
		private ParticleSystemStopBehavior StopBehaviour;

		public override void OnStart(float currentFrame)
		{
			ParticleSystem.Instance.StopEvenIfPaused(withChildren: true, StopBehaviour);
		}
	}
}
