/*
 * Turns each clearance filter in the constraints data into a ConstraintClearanceFilterAdapter that
 * carries the filter's name, expression and the editor. The adapters come back in the order
 * ClearanceFilters yields them, and an empty filter collection gives an empty list.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Compilation.Adapters.Constraints.Collectors;

public static class ConstraintClearanceFilterAdaptersCollector
{
    /// <summary>
    /// A new list is built on every call, so each call returns separate adapter instances that the
    /// caller owns.
    /// </summary>
    public static List<ConstraintClearanceFilterAdapter> Collect(
        IConstraintsData constraintsData,
        DocumentFlattenedAdapter ownerDocumentAdapter,
        IConstraintsDataEditor constraintsDataEditor,
        Action registerConstraintsDataChange)
    {
        var constraintClearanceFilterAdapters = new List<ConstraintClearanceFilterAdapter>();

        foreach (IConstraintClearanceFilter constraintClearanceFilter in constraintsData.ClearanceFilters)
        {
            var constraintClearanceFilterAdapter = new ConstraintClearanceFilterAdapter(
                constraintClearanceFilter.Name,
                constraintClearanceFilter.Expression,
                constraintsDataEditor);

            constraintClearanceFilterAdapters.Add(constraintClearanceFilterAdapter);
        }

        return constraintClearanceFilterAdapters;
    }
}
