// Does Unity's part for Dormevo: lays out one character as a scene would, then runs frames of 1/30 s.
using System;
using System.Linq;
using Dorretix;
using UnityEngine;

// A character as the scene holds it: an Animator with its clips, a state machine, and a DormevoController with
// the events the Dormevo editor baked for each clip
public class Character
{
	/// <summary>
	/// Every clip runs at this rate, so AddClip gives the 1 s Attack 30 frames and the 2 s Idle 60,
	/// and each 1/30 s step in Main moves one frame at speed 1.
	/// </summary>
	public const float FrameRate = 30f;

	public readonly GameObject GameObject;
	public readonly Animator Animator;
	public readonly DormevoController Controller;
	public readonly BaseCharacterContextsFSM StateMachine;
	/// <summary>
	/// The constructor hands this same object to the controller, and AddClip adds each clip's data
	/// to it afterwards.
	/// </summary>
	readonly DormevoRuntimeData m_RuntimeData = new DormevoRuntimeData();

	/// <summary>
	/// Engine.Step visits enabled behaviours in the order they were added, so each frame reaches
	/// the Animator, then the controller, then the state machine.
	/// </summary>
	public Character(string name, bool earlyUpdate = false)
	{
		GameObject = new GameObject(name);
		Animator = GameObject.AddComponent<Animator>();
		Controller = GameObject.AddComponent<DormevoController>();
		StateMachine = GameObject.AddComponent<BaseCharacterContextsFSM>();
		Engine.SetField(Controller, "m_Animator", Animator);
		Engine.SetField(Controller, "m_RuntimeData", m_RuntimeData);
		// EarlyAnimatorUpdate disables the Animator in its Start, so the engine's Animator pass
		// skips it and the Animator advances in Update instead.
		if (earlyUpdate)
		{
			EarlyAnimatorUpdate earlyAnimator = GameObject.AddComponent<EarlyAnimatorUpdate>();
			DormevoEarlyControllerUpdate earlyController = GameObject.AddComponent<DormevoEarlyControllerUpdate>();
			earlyController.m_EarlyAnimator = earlyAnimator;
			earlyController.m_Controller = Controller;
		}
	}

	// What the editor saves in an event: its frames, its controller and the component it acts on
	public T Place<T>(T dormevoEvent, int startFrame, int duration, Behaviour owner = null) where T : DormevoEventBase
	{
		Engine.SetField(dormevoEvent, "m_StartFrame", startFrame);
		Engine.SetField(dormevoEvent, "m_Duration", duration);
		Engine.SetField(dormevoEvent, "Controller", Controller);
		// With no owner given, the event acts on the controller. Main gives the scale event the
		// Animator instead.
		Engine.SetField(dormevoEvent, "Owner", owner ?? Controller);
		return dormevoEvent;
	}

	public void AddClip(string name, float length, bool loop, params DormevoEventBase[] events)
	{
		Animator.AddClip(name, length, loop);
		// NameHash comes from the same StringToHash that Animator.Play uses. NumFrames truncates,
		// so 1 s gives 30. OrderBy is stable, so events with the same StartFrame keep the order
		// they were given in.
		m_RuntimeData.Animations.Add(new DormevoRuntimeData.DormevoAnimationData
		{
			NameHash = Animator.StringToHash(name),
			NumFrames = (int)(length * FrameRate),
			FrameRate = FrameRate,
			Events = events.OrderBy(dormevoEvent => dormevoEvent.StartFrame).ToList()
		});
	}
}

public static class Program
{
	public static void Main()
	{
		new GameObject("Main Camera").AddComponent<Camera>();
		Character hero = new Character("Hero");
		ParticleSystem sparks = new GameObject("Sparks").AddComponent<ParticleSystem>();
		// The x scale starts negative and is printed every frame, so a flip of its sign shows in
		// the log.
		sparks.transform.localScale = new Vector3(-1f, 1f, 1f);
		// The play, stop and shrink events share this reference, so all three act on one system.
		DormevoReference<ParticleSystem> sparksReference = new DormevoReference<ParticleSystem> { Instance = sparks };
		DormevoStopParticlesEvent stopSparks = hero.Place(new DormevoStopParticlesEvent { ParticleSystem = sparksReference }, 8, 1);
		Engine.SetField(stopSparks, "StopBehaviour", ParticleSystemStopBehavior.StopEmitting);

		// Attack lasts 1 s and doesn't loop. Its events start on frames 2 to 29; the shrink, for
		// example, covers 10 frames from frame 12.
		hero.AddClip("Attack", 1f, false,
			hero.Place(new DormevoLogEvent { LogText = "Swing", LogToConsole = true, LogToGame = true }, 2, 3),
			hero.Place(new DormevoPlayParticlesEvent { ParticleSystem = sparksReference }, 4, 1),
			stopSparks,
			hero.Place(new DormevoShrinkAndClearParticlesEvent { ParticleSystem = sparksReference }, 12, 10),
			hero.Place(new DormevoAnimationScaleEvent { TimeScaleRange = new Vector2(0.5f, 0.75f) }, 15, 4, hero.Animator),
			hero.Place(new DormevoAnimationFinishedEvent(), 29, 1));
		hero.AddClip("Idle", 2f, true);

		hero.Animator.Play("Attack");
		string previousState = null;
		for (int frame = 1; frame <= 55; frame++)
		{
			// Play resets normalizedTime to 0, so the last ten frames, 46 to 55, run on the
			// looping Idle.
			if (frame == 46)
			{
				Console.WriteLine("Play Idle");
				hero.Animator.Play("Idle");
			}
			Engine.Step(1f / 30f);
			string state = $"speed {hero.Animator.speed:0.00}, sparks {(sparks.isPlaying ? "playing" : "stopped")}"
				+ $"{(sparks.isEmitting ? " emitting" : "")}, size x{sparks.sizeOverLifetime.sizeMultiplier:0.00}, "
				+ $"scale x {sparks.transform.localScale.x}, finished {hero.Controller.IsEventActive<DormevoAnimationFinishedEvent>()}";
			// A line is printed only when the state differs from the last frame's, so the log
			// shows only the frames where something changed.
			if (state != previousState)
			{
				Console.WriteLine($"frame {frame}: {state}");
			}
			previousState = state;
		}
	}
}
