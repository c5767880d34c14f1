/*
 * Delegate that reports a reuse-items provider has finished loading, with a success flag and error
 * text.
 */
using Melnotro.DesignReuse.Contracts.Interfaces.DataProviders;

namespace Melnotro.DesignReuse.Contracts.Callbacks
{
    public delegate void ReuseItemsProviderDataLoadedCallback(IReuseItemsProvider dataProvider, bool isSuccess, string errorMessage);
}
