/*
 * Top of the track hierarchy. It holds tracks and folders as serialized references so that their
 * concrete subtypes are kept.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Dorretix
{
	[Serializable]
	public class DormevoRootFolder : IDormevoTrackFolder, IDormevoTrack, IDormevoMouseInteractableElement
	{
		[SerializeReference]
		[ArrayElementTitle("TrackName")]
		public List<IDormevoTrack> Tracks = new List<IDormevoTrack>();
	}
}
