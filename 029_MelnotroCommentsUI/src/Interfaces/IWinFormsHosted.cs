/*
 * Implemented by types that expose a Windows Forms UserControl as their host.
 */
using System.Windows.Forms;

namespace Melnotro.Comments.UI.Interfaces
{
    public interface IWinFormsHosted
    {
        UserControl HostControl { get; }
    }
}
