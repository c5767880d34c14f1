/*
 * Implemented by any type that exposes its selected pin names as an observable collection.
 */
using Melnotro.Controls.Wpf;

namespace Melnotro.Edp.UI.Interfaces
{
    public interface ISelectedPinsHost
    {
        ObservableCollectionEx<string> SelectedPins { get; }
    }
}
