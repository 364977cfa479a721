/*
 * Keeps per-animation event lists and drives them from a controller each update. UpdateEvents
 * turns the controller's animation hash, normalized time and looping flag into a frame. It then
 * ends the previous animation's events that finished, looped or were left, and starts, updates or
 * skips the current animation's events. The previous index, hash and frame fields carry state
 * between calls, so calls must follow playback in order. Reset ends every active event and clears
 * that state. Starts and ends are reported to the controller's active list, and skips to its
 * skipped list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Dorretix
{
	[Serializable]
	public class DormevoRuntimeData
	{
		[Serializable]
		public class DormevoAnimationData
		{
			public int NumFrames;

			public float FrameRate;

			public int NameHash = AnimationUtils.INVALID_HASH;

			/// <summary>
			/// UpdateEvents stops at the first event that starts after the current frame, so
			/// entries must be ordered by StartFrame.
			/// </summary>
			[SerializeReference]
			[ArrayElementTitleByType("Dormevo")]
			public List<DormevoEventBase> Events = new List<DormevoEventBase>();

			/// <summary>
			/// Clears IsTriggered only, without calling OnEnd or telling the controller.
			/// </summary>
			public void ResetEvents()
			{
				for (int i = 0; i < Events.Count; i++)
				{
					Events[i].IsTriggered = false;
				}
			}
		}

		[ArrayElementTitle("NameHash")]
		public List<DormevoAnimationData> Animations = new List<DormevoAnimationData>();

		public long TimeStamp = DateTime.MinValue.Ticks;

		private int m_PreviousAnimationIndex = -1;

		private int m_PreviousFrame = -1;

		private int m_PreviousAnimationHash = AnimationUtils.INVALID_HASH;

		/// <summary>
		/// Example: a clamped time of 0.5 with 30 frames gives 15. A clamped time of 1.0 is capped
		/// at 29.999, so the floored frame stays below the frame count. A frame count below 1 is
		/// treated as 1.
		/// </summary>
		private float GetCurrentFrame(float currentNormalizedTime, bool animationLoops, float numFrames)
		{
			float clampedNormalizedTime = AnimationUtils.GetClampedNormalizedTime(currentNormalizedTime, animationLoops);
			float frameCount = Mathf.Max(1f, numFrames);
			return Mathf.Min(Mathf.Abs(clampedNormalizedTime) * frameCount, frameCount - 0.001f);
		}

		/// <summary>
		/// Repeating the previous hash returns the cached index without a scan, so Reset should
		/// follow any change to Animations. Otherwise the first entry with a matching hash wins,
		/// and -1 means none matched.
		/// </summary>
		public int GetAnimationIdxForAnimationHash(int animationHash)
		{
			if (animationHash != m_PreviousAnimationHash)
			{
				for (int i = 0; i < Animations.Count; i++)
				{
					if (Animations[i].NameHash == animationHash)
					{
						return i;
					}
				}
			}
			else
			{
				return m_PreviousAnimationIndex;
			}
			return -1;
		}

		public void UpdateEvents(DormevoBaseController dormevoBaseController)
		{
			// Negative playback speed is not tracked: every active event is ended and the stored
			// state is cleared.
			if (dormevoBaseController.GetSpeed() < 0f)
			{
				Reset(dormevoBaseController);
				return;
			}
			(int animationHash, float normalizedTime, bool looping) = dormevoBaseController.GetCurrentAnimationState();
			bool animationChanged = false;
			int animationIdx = GetAnimationIdxForAnimationHash(animationHash);
			if (animationIdx != m_PreviousAnimationIndex)
			{
				animationChanged = true;
				m_PreviousFrame = 0;
			}
			// With no matching animation, frame is -1, and the current-animation pass below is
			// skipped.
			float currentFrame = animationIdx != -1 ? GetCurrentFrame(normalizedTime, looping, Animations[animationIdx].NumFrames) : -1f;
			int frame = Mathf.FloorToInt(currentFrame);
			// A lower frame within the same animation means playback wrapped around, for example
			// from frame 28 back to frame 2.
			bool animationLooped = !animationChanged && frame < m_PreviousFrame;
			if (m_PreviousAnimationIndex != -1)
			{
				DormevoAnimationData previousAnimationData = Animations[m_PreviousAnimationIndex];
				bool endAllEvents = animationLooped || animationChanged;
				for (int i = 0; i < previousAnimationData.Events.Count; i++)
				{
					DormevoEventBase dormevoEvent = previousAnimationData.Events[i];
					// Ends triggered events whose span is over, or all triggered events when the
					// animation looped or changed.
					if (dormevoEvent.IsTriggered && (endAllEvents || dormevoEvent.LastFrame <= frame))
					{
						EndEvent(dormevoBaseController, dormevoEvent);
					}
				}
				// Every event of the animation being left gets OnAnimationEnd, whether it was
				// triggered or not.
				if (animationChanged)
				{
					for (int j = 0; j < previousAnimationData.Events.Count; j++)
					{
						AnimationEndEvent(previousAnimationData.Events[j]);
					}
				}
			}
			if (animationIdx != -1)
			{
				DormevoAnimationData currentAnimationData = Animations[animationIdx];
				for (int k = 0; k < currentAnimationData.Events.Count; k++)
				{
					DormevoEventBase dormevoEvent = currentAnimationData.Events[k];
					if (dormevoEvent.StartFrame > frame)
					{
						break;
					}
					// Example: StartFrame 10, Duration 4 and currentFrame 12.5 give 0.625; values
					// outside the span clamp to 0 or 1.
					float progression = Mathf.Clamp01((currentFrame - dormevoEvent.StartFrame) / dormevoEvent.Duration);
					if (dormevoEvent.IsTriggered)
					{
						if (dormevoEvent.StartFrame <= frame && dormevoEvent.LastFrame > frame)
						{
							dormevoEvent.OnUpdate(progression);
						}
						continue;
					}
					if (dormevoEvent.StartFrame <= frame && dormevoEvent.LastFrame > frame)
					{
						StartEvent(dormevoBaseController, dormevoEvent, currentFrame, progression);
					}
					// After a wrap, an untriggered event whose span ended at or before the new
					// frame is started at progression 1. It stays triggered until the next update,
					// which ends it because its LastFrame is not above the frame.
					if (animationLooped)
					{
						if (dormevoEvent.LastFrame <= frame)
						{
							StartEvent(dormevoBaseController, dormevoEvent, currentFrame, progression);
						}
					}
					else if (!animationChanged)
					{
						// An event lying wholly after the previous frame and ending by the current
						// one was jumped over in one update, so it is skipped instead of started.
						if (dormevoEvent.StartFrame > m_PreviousFrame && dormevoEvent.LastFrame <= frame)
						{
							SkipEvent(dormevoBaseController, dormevoEvent, currentFrame);
						}
					}
					else if (dormevoEvent.LastFrame <= frame && dormevoEvent.SkipAlwaysOnAnimationFirstUpdate())
					{
						SkipEvent(dormevoBaseController, dormevoEvent, currentFrame);
					}
				}
			}
			m_PreviousFrame = frame;
			m_PreviousAnimationHash = animationHash;
			m_PreviousAnimationIndex = animationIdx;
		}

		public void Reset(DormevoBaseController dormevoBaseController)
		{
			ForceStopActiveEvents(dormevoBaseController);
			m_PreviousAnimationHash = AnimationUtils.INVALID_HASH;
			m_PreviousAnimationIndex = -1;
			// An index of -1 makes the next UpdateEvents treat any found animation as a change.
			m_PreviousFrame = 0;
		}

		private void ForceStopActiveEvents(DormevoBaseController dormevoBaseController)
		{
			if (m_PreviousAnimationIndex != -1)
			{
				DormevoAnimationData dormevoAnimationData = Animations[m_PreviousAnimationIndex];
				for (int i = 0; i < dormevoAnimationData.Events.Count; i++)
				{
					DormevoEventBase dormevoEventBase = dormevoAnimationData.Events[i];
					if (dormevoEventBase.IsTriggered)
					{
						EndEvent(dormevoBaseController, dormevoEventBase);
					}
					AnimationEndEvent(dormevoEventBase);
				}
			}
		}

		private void AnimationEndEvent(DormevoEventBase dormevoEvent)
		{
			dormevoEvent.OnAnimationEnd();
		}

		/// <summary>
		/// Calls OnUpdate right after OnStart, so the event gets a progression on its first frame,
		/// and then registers it as active.
		/// </summary>
		private void StartEvent(DormevoBaseController dormevoBaseController, DormevoEventBase dormevoEvent, float currentFrame, float eventProgression)
		{
			dormevoEvent.OnStart(currentFrame);
			dormevoEvent.IsTriggered = true;
			dormevoEvent.OnUpdate(eventProgression);
			dormevoBaseController.AddActiveEvent(dormevoEvent);
		}

		private void EndEvent(DormevoBaseController dormevoBaseController, DormevoEventBase dormevoEvent)
		{
			dormevoEvent.OnEnd();
			dormevoEvent.IsTriggered = false;
			dormevoBaseController.RemoveActiveEvent(dormevoEvent);
		}

		/// <summary>
		/// A skipped event is never marked triggered, so no later OnEnd is sent for it.
		/// </summary>
		private void SkipEvent(DormevoBaseController dormevoBaseController, DormevoEventBase dormevoEvent, float currentFrame)
		{
			dormevoEvent.OnSkip(currentFrame);
			dormevoBaseController.AddSkippedEvent(dormevoEvent);
		}

		/// <summary>
		/// Linear search that ignores the cache; GetAnimationEvents passes on the null returned
		/// when no hash matches.
		/// </summary>
		public DormevoAnimationData GetAnimationData(int animationHash)
		{
			for (int i = 0; i < Animations.Count; i++)
			{
				if (Animations[i].NameHash == animationHash)
				{
					return Animations[i];
				}
			}
			return null;
		}

		public List<DormevoEventBase> GetAnimationEvents(int animationHash)
		{
			DormevoAnimationData animationData = GetAnimationData(animationHash);
			if (animationData != null)
			{
				return animationData.Events;
			}
			return null;
		}
	}
}
