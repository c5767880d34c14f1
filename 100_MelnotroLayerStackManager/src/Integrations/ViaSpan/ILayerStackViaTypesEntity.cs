/*
 * Via span entity: name, via type, start and stop layer ids, symmetry flags with a reason string,
 * validation results, and the via types and conductive layers offered as choices.
 */
namespace Melnotro.LayerStackManager.Integrations.ViaSpan
{
    using System;

    using Melnotro.LayerStackManager.Module.IppIntegration.Adapters;
    using Melnotro.Infrastructure.Validation;

    public interface ILayerStackViaTypesEntity : ILayerStackEntity
    {
        bool IsViaSpanSelected { get; }

        string Name { get; set; }
        new bool CanEdit { get; set; }
        ViaSpanType ViaType { get; set; }
        Guid? StartLayerId { get; set; }
        Guid? StopLayerId { get; set; }
        bool IsSymmetric { get; set; }
        bool CanBeSymmetric { get; set; }
        string CanNotBeSymmetricReason { get; set; }

        IValidationResult ViaSpanValidationResults { get; }
            
        ViaSpanItem[] AvailableViaTypes { get; }
        ConductiveLayerItem[] AvailableViaSpanStartStopLayers { get; }
    }
}
