/*
 * Row view model for options the factory maps to "string". It binds the generic base to string and
 * passes the model and repository through.
 */
using Melnotro.InternalOptions.Service.Common;
using Melnotro.InternalOptions.Service.Model;

namespace Melnotro.InternalOptions.Service.ViewModel
{
    /// <summary>
    /// view model for option with string type value.
    /// </summary>
    public sealed class InternalOptionStringViewModel : InternalOptionViewModel<InternalOptionModel<string>, string>
    {
        public InternalOptionStringViewModel(InternalOptionModel<string> dataModel, IInternalOptionsRepository repository)
            : base(dataModel, repository)
        {
        }
    }
}
