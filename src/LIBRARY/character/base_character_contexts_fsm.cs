using UnityEngine;

namespace Dorretix
{
    // The character's state machine: what acts on the character's Animator goes through it
    [RequireComponent(typeof(Animator))]
    public class BaseCharacterContextsFSM : MonoBehaviour
    {
        public void SetAnimatorTimeScale(float timeScale)
        {
            GetComponent<Animator>().SetTimeScale(timeScale);
        }
    }
}
