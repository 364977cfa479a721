/*
 * Applies a random time scale through the owner's SetAnimatorTimeScale while the event runs, and
 * restores 1 when it ends.
 */
using UnityEngine;

namespace Dorretix
{
	[DormevoColor("#D3D3D3")]
	public class DormevoAnimationSynchedScaleEvent : DormevoCustomOwnerEvent<BaseCharacterContextsFSM>
	{
		[DormevoRandomRange]
		public Vector2 TimeScaleRange = Vector2.one;

		/// <summary>
		/// float.MinValue means no value has been drawn. OnEnd draws the next value, so GetTimeLeft
		/// and the next OnStart see the same scale.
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
			Owner.SetAnimatorTimeScale(TimeScale);
		}

		public override void OnEnd()
		{
			m_TimeScale = TimeScaleRange.RandomInRange();
			Owner.SetAnimatorTimeScale(1f);
		}
	}
}
