using Melnotro.Dxp.Classes.Wpf;

namespace Melnotro.VersionControl.Contracts.Interfaces.ViewModels
{
    /// <summary>
    /// Backs the name input window: its caption, prompt, button texts and the name entered.
    /// </summary>
    public interface IInputNameViewModel : IDialogViewModel
    {
        string Title { get; set; }

        string Description { get; set; }

        string OkButton { get; set; }

        string CancelButton { get; set; }

        string Input { get; set; }
    }
}
