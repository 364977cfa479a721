using UnityEngine;

namespace Dorretix
{
    // Advances the Animator from Update instead of after it, so that what runs later in Update sees this frame's pose
    [RequireComponent(typeof(Animator))]
    public class EarlyAnimatorUpdate : MonoBehaviour
    {
        Animator m_Animator;

        void Start()
        {
            m_Animator          = GetComponent<Animator>();
            m_Animator.enabled  = false;
        }

        void Update()
        {
            m_Animator.Update(Time.deltaTime);
        }
    }
}
