/*
 * Forwards the operating point enable flag to the held settings object; nothing else is exposed.
 */
using RT_Importer_Dratatia;

namespace Melnotro.Importers.Dratatia.Models;

public class OperatingPointAnalysisWrapper
{
    private IDratatiaAdvSimSettings dratatiaAdvSimSettings;

    public OperatingPointAnalysisWrapper(IDratatiaAdvSimSettings aDratatiaAdvSimSettings)
    {
        dratatiaAdvSimSettings = aDratatiaAdvSimSettings;
    }

    public bool Enabled
    {
        set { dratatiaAdvSimSettings.Set_OpPoint_Enabled(value); }
    }
}
