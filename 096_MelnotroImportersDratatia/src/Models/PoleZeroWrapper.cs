/*
 * Forwards only the pole-zero enable flag to the held settings object.
 */
using RT_Importer_Dratatia;

namespace Melnotro.Importers.Dratatia.Models;

public class PoleZeroWrapper
{
    private IDratatiaAdvSimSettings dratatiaAdvSimSettings;

    public PoleZeroWrapper(IDratatiaAdvSimSettings aDratatiaAdvSimSettings)
    {
        dratatiaAdvSimSettings = aDratatiaAdvSimSettings;
    }

    public bool Enabled
    {
        set { dratatiaAdvSimSettings.Set_PoleZero_Enabled(value); }
    }
}
