/*
 * Holds a message string and an arbitrary icon object, both fixed at construction and exposed
 * read-only.
 */
using Melnotro.Controls.Wpf.Dialogs;

namespace Melnotro.Melmedex.Collaboration.Panel.ViewModels;

internal class InvitationResultViewModel : ViewModelBase
{
    public InvitationResultViewModel(object icon, string message)
    {
        Message = message;
        Icon = icon;
    }

    public string Message { get; }

    public object Icon { get; }
}
