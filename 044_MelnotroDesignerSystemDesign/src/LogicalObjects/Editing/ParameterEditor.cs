/*
 * Sets, adds and removes named parameters on a parametrized object through property and collection
 * edits. When a parameter with the name exists, only its value is changed; otherwise a new
 * Parameter is created with an id from the document and added to Parameters. A static helper runs
 * the setter on a fresh editor with no outputer and returns that editor's GetMultiCommand result.
 */
using Melnotro.Designer.SystemDesign.Common;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Infrastructure.Commands.Interfaces;
using System;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Editing;

internal class ParameterEditor : BaseLogicalObjectEditor
{
    internal ParameterEditor(IPropertyCommandService propertyCommandService, Action<ICommand> commandOutputer = null)
        : base(propertyCommandService, commandOutputer)
    {
    }

    internal void SetParameterValue(
        ParametrizedObject obj,
        string parameterName,
        string parameterValue,
        LogicalDocument document = null)
    {
        // Only the first parameter with the name is updated; any further duplicates keep their old
        // values.
        var param = ParametrizedObjectHelper.GetParametersByName(obj, parameterName).FirstOrDefault();
        if (param != null)
        {
            SetProperty(param, p => p.Value, parameterValue);
            return;
        }

        if (document == null)
        {
            // The object's own document supplies the id generator when the caller passes none.
            document = obj.Document;
        }

        param = new Parameter(document.GenObjectId(), parameterName, parameterValue);
        
        AddItem(obj, param, "Parameters");
    }

    internal void RemoveParameterIfExists(ParametrizedObject obj, string parameterName)
    {
        var pars = ParametrizedObjectHelper.GetParametersByName(obj, parameterName);
        // Removes every parameter with the name, so duplicates go too; when nothing matches, no
        // edit is made.
        foreach (var param in pars)
        {
            RemoveItem(obj, param, "Parameters");
        }
    }

    public static ICommand GetAddOrSetParameterValueCommand(
        IPropertyCommandService propertyCommandService,
        ParametrizedObject obj,
        string parameterName,
        string parameterValue)
    {
        var parameterCommandbuilder = new ParameterEditor(propertyCommandService);
        parameterCommandbuilder.SetParameterValue(obj, parameterName, parameterValue);

        return parameterCommandbuilder.GetMultiCommand();
    }
}
