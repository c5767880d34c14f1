/*
 * Wraps a parameter type with the name shown for it and a VirtualType used in place of the real
 * one, or else holds a display name plus an action run by PerformCustomAction. The first
 * constructor derives VirtualType from the real type and may replace the definition fields. The
 * second constructor leaves both type properties and both definition fields at their defaults.
 */
using DXP.EDMS;
using System;

namespace CMPTEditor.Entities
{
    public class ParamTypeWrapper
    {
        private readonly string displayName;

        /// <summary>
        /// Value accounting for quirks in ParamTime enum.
        /// </summary>
        public ParamType VirtualType { get; }

        public ParamType RealType { get; }

        public string DefinitionType { get; protected set; }

        public string DefinitionGuid { get; protected set; }

        public virtual string DisplayName => displayName;
        public Action<ParamTypeWrapper> CustomAction { get;}

        /// <summary>
        /// Works only for instances built with the second constructor; otherwise CustomAction is
        /// null and the call throws NullReferenceException.
        /// </summary>
        public void PerformCustomAction()
        {
            CustomAction(this);
        }

        public virtual bool IsDictionary => false;

        public ParamTypeWrapper(ParamType parameterType, string definitionType = null, string definitionGuid = null)
        {
            RealType = parameterType;
            DefinitionType = definitionType;
            DefinitionGuid = definitionGuid;

            displayName = EDMSUtils.ParameterTypeToUnitName(parameterType);

            if (parameterType == ParamType.eParamTypeNone)
            {
                VirtualType = ParamType.eParamTypeString;
            }
            else if (EDMSUtils.IsExtendedParamType(parameterType))
            {
                VirtualType = ParamType.eParamTypeString; // Convert simple extended types to strings
                // For extended types, any definition type and GUID the caller passed are
                // overwritten here.
                DefinitionType = "ExtendedSimpleType";
                DefinitionGuid = EDMSUtils.ParameterTypeToTypeGuid(parameterType);
            }
            else
            {
                VirtualType = parameterType;
            }
        }

        public ParamTypeWrapper(string displayName, Action<ParamTypeWrapper> customAction)
        {
            this.displayName = displayName;
            CustomAction = customAction;
        }
    }
}
