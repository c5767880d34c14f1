/*
 * Access to the temperature sweep settings of the held settings object. The start, stop and step
 * values are forwarded unchecked.
 */
using RT_Importer_Dratatia;

namespace Melnotro.Importers.Dratatia.Models;

public class TemperatureSweepAnalysisWrapper
{
    private IDratatiaAdvSimSettings dratatiaAdvSimSettings;

    public TemperatureSweepAnalysisWrapper(IDratatiaAdvSimSettings aDratatiaAdvSimSettings)
    {
        dratatiaAdvSimSettings = aDratatiaAdvSimSettings;
    }

    public bool Enabled
    {
        // The only readable property here; its value comes from the settings object, not from a
        // stored copy.
        get { return dratatiaAdvSimSettings.Get_TempSweep_Enabled(); }
        set { dratatiaAdvSimSettings.Set_TempSweep_Enabled(value); }
    }

    public double StartTemp
    {
        set
        {
            dratatiaAdvSimSettings.Set_TempSweep_StartTemp(value);
        }
    }

    public double StopTemp
    {
        set
        {
            dratatiaAdvSimSettings.Set_TempSweep_StopTemp(value);
        }
    }

    public double StepTemp
    {
        set
        {
            dratatiaAdvSimSettings.Set_TempSweep_StepTemp(value);
        }
    }
}
