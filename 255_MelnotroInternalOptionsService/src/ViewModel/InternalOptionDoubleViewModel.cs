/*
 * Row view model for options the factory maps to "double". It binds the generic base to double and
 * passes the model and repository through.
 */
using Melnotro.InternalOptions.Service.Common;
using Melnotro.InternalOptions.Service.Model;

namespace Melnotro.InternalOptions.Service.ViewModel
{
    /// <summary>
    /// implementation of option with double value type.
    /// </summary>
    public sealed class InternalOptionDoubleViewModel : InternalOptionViewModel<InternalOptionModel<double>, double>
    {
        public InternalOptionDoubleViewModel(InternalOptionModel<double> dataModel, IInternalOptionsRepository repository)
            : base(dataModel, repository)
        {
        }
    }
}
