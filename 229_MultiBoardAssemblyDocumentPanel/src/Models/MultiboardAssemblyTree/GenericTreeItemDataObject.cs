/*
 * Holds the state of one assembly tree node: its own id, a parent link, the id of the source
 * object it stands for, and three flags. Changes to the locked and visible flags are forwarded to
 * the object state controller, keyed by SourceId. Selection stays local to this object.
 */
using System;
using Melnotro.Designer.MultiBoardAssembly.Contracts;
using RT_MBA.Controller;

namespace MultiBoardAssembly.DocumentPanel.Models.MultiboardAssemblyTree;

public class GenericTreeItemDataObject : IDataObject
{
    public string Name { get; set; }
    public Guid Id { get; set; } = Guid.NewGuid();
    public Guid ParentId { get; set; } = Guid.Empty;
    public Guid SourceId { get; set; } = Guid.Empty;
    public IMBA_ObjectStateController ObjectStateController { get; set; }
    public IMBA_SelectionController SelectionController { get; set; }
    public IMBA_DocumentController DocumentController { get; set; }

    private bool isLocked;
    public virtual bool IsLocked
    {
        get => isLocked;
        set
        {
            // Setting the same value returns early, so no redundant update reaches the controller.
            // With no controller assigned, the flag changes only locally.
            if (isLocked == value)
                return;

            isLocked = value;
            ObjectStateController?.SetState(SourceId, TMBAObjectStateKind.MBA_OSC_IS_LOCKED, isLocked);
        }
    }

    private bool isVisible = true;
    public virtual bool IsVisible
    {
        get => isVisible;
        set
        {
            if (isVisible == value)
                return;

            isVisible = value;
            ObjectStateController?.SetState(SourceId, TMBAObjectStateKind.MBA_OSC_IS_VISIBLE, isVisible);
        }
    }

    private bool isSelected;
    public virtual bool IsSelected
    {
        get => isSelected;
        set
        {
            if (isSelected == value)
                return;

            // Unlike the other two flags, selection is not pushed to any controller.
            isSelected = value;
        }
    }
}
