/*
 * Passes objects whose object ID is a member of the TObjectSet given at construction.
 */
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Iterator.Filters;

/// <summary>
/// </summary>
public sealed class SchDataIteratorFilterObjectSet : SchDataIteratorFilterAbstract
{
    private TObjectSet objectSet;

    /// <summary>
    /// </summary>
    /// <param name="objectSet"></param>
    public SchDataIteratorFilterObjectSet(TObjectSet objectSet)
    {
        this.objectSet = objectSet;
    }

    /// <summary>
    /// </summary>
    /// <param name="argObj"></param>
    /// <returns></returns>
    public override bool ObjectPassFilter(ISchDataObject argObj)
    {
        // A null object is rejected before its ID is read.
        return argObj != null && objectSet.ContainsValue(argObj.GetObjectID());
    }
}
