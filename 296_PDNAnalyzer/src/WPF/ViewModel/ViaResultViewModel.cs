/*
 * Exposes one via result to the view, stored as Model at construction.
 */
using PDNA.DataModel;
using PDNA.Services;

namespace PDNAnalyzer.WPF.ViewModel;

public class ViaResultViewModel : ViewModelBase<ViaResult>
{
    public ViaResultViewModel(ViaResult viaResultItem)
    {
        Model = viaResultItem;
    }
}
