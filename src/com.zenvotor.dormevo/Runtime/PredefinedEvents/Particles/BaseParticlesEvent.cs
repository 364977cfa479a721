/*
 * Abstract base giving particle events a serialized reference to a particle system.
 */
using UnityEngine;

namespace Dorretix
{
	[DormevoColor("#FFFFFF")]
	public abstract class DormevoBaseParticlesEvent : DormevoCustomOwnerEvent<DormevoBaseController>
	{
		public DormevoReference<ParticleSystem> ParticleSystem;
	}
}
