using System.Collections.Generic;

namespace Dorretix
{
    public static class PerformanceUtils
    {
        // Removes the element by moving the last one into its place, so nothing after it is shifted
        public static void RemoveElement<T>(List<T> list, T element)
        {
            int index = list.IndexOf(element);
            if (index != -1)
            {
                int lastIndex = list.Count - 1;
                list[index] = list[lastIndex];
                list.RemoveAt(lastIndex);
            }
        }
    }
}
