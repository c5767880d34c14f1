/*
 * Extends IWpfServerDialog with one settable string that holds a new label.
 */
using Melnotro.Dxp.Interfaces;

namespace Melnotro.VersionControl.Contracts.Interfaces.Dialogs
{
    public interface IQueryLabelDialog : IWpfServerDialog
    {
        string NewLabel { get; set; }
    }
}
