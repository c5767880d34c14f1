/*
 * Builds the parameter names used when comparing two BOMs. The names come from schema parameter
 * definitions, filtered by manufacturer, supplier and '@' rules. A fixed ignore list plus the
 * workspace system parameter names is then removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM.Schema;
using RT_Workspace;

namespace Melnotro.BOM;

public static class CompareParametersHelper
{
    /// <summary>
    /// Either manager being null throws. The definitions of both schemas are unioned, and Except
    /// also drops repeated names from the result.
    /// </summary>
    public static IEnumerable<string> GetCompareParameters(IBomManager manager1, IBomManager manager2) =>
        manager1 is null || manager2 is null
            ? throw new ArgumentNullException()
            : GetCompareParameters(manager1.Schema.ParameterDefinitions.Union(manager2.Schema.ParameterDefinitions), null, 0, 0)
                .Except(GetIgnoreParameters());

    public static IEnumerable<string> GetCompareParameters(
        this IEnumerable<IBomParameterDefinition> parameterDefinitions,
        IEnumerable<Tuple<string, int>> customColumns,
        int solutionsPerItem,
        int suppliersPerSolution
    )
    {
        var comparedParameters = new List<string>();

        // Custom column names go first and are kept as given, without the filtering applied to the
        // definitions.
        if (customColumns is not null)
        {
            comparedParameters.AddRange(customColumns.Select(s => s.Item1));
        }

        foreach (var parameterDefinition in parameterDefinitions)
        {
            // Of manufacturer and supplier parameters, only name and part-number ones are kept.
            // Any other name containing '@' is skipped.
            if (ParameterName.Manufacturer.IsManufacturerParameter(parameterDefinition.Name))
            {
                if (ParameterName.Manufacturer.IsManufacturerNameOrPartNumberParameter(parameterDefinition.Name))
                {
                    comparedParameters.Add(parameterDefinition.Name);
                }
            }
            else if (ParameterName.Supplier.IsSupplierParameter(parameterDefinition.Name))
            {
                if (ParameterName.Supplier.IsSupplierNameOrPartNumberParameter(parameterDefinition.Name))
                {
                    comparedParameters.Add(parameterDefinition.Name);
                }
            }
            else if (!parameterDefinition.Name.Contains('@'))
            {
                comparedParameters.Add(parameterDefinition.Name);
            }
        }

        return comparedParameters;
    }

    public static IEnumerable<string> GetIgnoreParameters()
    {
        var ignoreParameters = new List<string>
        {
            "CompareState",
            "#",
            "%CATALOGID%",
            "%ID%",
            "%PARENTID%",
            "%CATALOGITEMUNIQUEID%",
            "BOM Status",
            "BOM Status Details",
            "Fitted",
            "Document",
            "Project",
            "Revision State",
            "Index",
            "Variant",
            "Price",
            "Quantity"
        };
        // Adds the Value of every entry in the workspace system parameter table, so the list grows
        // with that table. A new list is built on every call.
        ignoreParameters.AddRange(RT_Workspace.Consts.cSystemParameterNames.Select(systemParameterPair => systemParameterPair.Value));
        return ignoreParameters;
    }
}
