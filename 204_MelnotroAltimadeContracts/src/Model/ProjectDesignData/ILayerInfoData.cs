/*
 * One layer of the board stack-up with its number, name, type, thickness and material properties;
 * most material values are strings, not numbers.
 */
using Melnotro.Altimade.Contracts.Enums;

namespace Melnotro.Altimade.Contracts.Model.ProjectDesignData
{
    public interface ILayerInfoData
    {
        /// <summary>
        /// Nullable, so a layer can carry no number at all.
        /// </summary>
        int? Number { get; }
        string Name { get; }
        string Material { get; }
        string MaterialLossTangent { get; }
        string MaterialFrequency { get; }
        string MaterialGlassTransTemp { get; }
        string MaterialSolid { get; }
        string DielectricConstant { get; }
        string CopperWeight { get; }
        string Process { get; }
        string ComponentPlacement { get; }
        string Color { get; }
        string TypeName { get; }
        /// <summary>
        /// Type is the enum; TypeName above holds a separate string.
        /// </summary>
        LayerType Type { get; }
        int Thickness { get; }
    }
}
