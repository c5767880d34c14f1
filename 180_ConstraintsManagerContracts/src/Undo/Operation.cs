/*
 * Names the two history directions passed when reporting analytics for a modification.
 */
namespace ConstraintsManager.Contracts.Undo;

public enum Operation
{
    Undo,
    Redo
}
