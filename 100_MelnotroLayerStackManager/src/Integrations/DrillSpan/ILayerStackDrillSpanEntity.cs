/*
 * Drill span entity: name, start and stop layer ids, symmetry flags with a reason string,
 * validation results and the conductive layers offered as start and stop choices.
 */
namespace Melnotro.LayerStackManager.Integrations.DrillSpan
{
    using System;

    using Melnotro.LayerStackManager.Module.IppIntegration.Adapters;
    using Melnotro.Infrastructure.Validation;

    public interface ILayerStackDrillSpanEntity : ILayerStackEntity
    {
        bool IsDrillSpanSelected { get; }

        string Name { get; set; }

        Guid? StartLayerId { get; set; }

        Guid? StopLayerId { get; set; }

        bool IsSymmetric { get; set; }
        bool CanBeSymmetric { get; set; }
        string CanNotBeSymmetricReason { get; set; }

        IValidationResult DrillSpanValidationResults { get; }

        ConductiveLayerItem[] AvailableDrillSpanStartStopLayers { get; }
    }
}
