/*
 * Property key constants for dielectric constant, loss tangent and frequency.
 */
namespace Melnotro.LayerStackManager.LayerSchema
{
    public static class DielectricLayerProperties
    {
        public const string DielectricConstant = "DielectricConstant";
        public const string LossTangent = "LossTangent";
        public const string Frequency = "Frequency";
    }
}
