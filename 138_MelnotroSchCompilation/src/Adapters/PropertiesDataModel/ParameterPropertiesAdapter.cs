/*
 * Wraps one schematic parameter as a name/value pair and tidies both once, in the constructor, so
 * the getters only return stored fields. The underlying parameter comes from the owner of the
 * parameter's data object. A parameter set is kept only when the parameter comes from a directive
 * placed on a single connection link. Without that set, the adapter reports itself read-only.
 */
using System;
using Melnotro.Sch.Compilation.Adapters.Constraints;
using Melnotro.Sch.Core.Extensions;

namespace Melnotro.Sch.Compilation.Adapters.PropertiesDataModel
{
    public class ParameterPropertiesAdapter : RT_PropertiesDataModel.IParameterProperties
    {
        private readonly string name;
        private readonly string value;
        private readonly Rt_Schematic.ISch_Parameter parameter;
        private readonly Rt_Schematic.ISch_ParameterSet parameterSet;

        public ParameterPropertiesAdapter(ParameterAdapter baseParameter)
        {
            // This is null when the data object is not an ISchDataObject or its owner is not an
            // ISch_Parameter.
            parameter = (baseParameter.Parameter.ParameterData as RT_SchDataModel.ISchDataObject)?.GetOwner() as Rt_Schematic.ISch_Parameter;

            if (baseParameter.OriginalOwnerObject is NetItemDirectiveAdapter netItemDirectiveAdapter)
            {
                var schematic = netItemDirectiveAdapter.OwnerDocument.Schematic;
                var isPlacedOnSingleConnectionLink = netItemDirectiveAdapter.DirectiveObject.IsPlacedOnlyOnSingleConnectionLink(schematic.GetConnectionLink);
                
                if (isPlacedOnSingleConnectionLink)
                {
                    parameterSet = (netItemDirectiveAdapter.DirectiveObject.SchData as RT_SchDataModel.ISchDataObject)?.GetOwner() as Rt_Schematic.ISch_ParameterSet;
                }
            }

            // A null name or value becomes empty, so the comparisons and IndexOf calls below never
            // run on null.
            var parameterName = baseParameter.DM_Name() ?? string.Empty;
            var parameterValue = baseParameter.DM_Value() ?? string.Empty;

            if ("Rule".Equals(parameterName, StringComparison.OrdinalIgnoreCase))
            {
                // The closing bracket is searched for only after the opening one. For "Clearance
                // [Gap=10]" the name becomes "Clearance" and the value "Gap=10". Without both
                // brackets, the name stays "Rule" and the value is unchanged.
                var indexLeftBracket = parameterValue.IndexOf('[');
                var indexRightBracket = parameterValue.IndexOf(']', indexLeftBracket + 1);

                if (indexLeftBracket != -1 && indexRightBracket != -1)
                {
                    parameterName = parameterValue.Substring(0, indexLeftBracket).TrimEnd();
                    parameterValue = parameterValue.Substring(indexLeftBracket + 1, indexRightBracket - indexLeftBracket - 1);
                }
            }
            else if ("ClassName".Equals(parameterName, StringComparison.OrdinalIgnoreCase))
            {
                parameterName = "Net Class Name";
            }
            else if ("DifferentialPairClassName".Equals(parameterName, StringComparison.OrdinalIgnoreCase))
            {
                parameterName = "Diff. Pair Net Class Name";
            }

            name = parameterName;
            value = parameterValue;
        }

        public string GetName() => name;

        public string GetValue() => value;

        public object GetParameter() => parameter;

        /// <summary>
        /// Editing is allowed only when the constructor found a parameter set, which happens only
        /// for single-link directives.
        /// </summary>
        public bool IsReadOnly() => parameterSet == null;

        public object GetParameterSet() => parameterSet;
    }
}
