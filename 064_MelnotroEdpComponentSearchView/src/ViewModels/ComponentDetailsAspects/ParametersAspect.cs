/*
 * Aspect with no loading of its own. The base UpdateAsync still refreshes the selection and
 * compared items when available, and the internal step just completes with true.
 */
using System.Threading.Tasks;
using Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentDetailsAspects.Base;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentDetailsAspects
{
    public sealed class ParametersAspect : AspectBase
    {
        public ParametersAspect(ISelectedComponentsProvider provider)
            : base(provider, null)
        {
        }

        protected override Task UpdateInternalAsync()
        {
            return Task.FromResult(true);
        }
    }
}
