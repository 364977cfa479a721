using System;
using System.Collections.Generic;
using UnityEngine;

using static Dorretix.DebugUtils;

namespace Dorretix
{
    /// <summary>
    /// Base for controllers that fire Dormevo events while animations play; subclasses supply the
    /// animator state, speed and enabled flag.
    /// </summary>
    public abstract class DormevoBaseController : MonoBehaviour
    {
        public Transform Root;

        public Transform            InterpolationTarget     { get { return m_InterpolationTarget; } }
        public Vector3              InterpolationTargetOffset { get { return m_InterpolationTargetOffset; } }

        Vector3                                                 m_InterpolationTargetOffset = Vector3.zero;

        [SerializeField] DormevoRuntimeData                         m_RuntimeData = new DormevoRuntimeData();

        List<DormevoEventBase>                                      m_ActiveEvents              = new List<DormevoEventBase>(16);
        List<DormevoEventBase>                                      m_SkippedEvents             = new List<DormevoEventBase>(8);
        List<int>                                               m_ActiveMarkups             = new List<int>(8);
        List<int>                                               m_SkippedMarkups            = new List<int>(8);

        Transform                                               m_InterpolationTarget;

        bool                                                    m_SkipUpdate                = false;

        public abstract int GetCurrentAnimation();
        public abstract ValueTuple<int, float, bool> GetCurrentAnimationState();
        public abstract float GetSpeed();
        public abstract bool IsAnimatorEnabled { get; }

        public void SetInterpolationTarget(Transform target, Vector3 offset)
        {
            m_InterpolationTarget       = target;
            m_InterpolationTargetOffset = offset;
        }

        public void LateUpdate()
        {
            // After a disable has been handled, stay idle until the animator is enabled again, so
            // Reset runs once per disable and not every frame.
            if (m_SkipUpdate)
            {
                if (!IsAnimatorEnabled)
                {
                    return;
                }

                m_SkipUpdate = false;            
            }

            // Skipped events and markups last only from one LateUpdate to the next, so the
            // previous frame's entries are dropped before new ones are gathered.
            ClearSkippedEvents();

            if (!IsAnimatorEnabled)
            {
                // The animator just stopped, so active state is reset and later frames are skipped
                // until it comes back.
                m_RuntimeData.Reset(this);
                m_SkipUpdate = true;
                return;
            }

            m_RuntimeData.UpdateEvents(this);
        }       

        protected void ClearSkippedEvents()
        {
            m_SkippedEvents.Clear();
            m_SkippedMarkups.Clear();
        }

        public void Start()
        {
        }

        // Reset all active events and other data that holds a state
        public virtual void Reset()
        {
            m_RuntimeData.Reset(this);
            SetInterpolationTarget(null, Vector3.zero);
            // Skipped lists are not cleared here; the next LateUpdate clears them.
            m_ActiveMarkups.Clear();
        }

        // Called by events when they start. Not meant to be called directly and in general only DORMEVO controller and events should call this function
        public void AddActiveEvent(DormevoEventBase dormevoEvent)
        {
            m_ActiveEvents.Add(dormevoEvent);
        }

        // Called by events after they end. Not meant to be called directly
        public void RemoveActiveEvent(DormevoEventBase dormevoEvent)
        {
            PerformanceUtils.RemoveElement(m_ActiveEvents, dormevoEvent);
        }

        // Add skipped event for this frame
        public void AddSkippedEvent(DormevoEventBase dormevoEvent)
        {
            m_SkippedEvents.Add(dormevoEvent);
        }

        // Helper function to check if event is active and which event it is while iterating through 'm_ActiveEvents' array
        public bool IsEventActive<T>() where T : DormevoEventBase
        {
            // Events skipped this frame count as active here, unlike GetActiveEvent, which looks
            // only at the active list.
            for (int eventIdx = 0; eventIdx < m_ActiveEvents.Count; eventIdx++)
            {
                if (m_ActiveEvents[eventIdx] is T)
                {
                    return true;
                }
            }
            for (int eventIdx = 0; eventIdx < m_SkippedEvents.Count; eventIdx++)
            {
                if (m_SkippedEvents[eventIdx] is T)
                {
                    return true;
                }
            }
            return false;
        }

        // Helper function to get event if it was active and iterate through 'm_ActiveEvents' array
        public T GetActiveEvent<T>() where T : DormevoEventBase
        {
            for (int eventIdx = 0; eventIdx < m_ActiveEvents.Count; eventIdx++)
            {
                T castedEvent = m_ActiveEvents[eventIdx] as T;
                if (castedEvent != null)
                {
                    return castedEvent;
                }
            }
            return null;
        }

        // Get animation data for current animation
        public DormevoRuntimeData.DormevoAnimationData GetCurrentAnimationData()
        {
            return m_RuntimeData.GetAnimationData(GetCurrentAnimation());
        }

        // Returns a list of events in current animation
        public List<DormevoEventBase> GetCurrentAnimationEvents()
        {
            return m_RuntimeData.GetAnimationEvents(GetCurrentAnimation());
        }

        /// <summary>
        /// Time left for the event, measured from the frame the current animation has reached.
        /// </summary>
        public float GetRealTimeLeft(DormevoEvent dormevoEvent)
        {
            int startFrame      = dormevoEvent.StartFrame;

            (int animStateInfoShortHash, float normalizedTime, bool looping) = GetCurrentAnimationState();

            // -1 means the current state hash has no entry in the runtime data, so the event's own
            // StartFrame is used instead.
            int index = m_RuntimeData.GetAnimationIdxForAnimationHash(animStateInfoShortHash);
            if (index != -1)
            {
                int animationFrames = m_RuntimeData.Animations[index].NumFrames;

                float clampedNormalizedTime = AnimationUtils.GetClampedNormalizedTime(normalizedTime, looping);
                // Normalized time scaled to frames, e.g. 0.5 of a 60-frame clip gives frame 30.
                float currentFrame          = clampedNormalizedTime * animationFrames;

                return dormevoEvent.GetTimeLeft(currentFrame);
            }
            else
            {
                return dormevoEvent.GetTimeLeft(startFrame);
            }
        }

        public void AddMarkup(int id)
        {
            // The same id may be added more than once; each add needs its own RemoveMarkup.
            m_ActiveMarkups.Add(id);
        }

        public void RemoveMarkup(int id)
        {
            // Only the first match is removed, so duplicates added earlier stay active.
            for (int i = 0; i < m_ActiveMarkups.Count; i++)
            {
                if (id == m_ActiveMarkups[i])
                {
                    m_ActiveMarkups.RemoveAt(i);
                    return;
                }
            }
        }

        public void AddSkippedMarkup(int id)
        {
            m_SkippedMarkups.Add(id);
        }

        // Helper function to check if markup is active or skipped this frame
        public bool IsMarkupActive(int id)
        {
            // Markups skipped this frame also count as active.
            for (int idx = 0; idx < m_ActiveMarkups.Count; idx++)
            {
                if (id == m_ActiveMarkups[idx])
                {
                    return true;
                }
            }
            for (int idx = 0; idx < m_SkippedMarkups.Count; idx++)
            {
                if (id == m_SkippedMarkups[idx])
                {
                    return true;
                }
            }

            return false;
        }
    }
}
