/*
 * Write-only access to the parameter sweep settings of the held settings object. The sweep
 * variable and its start, stop and step values are forwarded directly, unchecked.
 */
using RT_Importer_Dratatia;

namespace Melnotro.Importers.Dratatia.Models;

public class ParameterSweepAnalysisWrapper
{
    private IDratatiaAdvSimSettings dratatiaAdvSimSettings;

    public ParameterSweepAnalysisWrapper(IDratatiaAdvSimSettings aDratatiaAdvSimSettings)
    {
        dratatiaAdvSimSettings = aDratatiaAdvSimSettings;
    }

    public bool Enabled
    {
        set
        {
            dratatiaAdvSimSettings.Set_ParamSweep_Enabled(value);
        }
    }

    /// <summary>
    /// The variable name is passed through as given, including null or empty.
    /// </summary>
    public string PrimarySweepVar
    {
        set
        {
            dratatiaAdvSimSettings.Set_ParamSweep_PrimarySweepVar(value);
        }
    }

    public double PrimaryStart
    {
        set
        {
            dratatiaAdvSimSettings.Set_ParamSweep_PrimaryStart(value);
        }
    }

    public double PrimaryStop
    {
        set
        {
            dratatiaAdvSimSettings.Set_ParamSweep_PrimaryStop(value);
        }
    }

    public double PrimaryStep
    {
        set
        {
            dratatiaAdvSimSettings.Set_ParamSweep_PrimaryStep(value);
        }
    }
}
