/*
 * Stack-wide data shared by the stackup, impedance, via span and drill span entities, which extend
 * it: nullable layer counts and thicknesses, roughness model settings, copper resistance, via
 * plating thickness, ambient temperature and rise, name and symmetry flags. IsPrinted and
 * IsRigidFlex are read-only while IsFlex can be set.
 */
namespace Melnotro.LayerStackManager.Integrations
{
    using Melnotro.Data.Dimensional;
    using Melnotro.Infrastructure.Validation;

    public interface ILayerStackEntity : ILayerStackManagerEntity
    {
        IValidationResult ValidationResult { get; }

        int? ElectricLayersCount { get; }

        int? IsolationLayersCount { get; }

        LengthValue? TotalThickness { get; }

        LengthValue? ElectricLayersThickness { get; }

        LengthValue? IsolationLayersThickness { get; }

        RoughnessModelType RoughnessModelType { get; set; }

        LengthValue RoughnessFactorModelSR { get; set; }

        RelativePercentValue RoughnessFactorModelRF { get; set; }

        ElectricResistanceValue CopperResistance { get; set; }

        LengthValue ViaPlatingThickness { get; set; }

        TemperatureValue AmbientTemperature { get; set; }

        TemperatureValue TemperatureRise { get; set; }

        string StackName { get; set;  }

        bool StackSymmetry { get; set; }

        bool LibraryCompliance { get; set; }

        bool IsPrinted { get; }

        bool IsRigidFlex { get; }

        bool IsFlex { get; set; }
            
        bool IsLayerStackSelected { get; }

        bool ShowMasterStack { get; set; }

    }
}
