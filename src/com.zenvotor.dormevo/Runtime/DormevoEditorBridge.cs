/*
 * Declares what timeline code can ask of a host that shows it. This covers the controller being
 * shown, preview toggles, and conversions between frame numbers and horizontal GUI positions. It
 * also covers zoom and scroll queries, undo recording, dirty marking, and previewing sound events
 * by name or by numeric id.
 */
using UnityEngine;

namespace Dorretix
{
	public interface IDormevoEditorBridge
	{
		DormevoBaseController InstanceController { get; }

		bool PreviewDisplacement { get; }

		bool PreviewParticles { get; }

		int PreviewMaterial { get; }

		void SetAnimationScale(float timeScale);

		void SetTimelineRatio(float timeRatio);

		float GetGUIHorizontalPositionAtFrame(int frame);

		float GetZoom();

		float GetCurrentPixelsPerFrame();

		float GetVerticalScrollOffset();

		float GetTotalHierarchyHeight();

		/// <summary>
		/// Maps the other way from GetGUIHorizontalPositionAtFrame, turning an x position back into
		/// a frame number.
		/// </summary>
		int GetFrameForPosition(float xPosition);

		int GetCurrentNumFrames();

		float SelectedAnimationFrameRate { get; }

		bool IsOnInspector(IDormevoMouseInteractableElement _element);

		void ClearMouseSelectedElement();

		DormevoTrack IsFrameAvailable(int frame, DormevoEventBase selfEvent, Vector2 mousePosition);

		void RecordCompleteUndo(string undoMessage);

		void RecordPropertyUndo(string undoMessage);

		void MarkAsDirty();

		GameObject GetRootGameObject();

		void PreviewWwiseEvent(string eventName);

		void PreviewWwiseEvent(uint eventId);
	}
}
