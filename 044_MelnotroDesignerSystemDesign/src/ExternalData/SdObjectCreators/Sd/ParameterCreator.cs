/*
 * Copies every parameter of an SD object into a logical parameter container. A name that matches
 * one of the caller's reserved names gets the prefix "Source_", so it cannot clash with values
 * stored under those names.
 */
using System;
using Rt_SystemDesign.Interfaces;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;
using Melnotro.Designer.SystemDesign.External.Sd;
using LogicalImplementations = Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.ExternalData.SdObjectCreators.Sd
{
    internal static class ParameterCreator
    {
        internal static void ReadParameters(ISdParametrizedObject sd_Object, IContainer<LogicalImplementations.Parameter> obj, Func<int> getId, params string[] predefinedParamNames)
        {
            foreach (var sd_Param in sd_Object.Parameters())
            {
                var paramName = sd_Param.GetName();
                var paramValue = sd_Param.GetValue();
                // Example: with reserved names "SourceId" and "ParentSourceId", an SD parameter
                // "SourceId" is stored as "Source_SourceId".
                if (CollectionHelper.InSet(paramName, predefinedParamNames))
                {
                    paramName = "Source_" + paramName;
                }
                ParametrizedObjectHelper.AddItem(obj, paramName, paramValue, getId);
            }
        }
    }
}
