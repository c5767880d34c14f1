/*
 * Shared base of the editor interfaces: the edited document and a settable editing mode.
 */
namespace Melnotro.LayerStackManager.Services;

public interface IStackupEntityEditor
{
    // Properties
    IStackupDocument Document { get; }

    EditingMode EditingMode { get; }

    // Methods
    void SetEditingMode(EditingMode editingMode);
}
