using System.Windows;
using System.Windows.Forms.Integration;
using System.Windows.Interop;
using System.Windows.Media;
using Form = System.Windows.Forms.Form;

namespace Melnotro.Edp.Search.Common.View.Utils
{
    public static class WinFormsHostExtensions
    {
        /// <summary>
        /// The Windows Forms form the element is hosted in (through an element host), or null.
        /// </summary>
        public static Form FindWinFormsParentForm(this Visual element)
        {
            var source = element == null ? null : PresentationSource.FromVisual(element) as HwndSource;
            var host = source == null ? null : System.Windows.Forms.Control.FromChildHandle(source.Handle) as ElementHost;
            return host?.FindForm();
        }
    }
}
