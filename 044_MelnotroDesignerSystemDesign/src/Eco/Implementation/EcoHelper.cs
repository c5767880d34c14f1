/*
 * Extension methods that keep source identifiers as named string parameters on a
 * ParametrizedObject: a source id and a parent source id can be read and written, and a
 * compound-connection source id can only be read.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using System;

namespace Melnotro.Designer.SystemDesign.Eco.Implementation
{
    internal static class EcoHelper
    {
        private const string SourceIdParameter = "SourceId";

        private const string ParentSourceIdParameter = "ParentSourceId";

        /// <summary>
        /// The only key here without a setter, so this value has to be written under this name by
        /// some other code for the getter to find it.
        /// </summary>
        private const string CompoundConnectionSourceIdParameter = "SystemDesignCompoundConnectionSourceId";

        internal static string GetCompoundConnectionSourceId(this ParametrizedObject obj)
        {
            return obj.GetParameterValue(CompoundConnectionSourceIdParameter);
        }

        internal static string GetSourceId(this ParametrizedObject obj)
        {
            return obj.GetParameterValue(SourceIdParameter);
        }

        /// <summary>
        /// The getId callback is passed unchanged to AddParameter, and the parent setter below does
        /// the same.
        /// </summary>
        internal static void SetSourceId(this ParametrizedObject obj, string value, Func<int> getId)
        {
            obj.AddParameter(SourceIdParameter, value, getId);
        }

        internal static string GetParentSourceId(this ParametrizedObject obj)
        {
            return obj.GetParameterValue(ParentSourceIdParameter);
        }

        internal static void SetParentSourceId(this ParametrizedObject obj, string value, Func<int> getId)
        {
            obj.AddParameter(ParentSourceIdParameter, value, getId);
        }
    }
}
