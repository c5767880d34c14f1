/*
 * Six editing states of a drawing item; Creation is value 0.
 */
namespace Melnotro.Designer.SystemDesign.Interfaces.Editing
{
    public enum DrawingItemEditingMode
    {
        Creation,
        SelectedItemsEditing,
        ObjectDrag,
        ControlPointDrag,
        ControlDrag,
        Deleting,
    }
}
