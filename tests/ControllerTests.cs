/*
 * Builds characters through Frames, steps the engine in 1/30 s frames and compares the calls a
 * RecordingEvent logs as the clip plays, wraps, changes, reverses or stops. Runs start half a
 * frame in, so steps land on frames 1.5, 2.5 and so on, and progression is (frame − start) /
 * duration.
 */
using Dorretix;
using UnityEngine;
using Xunit;

// The controller starts, updates, ends and skips the events as the Animator plays
public class ControllerTests
{
	[Fact]
	public void EventStartsUpdatesAndEndsOnItsFrames()
	{
		(Character _, RecordingEvent swing) = Frames.PlayAttack(2, 3);
		Frames.Run(5);

		// Frames 2.5, 3.5 and 4.5 give (2.5 − 2) / 3 ≈ 0.17, then 0.50 and 0.83; at 5.5 the
		// event's frames 2 to 5 are behind.
		Assert.Equal(new[] { "start 2.5", "update 0.17", "update 0.50", "update 0.83", "end" }, swing.Calls);
	}

	[Fact]
	public void EventJumpedOverIsSkippedAndActiveForThatFrameOnly()
	{
		(Character hero, RecordingEvent hit) = Frames.PlayAttack(2, 1);
		Engine.Step(4f / Character.FrameRate);

		// One step from 0.5 to 4.5 jumps over frames 2 to 3, so the event is reported skipped and
		// then run once at 4.5 with progression 1.
		Assert.Equal(new[] { "skip", "start 4.5", "update 1.00", "end" }, hit.Calls);
		Assert.True(hero.Controller.IsEventActive<RecordingEvent>());
		Frames.Run(1);
		Assert.False(hero.Controller.IsEventActive<RecordingEvent>());
	}

	[Fact]
	public void WrappingOrChangingTheClipEndsItsEvents()
	{
		Character hero = new Character("Hero");
		RecordingEvent idle = hero.Place(new RecordingEvent(), 28, 2);
		hero.AddClip("Idle", 1f, true, idle);
		hero.AddClip("Attack", 1f, false);
		Frames.Play(hero, "Idle");
		Frames.Run(30);
		// At 30.5 the looping clip wraps to 0.5, past the event's frames 28 to 30.
		Assert.Equal(new[] { "start 28.5", "update 0.25", "update 0.75", "end" }, idle.Calls);

		Frames.Run(28);
		hero.Animator.Play("Attack");
		Frames.Run(1);
		// 28 more frames reach 58.5, which is loop frame 28.5 again; changing the clip then ends
		// the event and the animation.
		Assert.Equal(new[] { "start 28.5", "update 0.25", "end", "animation end" }, idle.Calls.GetRange(4, 4));
	}

	[Fact]
	public void NegativeSpeedResetsTheEvents()
	{
		(Character hero, RecordingEvent swing) = Frames.PlayAttack(0, 10);
		hero.Animator.speed = -1f;
		Frames.Run(1);

		// Running backwards from 0.5 ends the event and the animation.
		Assert.Equal(new[] { "start 0.5", "update 0.05", "end", "animation end" }, swing.Calls);
	}

	[Fact]
	public void SwitchedOffAnimatorEndsTheEventsUntilItIsBack()
	{
		(Character hero, RecordingEvent swing) = Frames.PlayAttack(0, 10);
		hero.Animator.enabled = false;
		Frames.Run(3);
		Assert.Equal(new[] { "start 0.5", "update 0.05", "end", "animation end" }, swing.Calls);

		hero.Animator.enabled = true;
		Frames.Run(1);
		// The disabled Animator did not advance, so time goes on from 0.5.
		Assert.Equal("start 1.5", swing.Calls[4]);
	}

	[Fact]
	public void EarlyUpdateRunsTheEventsFromUpdateOnTheFrameJustAdvanced()
	{
		(Character hero, RecordingEvent swing) = Frames.PlayAttack(0, 10, earlyUpdate: true);

		Assert.False(hero.Controller.enabled);
		Assert.False(hero.Animator.enabled);
		// The half-frame step alone already ran the event at 0.5, with 0.5 / 10 = 0.05.
		Assert.Equal(new[] { "start 0.5", "update 0.05" }, swing.Calls);
	}
}
