using System;
using UnityEngine;
using UnityEngine.Animations;

using static Dorretix.DebugUtils;

namespace Dorretix
{
    /// <summary>
    /// Unity adds an Animator to the object if it has none.
    /// </summary>
    [RequireComponent(typeof(Animator))]
    public class DormevoController : DormevoBaseController
    {
        [SerializeField] Animator                       m_Animator;
        [SerializeField] EarlyAnimatorUpdate            m_EarlyAnimator;

        // Called on initialization so no need to call it after constructor
        public override void Reset()
        {
            base.Reset();
        }

        public Animator Animator { get { return m_Animator; } }

        public void SetEarlyAnimatorUpdate(EarlyAnimatorUpdate earlyAnimator)
        {
            m_EarlyAnimator = earlyAnimator;
        }

        // Returns a hash representing the animation's short name, Runtime interface, only call from Play mode!
        public override int GetCurrentAnimation()
        {
            // Only layer 0 is read; states on other layers are ignored.
            var stateInfo = m_Animator.GetCurrentAnimatorStateInfo(0);
            return stateInfo.shortNameHash;
        }


        // Returns a hash representing the animation's short name, normalized time of current animation and if animation is looping or no
        public override ValueTuple<int, float, bool> GetCurrentAnimationState()
        {
            var stateInfo               = m_Animator.GetCurrentAnimatorStateInfo(0);
            int stateInfoShortNameHash  = stateInfo.shortNameHash;
            float normalizedTime        = stateInfo.normalizedTime;
            // The loop flag lets normalized time past 1 be clamped or wrapped to match the clip.
            bool looping                = stateInfo.loop;

            return new ValueTuple<int, float, bool>(stateInfoShortNameHash, normalizedTime, looping);
        }

        public override float GetSpeed() => m_Animator.speed;


        public override bool IsAnimatorEnabled
        {
            get
            {
                // Counts as enabled if either the Animator or the optional early updater is
                // enabled; the early updater may be unset.
                return m_Animator.enabled || (m_EarlyAnimator != null && m_EarlyAnimator.enabled);
            }
        }

    }
}
