// Stand-in for the Unity engine's player loop and scene loading (the host, not rebuilt here): what Unity does
// around the project's components.
using System;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		const BindingFlags k_Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		// One frame: Start once, then Update, the enabled Animators, LateUpdate and OnGUI, each on the enabled
		// behaviours in the order they were added
		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			ForEachEnabled(behaviour =>
			{
				if (!behaviour.m_Started)
				{
					behaviour.m_Started = true;
					Call(behaviour, "Start");
				}
			});
			ForEachEnabled(behaviour => Call(behaviour, "Update"));
			ForEachEnabled(behaviour => (behaviour as Animator)?.Update(deltaTime));
			ForEachEnabled(behaviour => Call(behaviour, "LateUpdate"));
			ForEachEnabled(behaviour => Call(behaviour, "OnGUI"));
		}

		// Fills a serialized field by name, as Unity does when it loads a scene or an asset
		public static void SetField(object target, string field, object value)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo info = type.GetField(field, k_Declared);
				if (info != null)
				{
					info.SetValue(target, value);
					return;
				}
			}
			throw new MissingFieldException(target.GetType().Name, field);
		}

		static void ForEachEnabled(Action<Behaviour> action)
		{
			foreach (Component component in GameObject.s_SceneComponents.ToArray())
			{
				if (component is Behaviour behaviour && behaviour.enabled)
				{
					action(behaviour);
				}
			}
		}

		// Unity's magic methods: found by name, public or not, in the class or its bases
		static void Call(Behaviour behaviour, string method)
		{
			for (Type type = behaviour.GetType(); type != typeof(Behaviour); type = type.BaseType)
			{
				MethodInfo info = type.GetMethod(method, k_Declared, null, Type.EmptyTypes, null);
				if (info != null)
				{
					info.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
					return;
				}
			}
		}
	}
}
