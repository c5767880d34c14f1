/*
 * Access to the transient analysis settings of the held settings object. Each setter forwards its
 * value directly, unchecked. Only the stop time and maximum step can be read back, and they are
 * fetched from the settings object on each read.
 */
using RT_Importer_Dratatia;

namespace Melnotro.Importers.Dratatia.Models;

public class TransientAnalysisWrapper
{
    private IDratatiaAdvSimSettings dratatiaAdvSimSettings;

    public TransientAnalysisWrapper(IDratatiaAdvSimSettings aDratatiaAdvSimSettings)
    {
        dratatiaAdvSimSettings = aDratatiaAdvSimSettings;
    }

    public bool Enabled
    {
        set
        {
            dratatiaAdvSimSettings.Set_Transient_Enabled(value);
        }
    }

    public bool AlwaysSetDefaults
    {
        set
        {
            dratatiaAdvSimSettings.Set_Transient_AlwaysSetDefaults(value);
        }
    }

    public bool UseInitialConditions
    {
        set
        {
            dratatiaAdvSimSettings.Set_Transient_UseInitialConditions(value);
        }
    }

    public double StartTime
    {
        set
        {
            dratatiaAdvSimSettings.Set_Transient_StartTime(value);
        }
    }

    public double StopTime
    {
        // The getter asks the settings object each time, so it reflects values set elsewhere too.
        get { return dratatiaAdvSimSettings.Get_Transient_StopTime(); }
        set
        {
            dratatiaAdvSimSettings.Set_Transient_StopTime(value);
        }
    }

    public double MaxStepTime
    {
        get { return dratatiaAdvSimSettings.Get_Transient_MaxStepTime(); }
        set
        {
            dratatiaAdvSimSettings.Set_Transient_MaxStepTime(value);
        }
    }

    public double StepTime
    {
        set
        {
            dratatiaAdvSimSettings.Set_Transient_StepTime(value);
        }
    }

    /// <summary>
    /// The Fourier flag, fundamental frequency and harmonic count are forwarded independently; this
    /// class does not link them.
    /// </summary>
    public bool FourierEnabled
    {
        set
        {
            dratatiaAdvSimSettings.Set_Transient_FourierEnabled(value);
        }
    }

    public double FourierFundFreq
    {
        set
        {
            dratatiaAdvSimSettings.Set_Transient_FourierFundFreq(value);
        }
    }

    public int FourierNumHarmonics
    {
        set
        {
            dratatiaAdvSimSettings.Set_Transient_FourierNumHarmonics(value);
        }
    }
}
