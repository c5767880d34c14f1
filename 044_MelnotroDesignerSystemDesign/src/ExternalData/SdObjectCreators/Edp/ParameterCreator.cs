/*
 * Copies every parameter of an EDP object into a logical parameter container. A name that matches
 * one of the caller's reserved names gets the prefix "Source_", so it cannot clash with values
 * stored under those names.
 */
using System;
using Melnotro.Designer.SystemDesign.External.Edp;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;
using RT_Workspace;

namespace Melnotro.Designer.SystemDesign.ExternalData.SdObjectCreators.Edp
{
    internal static class ParameterCreator
    {
        internal static void ReadParameters(IDMObject edpObject, IContainer<LogicalObjects.Implementation.Parameter> obj, Func<int> getId, params string[] predefinedParamNames)
        {
            foreach (var edpParam in edpObject.Parameters())
            {
                string paramName = edpParam.DM_Name();
                string paramValue = edpParam.DM_Value();
                // Example: with reserved names "Id" and "SourceId", an EDP parameter "Id" is
                // stored as "Source_Id", while "Value" keeps its name.
                if(CollectionHelper.InSet(paramName, predefinedParamNames))
                    paramName = "Source_" + paramName;
                ParametrizedObjectHelper.AddItem(obj, paramName, paramValue, getId);
            }
        }
    }
}
