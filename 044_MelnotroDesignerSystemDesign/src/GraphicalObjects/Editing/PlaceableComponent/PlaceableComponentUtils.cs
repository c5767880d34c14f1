/*
 * Helpers for schematic components: hiding a component's designator, comment and pins, enumerating
 * its direct pins and computing its bounding rectangle in page units.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.PlaceableComponent;

using System.Collections.Generic;
using System.Windows;
using Melnotro.Designer.SystemDesign.Helpers;
using Basic;
using Rt_Schematic;

public static class PlaceableComponentUtils
{
    /// <summary>
    /// Divides schematic integer coordinates by 100,000, so 250,000 becomes 2.5.
    /// </summary>
    private static double ConvertCoordinates(int value)
    {
        return value / 100_000d;
    }

    public static void HideParametersAndPins(ISch_Component schComponent)
    {
        schComponent.GetState_SchDesignator().SetState_IsHidden(true);
        schComponent.GetState_SchComment().SetState_IsHidden(true);
        GetPins(schComponent).Foreach(pin => pin.SetState_IsHidden(true));
    }

    /// <summary>
    /// Returns a lazy sequence, so the iterator is created only when enumeration starts and
    /// destroyed in finally when it finishes or is disposed. The filter keeps pins on the first
    /// level only, and the loop stops when the iterator returns something that is not an ISch_Pin.
    /// </summary>
    public static IEnumerable<ISch_Pin> GetPins(ISch_Component schComponent)
    {
        var it = schComponent.SchIterator_Create();
        try
        {
            TObjectSet Filter_ObjSet = new TObjectSet(TObjectId.ePin);
            it.AddFilter_ObjectSet(ref Filter_ObjSet);
            it.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);

            ISch_Pin schPin = it.FirstSchObject() as ISch_Pin;
            while (schPin != null)
            {
                yield return schPin;
                schPin = it.NextSchObject() as ISch_Pin;
            }
        }
        finally
        {
            schComponent.SchIterator_Destroy(ref it);
        }
    }

    /// <summary>
    /// Both corners of the full bounding rectangle are converted, and the Rect built from the two
    /// points covers both whatever their order.
    /// </summary>
    public static Rect CalcRect(ISch_Component schComponent)
    {
        TCoordRect rect = schComponent.BoundingRectangle_Full();

        Point leftTop = new Point(ConvertCoordinates(rect.Location1.X), ConvertCoordinates(rect.Location1.Y));
        Point rightBottom = new Point(ConvertCoordinates(rect.Location2.X), ConvertCoordinates(rect.Location2.Y));

        return new Rect(leftTop, rightBottom);
    }
}
