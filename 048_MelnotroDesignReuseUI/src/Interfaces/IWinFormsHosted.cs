using System.Windows.Forms.Integration;

namespace Melnotro.DesignReuse.UI.Interfaces
{
    /// <summary>
    /// A WPF view that hands a Windows Forms panel the host control holding it.
    /// </summary>
    public interface IWinFormsHosted
    {
        ElementHost HostControl { get; }
    }
}
