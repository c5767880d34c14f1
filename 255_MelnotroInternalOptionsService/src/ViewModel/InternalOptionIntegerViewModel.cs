/*
 * Row view model for options the factory maps to "int". It binds the generic base to int and
 * passes the model and repository through.
 */
using Melnotro.InternalOptions.Service.Common;
using Melnotro.InternalOptions.Service.Model;

namespace Melnotro.InternalOptions.Service.ViewModel
{
    /// <summary>
    /// implementation of option with int value type.
    /// </summary>
    public sealed class InternalOptionIntegerViewModel: InternalOptionViewModel<InternalOptionModel<int>, int>
    {
        public InternalOptionIntegerViewModel(InternalOptionModel<int> dataModel, IInternalOptionsRepository repository)
            : base(dataModel, repository)
        {
        }
    }
}
