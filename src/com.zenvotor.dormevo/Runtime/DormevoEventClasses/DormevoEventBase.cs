using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

namespace Dorretix
{
	[Serializable]
	public abstract class DormevoEventBase : IDormevoMouseInteractableElement
	{
		[SerializeField]
		[HideInInspector]
		protected DormevoBaseController Controller;

		[FormerlySerializedAs("StartFrame")]
		[SerializeField]
		private int m_StartFrame;

		[FormerlySerializedAs("Duration")]
		[SerializeField]
		private int m_Duration = 1;

		internal DormevoEventBase()
		{
		}

		public virtual void OnStart(float currentFrame)
		{
		}

		public virtual void OnUpdate(float progression)
		{
		}

		public virtual void OnAnimationEnd()
		{
		}

		public virtual void OnEnd()
		{
		}

		public virtual void OnSkip(float currentFrame)
		{
			OnStart(currentFrame);
			OnUpdate(1f);
			OnEnd();
		}

		public virtual bool SkipAlwaysOnAnimationFirstUpdate()
		{
			return false;
		}

		public bool IsTriggered { get; set; }

		public int StartFrame => m_StartFrame;

		public int Duration => m_Duration;

		public float GetTimeLeft(float currentFrame)
		{
			if (currentFrame > LastFrame)
			{
				return 0f;
			}
			DormevoRuntimeData.DormevoAnimationData dormevoAnimationData = Controller.GetCurrentAnimationData();
			if (dormevoAnimationData == null)
			{
				return 0f;
			}
			List<DormevoEventBase> events = dormevoAnimationData.Events;
			if (events != null)
			{
				float num = Mathf.Max(currentFrame, StartFrame);
				float num2 = LastFrame;
				float num3 = num2 - num;
				float num4 = 0f;
				for (int i = 0; i < events.Count; i++)
				{
					if (events[i] is DormevoAnimationScaleEvent dormevoAnimationScaleEvent)
					{
						float num5 = Mathf.Max(num, dormevoAnimationScaleEvent.StartFrame);
						float num6 = Mathf.Min(num2, dormevoAnimationScaleEvent.LastFrame);
						if (num5 >= num && num6 <= num2 && num5 < num6)
						{
							float num7 = num6 - num5;
							num4 += num7 / dormevoAnimationScaleEvent.TimeScale;
							num3 -= num7;
						}
					}
				}
				num4 += num3;
				return num4 / dormevoAnimationData.FrameRate;
			}
			float num8 = currentFrame - StartFrame;
			return (float)(m_Duration - num8) / dormevoAnimationData.FrameRate;
		}

		public int LastFrame => StartFrame + Duration;
	}
}
