using CollaborativeEditing.ViewModels.Changes;
using CollaborativeEditing.ViewModels.MergeAndCompare;

namespace CollaborativeEditing.ViewModels.Stubs;

/// <summary>
/// Rows of the comparison tree that are no change: they show a part of the panel (the
/// revision's commit information, the state switch, the conflicts' status) in the tree's flow,
/// bound to the panel.
/// </summary>
public abstract class TreeStubViewModel : BaseChangeViewModel
{
    protected TreeStubViewModel(MergeAndComparePanelViewModel panel)
    {
        Panel = panel;
    }

    public MergeAndComparePanelViewModel Panel { get; }

    public override bool IsLastLevel => true;
}

/// <summary>The compared revision's commit information, first row of the changes.</summary>
public class CommitInfoTreeStubViewModel : TreeStubViewModel
{
    public CommitInfoTreeStubViewModel(MergeAndComparePanelViewModel panel) : base(panel)
    {
    }
}

/// <summary>The switch between the state before and after, below the changes.</summary>
public class ShowStatePanelTreeStubViewModel : TreeStubViewModel
{
    public ShowStatePanelTreeStubViewModel(MergeAndComparePanelViewModel panel) : base(panel)
    {
    }
}

/// <summary>The conflicts' status and resolve choice, above the conflicts.</summary>
public class ConflictStatusTreeStubViewModel : TreeStubViewModel
{
    public ConflictStatusTreeStubViewModel(MergeAndComparePanelViewModel panel) : base(panel)
    {
    }
}

/// <summary>An empty row between the status and the conflicts.</summary>
public class EmptyTreeStubViewModel : TreeStubViewModel
{
    public EmptyTreeStubViewModel() : base(null)
    {
    }
}
