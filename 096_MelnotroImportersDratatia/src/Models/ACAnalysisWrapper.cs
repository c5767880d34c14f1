/*
 * Write-only access to the AC analysis settings of the held settings object. Each setter forwards
 * its value straight to the matching call, with no checks and no stored copy.
 */
using RT_Importer_Dratatia;

namespace Melnotro.Importers.Dratatia.Models;

public class ACAnalysisWrapper
{
    private IDratatiaAdvSimSettings dratatiaAdvSimSettings;

    public ACAnalysisWrapper(IDratatiaAdvSimSettings aDratatiaAdvSimSettings)
    {
        dratatiaAdvSimSettings = aDratatiaAdvSimSettings;
    }

    public bool Enabled
    {
        set
        {
            dratatiaAdvSimSettings.Set_ACAnalysis_Enabled(value);
        }
    }

    public TSweepType SweepType
    {
        set
        {
            // The enum is passed across as its underlying int value.
            dratatiaAdvSimSettings.Set_ACAnalysis_SweepType((int)value);
        }
    }

    public int TestPoints
    {
        set
        {
            dratatiaAdvSimSettings.Set_ACAnalysis_TestPoints(value);
        }
    }

    public double StartFreq
    {
        set
        {
            dratatiaAdvSimSettings.Set_ACAnalysis_StartFreq(value);
        }
    }

    public double StopFreq
    {
        set
        {
            dratatiaAdvSimSettings.Set_ACAnalysis_StopFreq(value);
        }
    }
}
