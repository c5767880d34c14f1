/*
 * Registers the validators used for PE stackups, each with a transient lifetime; only the layer
 * stack validator is PE-specific, and the stackup and layer validators are the base classes.
 */
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Validation;
using Melnotro.LayerStackManager.Implementation.Validators;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.PEStackup.Services
{
    internal class PEStackupValidatorProvider : ValidatorProvider
    {
        public PEStackupValidatorProvider(IDIContainer container) : base(container)
        {
            this.Configure(config =>
            {
                config.RegisterType<IValidator<IStackup, IStackupDocument>, StackupValidatorBase>(LifetimePolicy.Transient);
                // Layer stacks get the check that at least one PE layer is present.
                config.RegisterType<IValidator<ILayerStack, IStackupDocument>, PELayerStackValidator>(LifetimePolicy.Transient);
                config.RegisterType<IValidator<ILayer, IStackupDocument>, LayerValidatorBase>(LifetimePolicy.Transient);
            });
        }
    }
}
