using Melnotro.Data.Dimensional;

namespace Melnotro.LayerStackManager.Services;

/// <summary>
/// Represents default settings for constructing a stackup model.
/// </summary>
public static class StackupDefaultSettings
{
    /// <summary>
    /// Gets the surface roughness calculation model.
    /// </summary>
    /// <value>The roughness model type.</value>
    public static RoughnessModelType RoughnessModelType { get; } = RoughnessModelType.NoRoughness;

    /// <summary>
    /// Gets the minimum roughness factor calculation model.
    /// </summary>
    /// <value>The minimum roughness factor model.</value>
    public static LengthValue MinimumRoughnessFactorModelSR { get; } = new LengthValue(0, LengthUnit.Micrometre);

    /// <summary>
    /// Gets the roughness factor calculation model.
    /// </summary>
    /// <value>The roughness factor model.</value>
    public static RelativePercentValue RoughnessFactorModelRF { get; } = new RelativePercentValue(1);

    /// <summary>
    /// Gets the standard copper resistance used for roughness calculation.
    /// </summary>
    public static ElectricResistanceValue CopperResistance { get; } = new ElectricResistanceValue(17.24, ElectricResistanceUnit.NanoohmMeter);

    /// <summary>
    /// Gets the vias plating thickness.
    /// </summary>
    public static LengthValue ViaPlatingThickness { get; } = new LengthValue(0.6, LengthUnit.Mil);

    /// <summary>
    /// Gets the ambient temperature.
    /// </summary>
    public static TemperatureValue AmbientTemperature { get; } = new TemperatureValue(20, TemperatureUnit.Celsius);

    /// <summary>
    /// Gets the temperature rise.
    /// </summary>
    public static TemperatureValue TemperatureRise { get; } = new TemperatureValue(50, TemperatureUnit.Celsius);
}
