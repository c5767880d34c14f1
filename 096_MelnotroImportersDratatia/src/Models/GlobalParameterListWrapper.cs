/*
 * Forwards name and value pairs to the global parameter list of the held settings object,
 * unchanged and without checking for duplicates.
 */
using RT_Importer_Dratatia;

namespace Melnotro.Importers.Dratatia.Models;

public class GlobalParameterListWrapper
{
    private IDratatiaAdvSimSettings dratatiaAdvSimSettings;

    public GlobalParameterListWrapper(IDratatiaAdvSimSettings aDratatiaAdvSimSettings)
    {
        dratatiaAdvSimSettings = aDratatiaAdvSimSettings;
    }

    public void AddParameter(string name, string value)
    {
        dratatiaAdvSimSettings.GlobalParameters_AddParameter(name, value);
    }
}
