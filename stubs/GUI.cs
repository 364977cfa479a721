// Stand-in for the Unity engine's immediate-mode GUI and camera (the host, not rebuilt here): GUI.Label prints
// what the game view would draw.
using System;

namespace UnityEngine
{
	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class GUI
	{
		public static Color color = new Color(1f, 1f, 1f);

		public static void Label(Rect position, string text) => Console.WriteLine($"[game view ({position.x:0}, {position.y:0}) {color}] {text}");
	}

	// An orthographic camera looking down Z at its position
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public int pixelWidth = 800;

		public int pixelHeight = 600;

		// The first enabled camera of the scene
		public static Camera main => GameObject.s_SceneComponents.Find(component => component is Camera camera && camera.enabled) as Camera;

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float pixelsPerUnit = pixelHeight / (2f * orthographicSize);
			Vector3 eye = transform.position;
			return new Vector3((position.x - eye.x) * pixelsPerUnit + pixelWidth / 2f, (position.y - eye.y) * pixelsPerUnit + pixelHeight / 2f, position.z - eye.z);
		}
	}
}
