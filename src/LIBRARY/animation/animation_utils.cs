using UnityEngine;

namespace Dorretix
{
    public static class AnimationUtils
    {
        // No animator state has this hash
        public const int INVALID_HASH = 0;

        // The fraction of the current loop for looping animations, else the normalized time clamped to 0..1
        public static float GetClampedNormalizedTime(float normalizedTime, bool looping)
        {
            if (looping)
            {
                return normalizedTime - Mathf.FloorToInt(normalizedTime);
            }
            return Mathf.Clamp01(normalizedTime);
        }
    }
}
