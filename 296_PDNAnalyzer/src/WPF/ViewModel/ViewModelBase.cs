/*
 * Base view models that raise property-change notifications through ObservableObject, plus a
 * generic variant whose Model property notifies on assignment.
 */
using PDNA.Common;

namespace PDNAnalyzer.WPF.ViewModel
{
    public abstract class ViewModelBase : ObservableObject
    {
        protected ViewModelBase() { }
    }

    public abstract class ViewModelBase<TModel> : ViewModelBase
    {
        TModel model;
        public TModel Model
        {
            get => model;
            set => SetProperty(ref model, value, () => Model);
        }
    }
}
