/*
 * Panel for ViewKind.UpToDate, with no state or commands of its own.
 */
using CollaborativeEditing.Enums;

namespace CollaborativeEditing.ViewModels.MergeAndCompare;

internal class UpToDateViewModel : ChildItemViewModel
{
    public override ViewKind Kind => ViewKind.UpToDate;
}
