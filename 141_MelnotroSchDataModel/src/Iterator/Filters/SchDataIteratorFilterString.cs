/*
 * Passes objects whose owner's string attribute equals a fixed value.
 */
using Melnotro.Sch.DataModel.Utils.ExploreObjects;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.Iterator.Filters;

/// <summary>
/// </summary>
public class SchDataIteratorFilterString(Rt_Schematic.TObjectAttribute attribute, string value) : SchDataIteratorFilterAbstract
{
    private readonly Rt_Schematic.TObjectAttribute attribute = attribute;
    private readonly string value = value;

    /// <summary>
    /// </summary>
    /// <param name="dataObject"></param>
    /// <returns></returns>
    public override bool ObjectPassFilter(RT_SchDataModel.ISchDataObject dataObject)
    {
        // The comparison is ordinal and ignores case, so "R1" matches "r1". An owner that is not
        // an IBasicContainer is passed as null.
        return string.Equals(ExploreObjectsImplementation.GetStringAttribute(dataObject.GetOwner() as IBasicContainer, attribute), value, System.StringComparison.OrdinalIgnoreCase);
    }
}
