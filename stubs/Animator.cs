// Stand-in for the Unity engine's Animator (the host, not rebuilt here): plays one clip at a time on layer 0.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		public int shortNameHash;
		public float normalizedTime;
		public bool loop;
	}

	public class Animator : Behaviour
	{
		public float speed = 1f;

		// Stands for the AnimatorController asset: each state's clip length in seconds and whether it loops
		readonly Dictionary<int, (float length, bool loop)> m_Clips = new Dictionary<int, (float, bool)>();

		AnimatorStateInfo m_State;

		public void AddClip(string name, float length, bool loop)
		{
			m_Clips[StringToHash(name)] = (length, loop);
		}

		public void Play(string stateName)
		{
			int hash = StringToHash(stateName);
			m_State = new AnimatorStateInfo { shortNameHash = hash, loop = m_Clips[hash].loop };
		}

		// Advances the current state; normalizedTime keeps growing past 1
		public void Update(float deltaTime)
		{
			if (m_Clips.TryGetValue(m_State.shortNameHash, out var clip))
			{
				m_State.normalizedTime += deltaTime * speed / clip.length;
			}
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => m_State;

		// FNV-1a of the name
		public static int StringToHash(string name)
		{
			uint hash = 2166136261;
			foreach (char c in name)
			{
				hash = unchecked((hash ^ c) * 16777619);
			}
			return unchecked((int)hash);
		}
	}
}
