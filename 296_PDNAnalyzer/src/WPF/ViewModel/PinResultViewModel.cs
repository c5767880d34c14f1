/*
 * Exposes one pin result to the view by storing it as Model at construction.
 */
using PDNA.DataModel;
using PDNA.Services;

namespace PDNAnalyzer.WPF.ViewModel;

public class PinResultViewModel : ViewModelBase<PinObjectResult>
{
    public PinResultViewModel(PinObjectResult pinObjectResult)
    {
        Model = pinObjectResult;
    }
}
