/*
 * Sets the Animator owner's time scale while the event runs and sets it back to 1 when the event
 * ends.
 */
using UnityEngine;

namespace Dorretix
{
	[DormevoColor("#D3D3D3")]
	public class DormevoAnimationScaleEvent : DormevoCustomOwnerEvent<Animator>
	{
		[DormevoRandomRange]
		public Vector2 TimeScaleRange = Vector2.one;

		/// <summary>
		/// float.MinValue means no value has been drawn yet. The first TimeScale read draws one,
		/// and OnEnd draws the next one ahead of the next start.
		/// </summary>
		private float m_TimeScale = float.MinValue;

		public float TimeScale
		{
			get
			{
				if (m_TimeScale == float.MinValue)
				{
					m_TimeScale = TimeScaleRange.RandomInRange();
				}
				return m_TimeScale;
			}
		}

		public override void OnStart(float currentFrame)
		{
			Owner.SetTimeScale(TimeScale);
		}

		public override void OnEnd()
		{
			m_TimeScale = TimeScaleRange.RandomInRange();
			Owner.SetTimeScale(1f);
		}
	}
}
