using System.Collections.Generic;
using Dorretix;
using UnityEngine;
using Xunit;

// The engine's world is one for all tests, so they run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A test event that records what the controller calls on it
public class RecordingEvent : DormevoEvent
{
	/// <summary>
	/// Tests compare this whole list, so the order of the calls matters.
	/// </summary>
	public readonly List<string> Calls = new List<string>();

	public override void OnStart(float currentFrame) => Calls.Add($"start {currentFrame:0.0}");

	public override void OnUpdate(float progression) => Calls.Add($"update {progression:0.00}");

	public override void OnEnd() => Calls.Add("end");

	public override void OnAnimationEnd() => Calls.Add("animation end");

	public override void OnSkip(float currentFrame)
	{
		Calls.Add("skip");
		// The base handling is kept, and the tests show it runs start, update and end after the
		// skip.
		base.OnSkip(currentFrame);
	}
}

public static class Frames
{
	public static void Run(int count)
	{
		for (int frame = 0; frame < count; frame++)
		{
			// One step is one clip frame, so step counts map straight to frames.
			Engine.Step(1f / Character.FrameRate);
		}
	}

	// Plays the clip and runs half a frame, so that the next frames of 1/30 s fall between the clip's frames
	public static void Play(Character character, string clip)
	{
		character.Animator.Play(clip);
		Engine.Step(0.5f / Character.FrameRate);
	}

	// A character playing "Attack" (1 s, 30 frames) with one recording event, half a frame in
	public static (Character, RecordingEvent) PlayAttack(int startFrame, int duration, bool earlyUpdate = false)
	{
		Character hero = new Character("Hero", earlyUpdate);
		RecordingEvent recorder = hero.Place(new RecordingEvent(), startFrame, duration);
		hero.AddClip("Attack", 1f, false, recorder);
		Play(hero, "Attack");
		return (hero, recorder);
	}
}
