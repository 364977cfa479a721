/*
 * Pairs the inherited Path with a hidden, typed Unity object instance.
 */
using System;
using UnityEngine;

namespace Dorretix
{
	[Serializable]
	public class DormevoReference<T> : DormevoReferenceBase where T : UnityEngine.Object
	{
		[HideInInspector]
		public T Instance;
	}
}
