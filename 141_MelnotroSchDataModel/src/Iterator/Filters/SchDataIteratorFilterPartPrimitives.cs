using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.DataModel.Iterator.Filters;

/// <summary>
/// Filters out all objects owned by component/library container that are not part primitives.
/// Beside primitive drawing objects it also allows pin record (including endpoints) and parameter objects.
/// </summary>
public class SchDataIteratorFilterPartPrimitives(int partId, byte displayMode) : SchDataIteratorFilterPartPrimitivesBase
{
    private readonly byte displayMode = displayMode;
    private readonly int partId = partId;

    /// <summary>
    /// </summary>
    /// <returns></returns>
    public int GetPartId()
    {
        return partId;
    }

    /// <summary>
    /// </summary>
    /// <param name="argObj"></param>
    /// <returns></returns>
    public override bool ObjectPassFilter(RT_SchDataModel.ISchDataObject argObj)
    {
        // Both hidden pins and hidden fields are always shown; only part ID and display mode
        // narrow the result.
        return argObj is ISchDataGraphicalObject go && IsObjectCurrentPartPrimitive(go, partId, displayMode, true, true);
    }
}
