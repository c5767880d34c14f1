/*
 * Registers the stackup-wide values compared after the base properties. Numeric metadata goes
 * through MathHelper.ToStringInvariant, so the stored text does not follow the current culture.
 * Most values pass one of the parent's unit converters: nano-ohm resistivity, mil, Celsius or mm.
 */
namespace TeldeZa.Pcb.Comparison.Objects;

using TeldeZa.Contracts;
using TeldeZa.Helpers;
using TeldeZa.Pcb.Types;

using RT_PCB;

internal partial class PcbStackupComparer<TObj>
    where TObj : PcbStackupDescription
{
    public override void RegisterProperties()
    {
        base.RegisterProperties();

        // The entry is labelled CopperResistivity but reads CopperResistance and formats it with
        // the resistivity converter.
        RegisterProperty(
            "CopperResistivity",
            obj => obj.CopperResistance,
            converter: Parent.PcbNOhmResistivityValueConverter,
            getPropertyMetadataFunc: obj => MathHelper.ToStringInvariant(obj.CopperResistance));

        RegisterProperty(
            "ViaPlatingThickness",
            obj => obj.ViaPlatingThickness_mil,
            converter: Parent.PcbMilValueConverter,
            getPropertyMetadataFunc: obj => MathHelper.ToStringInvariant(obj.ViaPlatingThickness_mil));

        // Ambient temperature and temperature rise share the Celsius converter.
        RegisterProperty(
            "AmbientTemperature",
            obj => obj.AmbientTemperature,
            converter: Parent.PcbCelsiusTemperatureValueConverter,
            getPropertyMetadataFunc: obj => MathHelper.ToStringInvariant(obj.AmbientTemperature));

        RegisterProperty(
            "TemperatureRise",
            obj => obj.TemperatureRise,
            converter: Parent.PcbCelsiusTemperatureValueConverter,
            getPropertyMetadataFunc: obj => MathHelper.ToStringInvariant(obj.TemperatureRise));

        RegisterProperty(
            "SurfaceRoughness",
            obj => obj.SurfaceRoughness,
            converter: Parent.PcbMmValueConverter,
            getPropertyMetadataFunc: obj => MathHelper.ToStringInvariant(obj.SurfaceRoughness));

        // RoughnessFactor is registered without a converter, so only its invariant string is
        // stored as metadata.
        RegisterProperty(
            "RoughnessFactor",
            obj => obj.RoughnessFactor,
            getPropertyMetadataFunc: obj => MathHelper.ToStringInvariant(obj.RoughnessFactor));

        // This entry's name contains a dot. Its metadata is the ToString of the model type, and it
        // is converted by the parent's own roughness model converter.
        RegisterProperty(
            "Roughness.ModelType",
            obj => obj.RoughnessModelType,
            converter: Parent.RoughnessModelTypeConverter,
            getPropertyMetadataFunc: obj => obj.RoughnessModelType.ToString());
    }
}
