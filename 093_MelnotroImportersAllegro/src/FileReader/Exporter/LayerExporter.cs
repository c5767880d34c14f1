/*
 * Writes one row for each entry in Board.Layers. Each row holds the sort name, subclass, artwork
 * polarity, use, conductor flag, material values, thickness and layer id.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.FileReader.Exporter;

public class LayerExporter : BaseExporter
{
    public LayerExporter(Board board, string boardFileName = null) : base(board, ResourceAllegro.FileTitle_AllegroLayerView, boardFileName)
    {
    }

    protected override string[] ExporterParameters
        => ["LAYER_SORT", "LAYER_SUBCLASS", "LAYER_ARTWORK", "LAYER_USE", "LAYER_CONDUCTOR", "LAYER_DIELECTRIC_CONSTANT",
            "LAYER_ELECTRICAL_CONDUCTIVITY", "LAYER_MATERIAL", "LAYER_THERMAL_CONDUCTIVITY", "LAYER_THICKNESS", "OBJECT_ID"];

    public override void RunSpecific(StreamWriter writer)
    {
        foreach (var layer in Board.Layers)
        {
            // Polarity applies only to conductor and plane layers; other layer types leave the
            // field empty.
            var artWorkPolarity = layer.LayerType is LayerType.Conductor or LayerType.Plane
                ? layer.IsArtWorkPositive ? "POSITIVE" : "NEGATIVE"
                : null;

            // Layers that are not embedded leave LAYER_USE empty.
            var planeUse = layer.IsEmbedded ? "EMBEDDED_PLANE" : null;

            // The field after the material name stays empty for LAYER_THERMAL_CONDUCTIVITY.
            // Electrical conductivity is written in G0 format with a mho/cm suffix, and the
            // dielectric constant goes through FormatMils.
            writer.WriteLine(
                $"S!{GetLayerSortName(layer)}!{layer.Name}!{artWorkPolarity}!{planeUse}!{GetConductiveAsYesNo(layer)}!{FormatMils(layer.DielectricConstant)}!{layer.ElectricalConductivity:G0} mho/cm!{layer.MaterialName}!!{GetMilSuffixedThickness(layer)}!{layer.LayerId}!");
        }
    }
}
