using UnityEngine;
using static Dorretix.DebugUtils;

namespace Dorretix
{
    #region Attributes

    /// <summary>
    /// Marker attribute that carries no data; only its presence on a field matters.
    /// </summary>
    public class DormevoCheckDurationAttribute : PropertyAttribute
    {
        public DormevoCheckDurationAttribute()
        {
        }
    }

    // Give either fixed value or let it be a random range
    public class DormevoRandomRangeAttribute : PropertyAttribute
    {
        public DormevoRandomRangeAttribute()
        {
        }
    }

    public class DormevoCustomPropertyDrawerAttribute : PropertyAttribute
    {
        public DormevoCustomPropertyDrawerAttribute()
        {
        }
    }

    #endregion
}
