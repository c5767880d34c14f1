/*
 * Shows windows built by a factory, either modally with the dialog result or modelessly.
 */
using System;
using System.Windows;

namespace Melnotro.License.FrameViews.Services
{
    public interface IUIService
    {
        Boolean? ShowDialog(Func<Window> factory);

        void Show(Func<Window> factory);
    }
}
