using UnityEngine;

namespace Dorretix
{
    // The class responsible for making sure that the initialization order is correct
    // The DORMEVO controller's LateUpdate() is run from this component's Update() instead of by the controller itself.
    // This is to make matching DORMEVO's marker events that the procedural animation placements possible. 
    [RequireComponent(typeof(DormevoController))]
    [RequireComponent(typeof(EarlyAnimatorUpdate))]
    [DisallowMultipleComponent]
    public class DormevoEarlyControllerUpdate : MonoBehaviour
    {
        public EarlyAnimatorUpdate m_EarlyAnimator;
        public DormevoController        m_Controller;

        void Start()
        {
            // Stop controller from updating on its own, this component drives it instead
            m_Controller.enabled = false;
            // Unity does not call Start on a disabled component, so it is called here by hand
            // right after disabling it.
            m_Controller.Start();

            m_Controller.SetEarlyAnimatorUpdate(m_EarlyAnimator);
        }

        void Update()
        {
            // Calling the controller's LateUpdate from Update handles the events before any
            // LateUpdate of the frame.
            m_Controller.LateUpdate();
        }

    }

}
