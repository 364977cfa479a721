/*
 * Serializable reference base holding only a string Path.
 */
using System;
using UnityEngine;

namespace Dorretix
{
	[Serializable]
	public class DormevoReferenceBase
	{
		public string Path;
	}
}
