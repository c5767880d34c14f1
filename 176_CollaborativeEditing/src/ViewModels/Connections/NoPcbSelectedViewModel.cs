/*
 * Panel for ViewKind.NoPcbSelected that adds nothing to the inherited learn-more command.
 */
using CollaborativeEditing.Enums;
using CollaborativeEditing.Interfaces;

namespace CollaborativeEditing.ViewModels.Connections;

internal class NoPcbSelectedViewModel : ConnectionBaseViewModel
{
    public NoPcbSelectedViewModel(IRepository repository) : base(repository)
    {
    }

    public override ViewKind Kind => ViewKind.NoPcbSelected;
}
