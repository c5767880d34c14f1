using Melnotro.Data.Dimensional;

namespace Melnotro.MaterialLibrary.Settings
{
    /// <summary>What the material library window keeps between runs: the units and precision values are shown in.</summary>
    public class MaterialLibrarySettings
    {
        public DimPreferences DimPreferences { get; set; }
    }
}
