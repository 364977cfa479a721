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

			[SerializeReference]
			[ArrayElementTitleByType("Dormevo")]
			public List<DormevoEventBase> Events = new List<DormevoEventBase>();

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

		private float GetCurrentFrame(float currentNormalizedTime, bool animationLoops, float numFrames)
		{
			float clampedNormalizedTime = AnimationUtils.GetClampedNormalizedTime(currentNormalizedTime, animationLoops);
			float num = Mathf.Max(1f, numFrames);
			return Mathf.Min(Mathf.Abs(clampedNormalizedTime) * num, num - 0.001f);
		}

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
			if (dormevoBaseController.GetSpeed() < 0f)
			{
				Reset(dormevoBaseController);
				return;
			}
			(int, float, bool) currentAnimationState = dormevoBaseController.GetCurrentAnimationState();
			int item = currentAnimationState.Item1;
			float item2 = currentAnimationState.Item2;
			bool item3 = currentAnimationState.Item3;
			bool flag = false;
			int animationIdxForAnimationHash = GetAnimationIdxForAnimationHash(item);
			if (animationIdxForAnimationHash != m_PreviousAnimationIndex)
			{
				flag = true;
				m_PreviousFrame = 0;
			}
			float x = ((animationIdxForAnimationHash != -1) ? GetCurrentFrame(item2, item3, Animations[animationIdxForAnimationHash].NumFrames) : (-1f));
			int num = Mathf.FloorToInt(x);
			bool flag2 = !flag && num < m_PreviousFrame;
			if (m_PreviousAnimationIndex != -1)
			{
				DormevoAnimationData dormevoAnimationData = Animations[m_PreviousAnimationIndex];
				bool flag3 = flag2 || flag;
				for (int i = 0; i < dormevoAnimationData.Events.Count; i++)
				{
					DormevoEventBase dormevoEventBase = dormevoAnimationData.Events[i];
					if (dormevoEventBase.IsTriggered && (flag3 || dormevoEventBase.LastFrame <= num))
					{
						EndEvent(dormevoBaseController, dormevoEventBase);
					}
				}
				if (flag)
				{
					for (int j = 0; j < dormevoAnimationData.Events.Count; j++)
					{
						AnimationEndEvent(dormevoAnimationData.Events[j]);
					}
				}
			}
			if (animationIdxForAnimationHash != -1)
			{
				DormevoAnimationData dormevoAnimationData2 = Animations[animationIdxForAnimationHash];
				for (int k = 0; k < dormevoAnimationData2.Events.Count; k++)
				{
					DormevoEventBase dormevoEventBase2 = dormevoAnimationData2.Events[k];
					if (dormevoEventBase2.StartFrame > num)
					{
						break;
					}
					float progression = Mathf.Clamp01((x - (float)dormevoEventBase2.StartFrame) / (float)dormevoEventBase2.Duration);
					if (dormevoEventBase2.IsTriggered)
					{
						if (dormevoEventBase2.StartFrame <= num && dormevoEventBase2.LastFrame > num)
						{
							dormevoEventBase2.OnUpdate(progression);
						}
						continue;
					}
					if (dormevoEventBase2.StartFrame <= num && dormevoEventBase2.LastFrame > num)
					{
						StartEvent(dormevoBaseController, dormevoEventBase2, x, progression);
					}
					if (flag2)
					{
						if (dormevoEventBase2.LastFrame <= num)
						{
							StartEvent(dormevoBaseController, dormevoEventBase2, x, progression);
						}
					}
					else if (!flag)
					{
						if (dormevoEventBase2.StartFrame > m_PreviousFrame && dormevoEventBase2.LastFrame <= num)
						{
							SkipEvent(dormevoBaseController, dormevoEventBase2, x);
						}
					}
					else if (dormevoEventBase2.LastFrame <= num && dormevoEventBase2.SkipAlwaysOnAnimationFirstUpdate())
					{
						SkipEvent(dormevoBaseController, dormevoEventBase2, x);
					}
				}
			}
			m_PreviousFrame = num;
			m_PreviousAnimationHash = item;
			m_PreviousAnimationIndex = animationIdxForAnimationHash;
		}

		public void Reset(DormevoBaseController dormevoBaseController)
		{
			ForceStopActiveEvents(dormevoBaseController);
			m_PreviousAnimationHash = AnimationUtils.INVALID_HASH;
			m_PreviousAnimationIndex = -1;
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

		private void SkipEvent(DormevoBaseController dormevoBaseController, DormevoEventBase dormevoEvent, float currentFrame)
		{
			dormevoEvent.OnSkip(currentFrame);
			dormevoBaseController.AddSkippedEvent(dormevoEvent);
		}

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
