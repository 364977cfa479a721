using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Dorretix
{
    [Serializable]
    public abstract class DormevoCustomOwnerEvent<OwnerType> : DormevoEventBase where OwnerType : Behaviour
    {
        /// <summary>
        /// Kept in serialized data but hidden, so it is not edited by hand in the inspector.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        protected OwnerType Owner;
    }

    // ********************************************************************** //
    // ***********            DATA FROM MONO ATTRIBUTES           *********** //
    // ********************************************************************** //                 

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class DormevoColorAttribute : Attribute
    {
        private Color m_Color;

        public DormevoColorAttribute(string hexColor)
        {
            // The hex string is parsed once, when the attribute is built.
            m_Color = Colors.HexToRGB(hexColor);
        }

        public Color Color { get { return m_Color; } }
    }
}
