/*
 * A named folder whose Tracks can hold tracks or further folders; m_IsExpanded is hidden and
 * defaults to true.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Dorretix
{
	[Serializable]
	public class DormevoTrackFolder : IDormevoTrackFolder, IDormevoTrack, IDormevoMouseInteractableElement
	{
		[SerializeReference]
		[ArrayElementTitle("TrackName")]
		public List<IDormevoTrack> Tracks = new List<IDormevoTrack>();

		public string TrackName = "Folder";

		[HideInInspector]
		public bool m_IsExpanded = true;
	}
}
