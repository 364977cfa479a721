using UnityEngine;

namespace Dorretix
{
    // Titles each element of a list in the inspector by the named field
    public class ArrayElementTitleAttribute : PropertyAttribute
    {
        public string VarName;

        public ArrayElementTitleAttribute(string varName)
        {
            VarName = varName;
        }
    }

    // Titles each element of a list in the inspector by its type name, without the given prefix
    public class ArrayElementTitleByTypeAttribute : PropertyAttribute
    {
        public string Prefix;

        public ArrayElementTitleByTypeAttribute(string prefix)
        {
            Prefix = prefix;
        }
    }

    // Shows the field in the inspector only while the named member is true
    public class ConditionalShowAttribute : PropertyAttribute
    {
        public string ConditionName;

        public ConditionalShowAttribute(string conditionName)
        {
            ConditionName = conditionName;
        }
    }

    // Takes the field's tooltip from the named method
    public class DynamicTooltipAttribute : PropertyAttribute
    {
        public string MethodName;

        public DynamicTooltipAttribute(string methodName)
        {
            MethodName = methodName;
        }
    }
}
