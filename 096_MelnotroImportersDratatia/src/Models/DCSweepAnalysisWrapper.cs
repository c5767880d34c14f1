/*
 * Write-only access to the DC sweep settings of the held settings object, for a primary sweep and
 * an optional secondary one. Each setter forwards its value unchanged, with no checks on names,
 * ranges or step signs.
 */
using RT_Importer_Dratatia;

namespace Melnotro.Importers.Dratatia.Models;

public class DCSweepAnalysisWrapper
{
    private IDratatiaAdvSimSettings dratatiaAdvSimSettings;

    public DCSweepAnalysisWrapper(IDratatiaAdvSimSettings aDratatiaAdvSimSettings)
    {
        dratatiaAdvSimSettings = aDratatiaAdvSimSettings;
    }

    public bool Enabled
    {
        set
        {
            dratatiaAdvSimSettings.Set_DCSweep_Enabled(value);
        }
    }

    /// <summary>
    /// Both name properties are passed through as given, including null.
    /// </summary>
    public string PrimaryName
    {
        set
        {
            dratatiaAdvSimSettings.Set_DCSweep_PrimaryName(value);
        }
    }

    public double PrimaryStart
    {
        set
        {
            dratatiaAdvSimSettings.Set_DCSweep_PrimaryStart(value);
        }
    }

    public double PrimaryStop
    {
        set
        {
            dratatiaAdvSimSettings.Set_DCSweep_PrimaryStop(value);
        }
    }

    public double PrimaryStep
    {
        set
        {
            dratatiaAdvSimSettings.Set_DCSweep_PrimaryStep(value);
        }
    }

    /// <summary>
    /// This class does not tie the secondary values to this flag; they are forwarded whenever they
    /// are set.
    /// </summary>
    public bool SecondaryEnabled
    {
        set
        {
            dratatiaAdvSimSettings.Set_DCSweep_SecondaryEnabled(value);
        }
    }

    public string SecondaryName
    {
        set
        {
            dratatiaAdvSimSettings.Set_DCSweep_SecondaryName(value);
        }
    }

    public double SecondaryStart
    {
        set
        {
            dratatiaAdvSimSettings.Set_DCSweep_SecondaryStart(value);
        }
    }

    public double SecondaryStop
    {
        set
        {
            dratatiaAdvSimSettings.Set_DCSweep_SecondaryStop(value);
        }
    }

    public double SecondaryStep
    {
        set
        {
            dratatiaAdvSimSettings.Set_DCSweep_SecondaryStep(value);
        }
    }
}
