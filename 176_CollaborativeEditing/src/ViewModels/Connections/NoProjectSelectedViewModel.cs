/*
 * Panel for ViewKind.None that uses only the learn-more command it inherits.
 */
using CollaborativeEditing.Enums;
using CollaborativeEditing.Interfaces;

namespace CollaborativeEditing.ViewModels.Connections;

internal class NoProjectSelectedViewModel : ConnectionBaseViewModel
{
    public NoProjectSelectedViewModel(IRepository repository) : base(repository)
    {
    }

    public override ViewKind Kind => ViewKind.None;
}
