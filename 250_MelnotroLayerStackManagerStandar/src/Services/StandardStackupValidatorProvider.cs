/*
 * Registers one validator per stackup element with the container configuration, each validated
 * against an IStackupDocument. The elements are the stackup, layer stack, layer, via span, drill
 * span, impedance profile, transmission line, branch, branch section and branch section stack. The
 * standard stackup maps each validator interface directly to the shared base validator types.
 */
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Validation;
using Melnotro.LayerStackManager.Implementation.Validators;

namespace Melnotro.LayerStackManager.StandardStackup.Services;

internal class StandardStackupValidatorProvider : ValidatorProvider
{
    public StandardStackupValidatorProvider(IDIContainer container) : base(container)
    {
        // Registration runs in the constructor, after the container has been handed to the base
        // provider.
        Configure(config =>
        {
            config.RegisterType<IValidator<IStackup, IStackupDocument>, StackupValidatorBase>();
            config.RegisterType<IValidator<ILayerStack, IStackupDocument>, LayerStackValidatorBase>();
            config.RegisterType<IValidator<ILayer, IStackupDocument>, LayerValidatorBase>();
            config.RegisterType<IValidator<IViaSpan, IStackupDocument>, ViaSpanValidatorBase>();
            config.RegisterType<IValidator<IDrillSpan, IStackupDocument>, DrillSpanValidatorBase>();
            config.RegisterType<IValidator<IImpedanceProfile, IStackupDocument>, ImpedanceProfileValidatorBase>();
            config.RegisterType<IValidator<ITransmissionLine, IStackupDocument>, TransmissionLineValidatorBase>();
            config.RegisterType<IValidator<IBranch, IStackupDocument>, BranchValidatorBase>();
            config.RegisterType<IValidator<IBranchSection, IStackupDocument>, BranchSectionValidatorBase>();
            config.RegisterType<IValidator<IBranchSectionStack, IStackupDocument>, BranchSectionStackValidatorBase>();
        });
    }
}
