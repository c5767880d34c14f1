/*
 * Dialog view model whose only added member is a settable NewLabel string.
 */
using Melnotro.Dxp.Classes.Wpf;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    public interface IQueryLabelViewModel : IDialogViewModel
    {
        string NewLabel { get; set; }
    }
}
