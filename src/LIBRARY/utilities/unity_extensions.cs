/*
 * Extension methods that act on a Unity value or component in a single call; none of them keeps
 * any state.
 */
using UnityEngine;

namespace Dorretix
{
    public static class UnityExtensions
    {
        // A random value between x and y
        public static float RandomInRange(this Vector2 range)
        {
            // x is the lower bound and y the upper, so (0.5, 0.75) picks a speed in that span.
            return Random.Range(range.x, range.y);
        }

        public static void SetTimeScale(this Animator animator, float timeScale)
        {
            // In the stub Animator, normalizedTime grows by deltaTime * speed / length each frame.
            animator.speed = timeScale;
        }

        public static void FlipLocalScaleX(this Transform transform)
        {
            // localScale is a struct copy, so the change must be written back.
            Vector3 scale       = transform.localScale;
            scale.x             = -scale.x;
            transform.localScale = scale;
        }

        // A paused system ignores Stop, so it is unpaused first
        public static void StopEvenIfPaused(this ParticleSystem particleSystem, bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            if (particleSystem.isPaused)
            {
                // Play unpauses the system so that the Stop that follows takes effect.
                particleSystem.Play();
            }
            particleSystem.Stop(withChildren, stopBehavior);
        }
    }
}
