/*
 * Groups check-settings items in one observable collection, created in the constructor so it is
 * never null and bindings see additions and removals.
 */
using System.Collections.ObjectModel;

using Melnotro.ActiveBOM.Server.Common;
using Melnotro.GarneZa.Server.ViewModels.Checking;

namespace Melnotro.ActiveBOM.Server.ViewModels.Checking;
public class CheckSettingsAbstractItemViewModel : ViewModelBase
{
    public CheckSettingsAbstractItemViewModel()
    {
        Items = new ObservableCollection<CheckSettingsItemViewModel>();
    }

    public ObservableCollection<CheckSettingsItemViewModel> Items { get; }
}
