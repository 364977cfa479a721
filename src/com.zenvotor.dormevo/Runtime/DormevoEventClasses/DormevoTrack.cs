/*
 * A named leaf track with its own serialized event list; Enabled is hidden from the inspector and
 * defaults to true.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Dorretix
{
	[Serializable]
	public class DormevoTrack : IDormevoTrack, IDormevoMouseInteractableElement
	{
		[SerializeReference]
		[ArrayElementTitleByType("Dormevo")]
		public List<DormevoEventBase> Events = new List<DormevoEventBase>();

		public string TrackName = "Track";

		[HideInInspector]
		public bool Enabled = true;
	}
}
