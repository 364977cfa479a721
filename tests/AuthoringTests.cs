/*
 * Checks data used when authoring animations: an event class's timeline colour, read from its
 * attribute, and DormevoEditorData passing its time stamp and animation list through to the
 * container asset it holds.
 */
using System;
using System.Reflection;
using Dorretix;
using UnityEngine;
using Xunit;

public class AuthoringTests
{
	// The colour an event class is drawn in on the editor's timeline
	[Fact]
	public void EventColourIsReadFromItsHexString()
	{
		Color errorColour = typeof(DormevoErrorEvent).GetCustomAttribute<DormevoColorAttribute>().Color;

		Assert.Equal(new Color(1f, 69f / 255f, 0f), errorColour);
		Assert.Equal(new DormevoErrorEvent().TextColor, errorColour);
	}

	// The asset the Dormevo editor authors animations in
	[Fact]
	public void EditorDataKeepsItsTimeStampInTheAsset()
	{
		DormevoEditorData editorData = new DormevoEditorData();
		// With no container assigned, there is no animation list to hand back.
		Assert.Null(editorData.AnimationData);

		DormevoScriptableContainer container = new DormevoScriptableContainer();
		container.AnimationData.Add(new DormevoEditorData.DormevoAnimationData("Attack"));
		editorData.DormevoScriptableData = container;
		editorData.TimeStamp = 5;
		// The time stamp lives in the container, so writing it on the editor data changes the
		// container.
		Assert.Equal(5, container.TimeStamp);
		editorData.UpdateTimeStamp();
		// DateTime.MinValue.Ticks is zero, so this only requires a fresh stamp past the 5 written
		// above.
		Assert.True(container.TimeStamp > DateTime.MinValue.Ticks + 5);

		Assert.Same(container.AnimationData, editorData.AnimationData);
		Assert.Equal("Animation Hash: " + Animator.StringToHash("Attack"), editorData.AnimationData[0].GetAnimationHash());
	}
}
