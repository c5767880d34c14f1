/*
 * Compares an integer attribute of an object's owner with a fixed value.
 */
using Rt_Schematic;
using SCHInterfaces;
using RT_SchDataModel;
using Melnotro.Sch.DataModel.Utils.ExploreObjects;
using TObjectId = Rt_Schematic.TObjectId;

namespace Melnotro.Sch.DataModel.Iterator.Filters;

/// <summary>
/// </summary>
public class SchDataIteratorFilterOrdinal(TObjectAttribute attribute, int value) : SchDataIteratorFilterAbstract
{
    private readonly TObjectAttribute attribute = attribute;
    private readonly int value = value;

    /// <summary>
    /// </summary>
    /// <param name="dataObject"></param>
    /// <returns></returns>
    public override bool ObjectPassFilter(ISchDataObject dataObject)
    {
        // Owner-part-ID queries on pins owned by a component are answered differently.
        if (dataObject.GetObjectID() == TObjectId.ePin && attribute == TObjectAttribute.eObjectAttribute_OwnerPartId
                                                          && dataObject.GetOwner() is ISchPin pin && pin.OwnerComponent() != null)
        {
            // For such a pin, the compared number is the hidden-and-not-shown condition converted
            // by BoolToInt, not the pin's actual part ID.
            return BoolToInt(pin.GetState_IsHidden() && !pin.OwnerComponent().GetShowHiddenPins()) == value;
        }

        // Otherwise the attribute is read from the owner through ExploreObjectsImplementation.
        return ExploreObjectsImplementation.GetOrdinalAttribute(dataObject.GetOwner() as IBasicContainer, attribute) == value;
    }
}
