/*
 * Turns a "#RRGGBB" string into a Color, and builds OrangeRed once that way.
 */
using System.Globalization;
using UnityEngine;

namespace Dorretix
{
    public static class Colors
    {
        public static readonly Color OrangeRed = HexToRGB("#FF4500");

        // "#RRGGBB" to its color
        public static Color HexToRGB(string hexColor)
        {
            // A string that isn't hex throws FormatException.
            int rgb = int.Parse(hexColor.TrimStart('#'), NumberStyles.HexNumber);
            // For FF4500, red is 255/255 = 1, green 69/255 ≈ 0.27, blue 0.
            return new Color(((rgb >> 16) & 0xFF) / 255f, ((rgb >> 8) & 0xFF) / 255f, (rgb & 0xFF) / 255f);
        }
    }
}
