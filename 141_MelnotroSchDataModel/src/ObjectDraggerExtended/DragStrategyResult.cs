/*
 * Immutable flags that EvaluateSelectionBeforeDrag returns, telling the controller whether to
 * rerun its drag strategies.
 */
namespace Melnotro.Sch.DataModel.ObjectDraggerExtended;

public readonly struct DragStrategyResult(bool isSingleDrag, bool isSelectionChanged, bool isFirstDrag)
{
    public readonly bool IsSingleDrag = isSingleDrag;
    public readonly bool IsSelectionChanged = isSelectionChanged;
    public readonly bool IsFirstDrag = isFirstDrag;
}
