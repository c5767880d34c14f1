/*
 * Sets SPICE options by name on the held settings object, forwarding each name and value pair
 * unchanged.
 */
using RT_Importer_Dratatia;

namespace Melnotro.Importers.Dratatia.Models;

public class SpiceOptionsWrapper
{
    private IDratatiaAdvSimSettings dratatiaAdvSimSettings;

    public SpiceOptionsWrapper(IDratatiaAdvSimSettings aDratatiaAdvSimSettings)
    {
        dratatiaAdvSimSettings = aDratatiaAdvSimSettings;
    }

    public void SetOptionValueByName(string name, string value)
    {
        dratatiaAdvSimSettings.SpiceOptions_SetOptionValueByName(name, value);
    }
}
