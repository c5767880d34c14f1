/*
 * Lists the selection modes, from no selection to a read-only selection.
 */
namespace Melnotro.Sch.Painter;

public enum SelectionState
{
    None,
    FirstSelected,
    MultiSelected,
    VerticesSelected,
    ReadOnlySelected,
}
