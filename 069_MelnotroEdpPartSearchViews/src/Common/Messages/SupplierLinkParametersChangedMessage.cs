/*
 * Immutable message carrying the parameter set provider whose supplier link parameters changed, as
 * given at construction.
 */
namespace Melnotro.Edp.PartSearch.Views.Common.Messages
{
    public class SupplierLinkParametersChangedMessage
    {
        public IParameterSetProvider Provider { get; }
        
        public SupplierLinkParametersChangedMessage(IParameterSetProvider provider)
        {
            Provider = provider;
        }
    }
}
