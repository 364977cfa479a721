/*
 * Base type for timed timeline events: a start frame, a duration in frames, and lifecycle hooks.
 * DormevoRuntimeData.UpdateEvents calls those hooks as playback enters, moves through, jumps over
 * or leaves the event's span. The event can also turn its remaining span into seconds, stretching
 * any part covered by animation scale events.
 */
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

		/// <summary>
		/// Runs the whole lifecycle at once for an event passed over within a single update:
		/// OnStart, then OnUpdate at full progression, then OnEnd. IsTriggered is not touched.
		/// </summary>
		public virtual void OnSkip(float currentFrame)
		{
			OnStart(currentFrame);
			OnUpdate(1f);
			OnEnd();
		}

		/// <summary>
		/// When true, UpdateEvents skips an untriggered event whose span has already ended on the
		/// first update of a newly entered animation.
		/// </summary>
		public virtual bool SkipAlwaysOnAnimationFirstUpdate()
		{
			return false;
		}

		public bool IsTriggered { get; set; }

		public int StartFrame => m_StartFrame;

		public int Duration => m_Duration;

		/// <summary>
		/// Example: StartFrame 10 and Duration 20 give LastFrame 30. With currentFrame 15 and one
		/// scale event over frames 20 to 25 at TimeScale 0.5, 15 frames remain. The 5 scaled frames
		/// count as 10 and the other 10 count as is, so 20 frames at 30 fps give about 0.67 s.
		/// </summary>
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
				float fromFrame = Mathf.Max(currentFrame, StartFrame);
				float toFrame = LastFrame;
				float unscaledFrames = toFrame - fromFrame;
				float timeLeftInFrames = 0f;
				for (int i = 0; i < events.Count; i++)
				{
					if (events[i] is DormevoAnimationScaleEvent scaleEvent)
					{
						float scaleStartFrame = Mathf.Max(fromFrame, scaleEvent.StartFrame);
						float scaleEndFrame = Mathf.Min(toFrame, scaleEvent.LastFrame);
						if (scaleStartFrame >= fromFrame && scaleEndFrame <= toFrame && scaleStartFrame < scaleEndFrame)
						{
							float scaledFrames = scaleEndFrame - scaleStartFrame;
							timeLeftInFrames += scaledFrames / scaleEvent.TimeScale;
							unscaledFrames -= scaledFrames;
						}
					}
				}
				timeLeftInFrames += unscaledFrames;
				return timeLeftInFrames / dormevoAnimationData.FrameRate;
			}
			float elapsedFrames = currentFrame - StartFrame;
			return (m_Duration - elapsedFrames) / dormevoAnimationData.FrameRate;
		}

		/// <summary>
		/// One past the final covered frame; UpdateEvents treats the span as StartFrame &lt;= frame
		/// &lt; LastFrame.
		/// </summary>
		public int LastFrame => StartFrame + Duration;
	}
}
