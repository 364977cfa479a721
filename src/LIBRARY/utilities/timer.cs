/*
 * Measures a span of game time against Time.time. Start records when and how long, IsElapsed
 * compares, and StopIfElapsed reports the end once by clearing the started flag.
 */
using UnityEngine;

namespace Dorretix
{
    // Measures a duration on the game time
    public class Timer
    {
        float   m_StartTime;
        float   m_Duration;
        bool    m_IsStarted;

        public void Start(float duration)
        {
            m_StartTime = Time.time;
            m_Duration  = duration;
            m_IsStarted = true;
        }

        public bool IsStarted()
        {
            return m_IsStarted;
        }

        public bool IsElapsed()
        {
            return m_IsStarted && Time.time - m_StartTime >= m_Duration;
        }

        public float GetProgressRatio()
        {
            // A duration of zero or less reports 1; otherwise 0.5 s into a 2 s timer gives 0.25.
            return m_Duration > 0f ? Mathf.Clamp01((Time.time - m_StartTime) / m_Duration) : 1f;
        }

        // Stops the timer and answers true once it has elapsed
        public bool StopIfElapsed()
        {
            if (IsElapsed())
            {
                m_IsStarted = false;
                return true;
            }
            return false;
        }
    }
}
