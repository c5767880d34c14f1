/*
 * Two flags choosing whether drill pairs and impedance profiles are imported.
 */
namespace Melnotro.LayerStackManager.Module.PcbIntegration
{
    public struct ImportSettings
    {
        public bool ImportDrillPairs { get; set; }
        public bool ImportImpedanceProfiles { get; set; }
    }
}
