/*
 * Checks the controller's queries on active events, markups and time left, and what each
 * predefined event does to the Animator, the console and game view, or a particle system. Each
 * test places events on a character's clip, plays it half a frame in through Frames, then steps
 * the engine a frame at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Dorretix;
using UnityEngine;
using Xunit;

// The controller's queries and the predefined events
public class EventTests
{
	/// <summary>
	/// Makes a particle system on its own GameObject, plus a reference pointing at it for events to
	/// act on.
	/// </summary>
	static ParticleSystem Sparks(out DormevoReference<ParticleSystem> reference)
	{
		ParticleSystem sparks = new GameObject("Sparks").AddComponent<ParticleSystem>();
		reference = new DormevoReference<ParticleSystem> { Instance = sparks };
		return sparks;
	}

	[Fact]
	public void QueriesAnswerWhatRunsAndMarkupsLast()
	{
		Character hero = new Character("Hero");
		RecordingEvent swing = hero.Place(new RecordingEvent(), 0, 10);
		hero.AddClip("Attack", 1f, false, hero.Place(new DormevoAnimationFinishedEvent(), 0, 2), swing);
		Frames.Play(hero, "Attack");
		DormevoController controller = hero.Controller;
		// Half a frame in, frame 0.5 lies within the marker's frames 0 to 2.
		Assert.True(controller.IsEventActive<DormevoAnimationFinishedEvent>());
		Frames.Run(2);

		Assert.False(controller.IsEventActive<DormevoAnimationFinishedEvent>());
		// Asking for the base event type returns the recording event, the only one still active at
		// frame 2.5.
		Assert.Same(swing, controller.GetActiveEvent<DormevoEvent>());
		Assert.Null(controller.GetActiveEvent<DormevoLogEvent>());
		Assert.Equal(Animator.StringToHash("Attack"), controller.GetCurrentAnimationData().NameHash);
		// The clip's events come back in the order they were given to AddClip.
		Assert.Same(swing, controller.GetCurrentAnimationEvents()[1]);

		controller.AddMarkup(7);
		controller.AddMarkup(8);
		controller.RemoveMarkup(7);
		controller.AddSkippedMarkup(9);
		// Removing 7 leaves 8 active, and a skipped markup counts as active at once.
		Assert.Equal(new[] { false, true, true }, new[] { controller.IsMarkupActive(7), controller.IsMarkupActive(8), controller.IsMarkupActive(9) });
		Frames.Run(1);
		// One frame later the plain markup stays and the skipped one is gone.
		Assert.Equal(new[] { true, false }, new[] { controller.IsMarkupActive(8), controller.IsMarkupActive(9) });
	}

	[Fact]
	public void RealTimeLeftCountsScaledFramesAtTheirScale()
	{
		Character hero = new Character("Hero");
		RecordingEvent swing = hero.Place(new RecordingEvent(), 2, 18);
		DormevoAnimationScaleEvent slow = hero.Place(new DormevoAnimationScaleEvent { TimeScaleRange = new Vector2(0.5f, 0.5f) }, 10, 4, hero.Animator);
		hero.AddClip("Attack", 1f, false, swing, slow);
		Frames.Play(hero, "Attack");
		// The clip is now at frame 2.5; in seconds the expected total is (13.5 + 8) / 30 ≈ 0.717.
		Frames.Run(2);

		// From frame 2.5 to 20: 13.5 frames at full speed and 4 at half speed
		Assert.Equal((13.5f + 4f / 0.5f) / Character.FrameRate, hero.Controller.GetRealTimeLeft(swing), 4);
		// A one-second step carries the clip past its end, leaving no time for the event.
		Engine.Step(1f);
		Assert.Equal(0f, hero.Controller.GetRealTimeLeft(swing));
	}

	[Fact]
	public void ResetEndsTheEventsAndClearsMarkupsAndTarget()
	{
		(Character hero, RecordingEvent swing) = Frames.PlayAttack(0, 10);
		hero.Controller.AddMarkup(3);
		hero.Controller.SetInterpolationTarget(hero.GameObject.transform, Vector3.one);
		// Reset ends the running event as a finished animation would, and also drops markups and
		// the interpolation target.
		hero.Controller.Reset();

		Assert.Equal(new[] { "start 0.5", "update 0.05", "end", "animation end" }, swing.Calls);
		Assert.False(hero.Controller.IsEventActive<RecordingEvent>());
		Assert.False(hero.Controller.IsMarkupActive(3));
		Assert.Null(hero.Controller.InterpolationTarget);
	}

	[Fact]
	public void ScaleEventsSetTheAnimatorSpeedOnTheirFrames()
	{
		Character hero = new Character("Hero");
		// The plain scale event is placed on frames 2 to 6 with the Animator, the synched one on
		// frames 10 to 14 with the character's state machine.
		hero.AddClip("Attack", 1f, false,
			hero.Place(new DormevoAnimationScaleEvent { TimeScaleRange = new Vector2(0.5f, 0.8f) }, 2, 4, hero.Animator),
			hero.Place(new DormevoAnimationSynchedScaleEvent { TimeScaleRange = new Vector2(1.5f, 2f) }, 10, 4, hero.StateMachine));
		Frames.Play(hero, "Attack");

		int scaledFrames = 0;
		int synchedFrames = 0;
		for (int frame = 0; frame < 40; frame++)
		{
			Frames.Run(1);
			if (hero.Controller.IsEventActive<DormevoAnimationScaleEvent>())
			{
				Assert.InRange(hero.Animator.speed, 0.5f, 0.8f);
				scaledFrames++;
			}
			else if (hero.Controller.IsEventActive<DormevoAnimationSynchedScaleEvent>())
			{
				Assert.InRange(hero.Animator.speed, 1.5f, 2f);
				synchedFrames++;
			}
			else
			{
				Assert.Equal(1f, hero.Animator.speed);
			}
		}
		// Four frames at a speed of at most 0.8 take at least 5 steps, and four at a speed of at
		// most 2 take at least 2.
		Assert.True(scaledFrames >= 5 && synchedFrames >= 2);
	}

	[Fact]
	public void LogEventsWriteToTheConsoleAndTheGameView()
	{
		// Camera.main finds this camera at the origin, so the hero's x of 2 lands at 400 + 2 × 60
		// = 520; rows 231, 240 and 249 are 600 − (300 + y × 60) for heights 1.15, 1.0 and 0.85.
		new GameObject("Main Camera").AddComponent<Camera>();
		Character hero = new Character("Hero");
		hero.GameObject.transform.position = new Vector3(2f, 0f, 0f);
		hero.AddClip("Attack", 1f, false,
			hero.Place(new DormevoLogEvent { LogText = "Swing", LogToConsole = true, LogToGame = false }, 2, 2),
			hero.Place(new DormevoErrorEvent(), 6, 1));
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			Frames.Play(hero, "Attack");
			// Steps reach frames 1.5 to 7.5: Swing runs on 2.5 to 4.5 and only to the console, and
			// the error event runs on 6.5 to 7.5, its game-view lines following its console lines
			// because they are drawn in OnGUI at the end of each step.
			Frames.Run(7);
		}
		finally
		{
			// Restored even if a step throws, so later tests write to the real console again.
			Console.SetOut(console);
		}

		// The game view: 60 pixels a world unit, from the middle of an 800 x 600 view, y down
		Assert.Equal(new[]
		{
			"OnStart [2.50]: Swing", "OnUpdate [0.25]: Swing", "OnUpdate [0.75]: Swing", "OnEnd: Swing",
			"OnStart [6.50]: Corrupted Data", "OnUpdate [0.50]: Corrupted Data",
			"[game view (520, 231) RGBA(1.000, 0.271, 0.000, 1.000)] OnStart [6.50]: Corrupted Data",
			"[game view (520, 240) RGBA(1.000, 0.271, 0.000, 1.000)] OnUpdate [0.50]: Corrupted Data",
			"OnEnd: Corrupted Data",
			"[game view (520, 249) RGBA(1.000, 0.271, 0.000, 1.000)] OnEnd: Corrupted Data",
		}, output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
	}

	[Fact]
	public void ParticleEventsPlayAndStopTheSystem()
	{
		Character hero = new Character("Hero");
		ParticleSystem sparks = Sparks(out DormevoReference<ParticleSystem> reference);
		// A negative x scale; after playing, the test expects it to read 2.
		sparks.transform.localScale = new Vector3(-2f, 1f, 1f);
		DormevoPlayParticlesEvent play = hero.Place(new DormevoPlayParticlesEvent { ParticleSystem = reference }, 2, 1);
		// Set by name as a serialized field, the way scene loading fills it.
		Engine.SetField(play, "StopOnAnimationEnd", true);
		// The second play event holds a reference with no instance, and the clip must still run
		// through it.
		hero.AddClip("Attack", 1f, false, play,
			hero.Place(new DormevoPlayParticlesEvent { ParticleSystem = new DormevoReference<ParticleSystem>() }, 2, 1),
			hero.Place(new DormevoStopParticlesEvent { ParticleSystem = reference }, 6, 1));
		hero.AddClip("Idle", 1f, true);
		Frames.Play(hero, "Attack");
		Frames.Run(2);
		Assert.True(sparks.isPlaying);
		Assert.Equal(2f, sparks.transform.localScale.x);

		// Paused before the stop event's frame 6: ParticleSystem.Stop alone does nothing while
		// paused, yet the system is expected to have stopped by 6.5.
		sparks.Pause();
		Frames.Run(4);
		Assert.False(sparks.isPlaying);

		sparks.Play();
		hero.Animator.Play("Idle");
		Frames.Run(1);
		// Changing the clip stops emission but leaves the system playing, as a Stop that does not
		// clear does.
		Assert.True(sparks.isPlaying && !sparks.isEmitting);
	}

	[Fact]
	public void ShrinkAndClearShrinksOverTheTimeLeftThenClears()
	{
		Character hero = new Character("Hero");
		ParticleSystem sparks = Sparks(out DormevoReference<ParticleSystem> reference);
		sparks.Play();
		hero.AddClip("Attack", 1f, false, hero.Place(new DormevoShrinkAndClearParticlesEvent { ParticleSystem = reference }, 2, 6));
		Frames.Play(hero, "Attack");

		List<string> sizes = new List<string>();
		// Frame 3.5 gives 4.5 / 5.5 ≈ 0.82 and 7.5 gives 0.5 / 5.5 ≈ 0.09, the frames left until 8
		// over those left at the start; frames 1.5 and 2.5 stay at 1.
		for (int frame = 0; frame < 7; frame++)
		{
			Frames.Run(1);
			sizes.Add(sparks.sizeOverLifetime.sizeMultiplier.ToString("0.00"));
		}
		// From frame 2.5, 5.5 frames left
		Assert.Equal(new[] { "1.00", "1.00", "0.82", "0.64", "0.45", "0.27", "0.09" }, sizes);
		Frames.Run(1);
		// At 8.5 the event has ended: the system is cleared and its multiplier is back at 1.
		Assert.False(sparks.isPlaying);
		Assert.Equal(1f, sparks.sizeOverLifetime.sizeMultiplier);
	}

	[Fact]
	public void AnimationFinishedMarkerIsActiveOnItsFrames()
	{
		Character hero = new Character("Hero");
		hero.AddClip("Attack", 1f, false, hero.Place(new DormevoAnimationFinishedEvent(), 29, 1));
		hero.AddClip("Idle", 1f, true);
		Frames.Play(hero, "Attack");
		// Frame 28.5 is still before the marker's frame 29.
		Frames.Run(28);
		Assert.False(hero.Controller.IsEventActive<DormevoAnimationFinishedEvent>());

		// Five more steps go past the clip's 30 frames, and the marker stays active while the
		// non-looping clip rests at its end.
		Frames.Run(5);
		Assert.True(hero.Controller.IsEventActive<DormevoAnimationFinishedEvent>());
		hero.Animator.Play("Idle");
		Frames.Run(1);
		// The new clip carries no such marker.
		Assert.False(hero.Controller.IsEventActive<DormevoAnimationFinishedEvent>());
	}
}
