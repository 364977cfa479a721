/*
 * An asset created from the asset menu, holding a tick timestamp and a list of DormevoEditorData
 * animation entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Dorretix
{
	[CreateAssetMenu(fileName = "Data", menuName = "ScriptableObjects/Dormevo/DormevoScriptableContainer", order = 2)]
	public class DormevoScriptableContainer : ScriptableObject
	{
		public long TimeStamp = DateTime.MinValue.Ticks;

		public List<DormevoEditorData.DormevoAnimationData> AnimationData = new List<DormevoEditorData.DormevoAnimationData>();
	}
}
