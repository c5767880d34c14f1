using CollaborativeEditing.Enums;
using CollaborativeEditing.Interfaces;
using SR = CollaborativeEditing.Resources.Resources;

namespace CollaborativeEditing.ViewModels.MergeAndCompare;

/// <summary>The board has local changes not yet saved to the server (its view offers the comparison).</summary>
internal class LocalChangesViewModel : CommitAwareChildViewModel
{
    public LocalChangesViewModel(IRepository repository) : base(repository, SR.ViewModel_ModifiedOnTheServerBy, false)
    {
    }

    public override ViewKind Kind => ViewKind.LocalChanges;
}

/// <summary>The board was changed here and on the server: a conflict to compare and merge.</summary>
internal class ConflictDetectedViewModel : CommitAwareChildViewModel
{
    public ConflictDetectedViewModel(IRepository repository) : base(repository, SR.ViewModel_ModifiedOnTheServerBy, true)
    {
    }

    public override ViewKind Kind => ViewKind.ConflictDetected;
}

/// <summary>The board is out of date and edited here: merging first prevents a conflict.</summary>
internal class ConflictPreventionViewModel : CommitAwareChildViewModel
{
    public ConflictPreventionViewModel(IRepository repository) : base(repository, SR.ViewModel_ModifiedOnTheServerBy, true)
    {
    }

    public override ViewKind Kind => ViewKind.ConflictPrevention;
}
