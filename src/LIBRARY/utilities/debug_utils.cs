using System.Collections.Generic;
using UnityEngine;

namespace Dorretix
{
    public static class DebugUtils
    {
        static DebugTextDrawer s_TextDrawer;

        // Draws the text in the game view at a world position, for this frame
        public static void DrawText(string text, Vector3 position, Color color)
        {
            if (s_TextDrawer == null)
            {
                s_TextDrawer = new GameObject("DebugUtils").AddComponent<DebugTextDrawer>();
            }
            s_TextDrawer.Texts.Add((text, position, color));
        }
    }

    // Unity allows GUI calls only in OnGUI: the texts of the frame are kept until then
    public class DebugTextDrawer : MonoBehaviour
    {
        public readonly List<(string text, Vector3 position, Color color)> Texts = new List<(string, Vector3, Color)>();

        void OnGUI()
        {
            Camera camera = Camera.main;
            for (int idx = 0; camera != null && idx < Texts.Count; idx++)
            {
                Vector3 screenPosition = camera.WorldToScreenPoint(Texts[idx].position);
                GUI.color = Texts[idx].color;
                GUI.Label(new Rect(screenPosition.x, camera.pixelHeight - screenPosition.y, 400f, 20f), Texts[idx].text);
            }
            Texts.Clear();
        }
    }
}
