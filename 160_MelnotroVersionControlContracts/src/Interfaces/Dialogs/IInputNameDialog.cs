/*
 * Extends IWpfServerDialog with a configurable one-field prompt: title, description, OK and Cancel
 * button captions, and the entered text.
 */
using Melnotro.Dxp.Interfaces;

namespace Melnotro.VersionControl.Contracts.Interfaces.Dialogs
{
    public interface IInputNameDialog : IWpfServerDialog
    {
        string Title { get; set; }
        
        string Description { get; set; }
        
        string OkButton { get; set; }
        
        string CancelButton { get; set; }
        
        string Input { get; set; }
    }
}
