/*
 * Exposes read-only copy, paste and cut commands for values, which a view can bind to.
 */
namespace Melnotro.VariantManager.UI.ViewModels.Common
{
    using System.Windows.Input;

    public interface ICopyPasteViewModel
    {
        ICommand CopyValuesCommand { get; }

        ICommand PasteValuesCommand { get; }

        ICommand CutValuesCommand { get; }
    }
}
