/*
 * Holds the check that the part-primitive filters share.
 */
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Objects;
using TObjectId = Rt_Schematic.TObjectId;

namespace Melnotro.Sch.DataModel.Iterator.Filters;

/// <summary>
/// Filters out all objects owned by component/library container that are not part primitives.
/// Beside primitive drawing objects it also allows pin record (including endpoints) and parameter objects.
/// </summary>
public abstract class SchDataIteratorFilterPartPrimitivesBase : SchDataIteratorFilterAbstract
{
    /// <summary>
    /// Passing -1 as the part ID accepts pins and drawing objects from any part.
    /// </summary>
    protected const int CIgnorePartId = -1;

    protected static bool IsObjectCurrentPartPrimitive(ISchDataGraphicalObject dataObject, int partId, byte displayMode, bool showHiddenPins, bool showHiddenFields)
    {
        switch (dataObject.GetObjectID())
        {
            case TObjectId.ePin:
            {
                // A pin must be visible, or hidden pins must be shown, and it must match the
                // display mode.
                if (dataObject is ISchDataPin schPin
                    && (showHiddenPins || !schPin.GetIsHidden())
                    && schPin.GetOwnerPartDisplayMode() == displayMode)
                {
                    // Pins with owner part 0 pass for every requested part. For example, with part
                    // ID 2, a part-0 pin passes and a part-3 pin fails.
                    return schPin.GetOwnerPartId() == partId || schPin.GetOwnerPartId() == 0 || partId == CIgnorePartId;
                }

                return false;
            }
            case TObjectId.eParameter:
            case TObjectId.eDesignator:
            {
                // Parameters and designators ignore part and display mode. They pass unless hidden
                // while hidden fields are off, and they fail if they do not implement
                // ISchDataParameter.
                return dataObject is ISchDataParameter schParameter && (showHiddenFields || !schParameter.GetIsHidden());
            }
            case TObjectId.eImage:
            {
                // Images pass only when not hidden; the show-hidden flags do not affect them.
                return dataObject is ISchDataImageParameter schParameter && !schParameter.GetIsHidden();
            }
            default:
            {
                // Other objects need an exact display mode match and an exact part match unless
                // the part is ignored. There is no part-0 exception here.
                return dataObject.GetOwnerPartDisplayMode() == displayMode
                       && (dataObject.GetOwnerPartId() == partId || partId == CIgnorePartId);
            }
        }
    }
}
