using RT_Comparison.Interfaces;

namespace CollaborativeEditing.Models.Overlay;

public partial class GraphicalOverlay
{
    /// <summary>
    /// The board object a difference stands for, found by its handle on the board the finder
    /// searches (null when that board has none), and the colour of its kind of change (added,
    /// removed, else modified); without colour hatching it is drawn unhatched.
    /// </summary>
    private void GetGraphicsParamsForObjDiff(ICMP_ObjectDifference objectDifference, ICMP_PCBObjectFinder finder,
        ref RT_PCB.IPCB_Primitive primitive, ref uint color, ref RT_PCB.TMaterialHatchStyle hatch)
    {
        primitive = finder?.FindPCBObject(objectDifference.GetHandle()) as RT_PCB.IPCB_Primitive;
        switch (objectDifference.GetChangesKind())
        {
            case TCMP_ChangesKind.Added:
                color = addedColor;
                break;
            case TCMP_ChangesKind.Removed:
                color = removedColor;
                break;
            default:
                color = modifiedColor;
                break;
        }

        if (!UseColorHatching)
        {
            hatch = RT_PCB.TMaterialHatchStyle.hsNone;
        }
    }
}
