namespace Melnotro.Sch.DataModel.Utils;

using System;
using System.Linq;
using Melnotro.Sch.Interfaces.Objects;
using EngineObjects;
using Rt_Schematic;
using RT_SchDataModel;
using SCHInterfaces;

public static class FormulaUpdateUtils
{
    /// <summary>
    /// Traverses through all objects in dataSheet and calls .GraphicallyInvalidate() on
    /// ISchDataLabels which contain any of parameterNames and their owners which are also discoverable via Sch_Object.Owner.
    /// </summary>
    /// <param name="dataSheet">New document that has been loaded</param>
    /// <param name="parameterNames">Parameters to look for to possibly contain a formula</param>
    public static void GraphicallyInvalidateFormulaLabels(ISchDataContainer dataSheet, string[] parameterNames)
    {
        // Count() is re-evaluated each pass; the catch below stops the walk if the container
        // shrinks while labels are invalidated.
        for (var objectIndex = 0; objectIndex < dataSheet.Count(); objectIndex++)
        {
            ISchDataObject objectOrNull = null;
            try
            {
                objectOrNull = dataSheet.GetAt(objectIndex);
            }
            catch (ArgumentOutOfRangeException)
            {
                break;
            }

            if (objectOrNull is ISchDataLabel label)
            {
                // Matching is a case-insensitive substring test, so a name also matches longer
                // parameter names that contain it.
                if (parameterNames.Any(s => label.GetText().Contains(s, StringComparison.OrdinalIgnoreCase)))
                {
                    (label.GetOwner() as ISch_GraphicalObject)?.GraphicallyInvalidate();
                }
            }
            else if (objectOrNull is ISchDataContainer container)
            {
                // Nested containers are walked recursively so labels at any depth are reached.
                GraphicallyInvalidateFormulaLabels(container, parameterNames);
            }
        }
    }
}
