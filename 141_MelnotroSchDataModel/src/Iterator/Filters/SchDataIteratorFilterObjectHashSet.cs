/*
 * Passes objects whose object ID is in the set given at construction.
 */
using System;
using System.Collections.Generic;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Iterator.Filters;

/// <summary>
/// </summary>
public class SchDataIteratorFilterObjectHashSet(HashSet<TObjectId> objectSet) : SchDataIteratorFilterAbstract
{
    /// <summary>
    /// Throws at construction when the set is null, so the filter never runs without one.
    /// </summary>
    private readonly HashSet<TObjectId> objectSet = objectSet ?? throw new ArgumentNullException();

    /// <inheritdoc/>
    public override bool ObjectPassFilter(RT_SchDataModel.ISchDataObject dataObject)
    {
        // Null objects are rejected.
        return dataObject is not null && objectSet.Contains(dataObject.GetObjectID());
    }
}
