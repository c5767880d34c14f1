/*
 * Write-only access to the noise analysis settings of the held settings object. The frequency
 * sweep, output node and source name are each forwarded directly to the matching call, without
 * checks or a stored copy.
 */
using RT_Importer_Dratatia;

namespace Melnotro.Importers.Dratatia.Models;

public class NoiseAnalysisWrapper
{
    private IDratatiaAdvSimSettings dratatiaAdvSimSettings;

    public NoiseAnalysisWrapper(IDratatiaAdvSimSettings aDratatiaAdvSimSettings)
    {
        dratatiaAdvSimSettings = aDratatiaAdvSimSettings;
    }

    public bool Enabled
    {
        set
        {
            dratatiaAdvSimSettings.Set_NoiseAnalysis_Enabled(value);
        }
    }

    public TSweepType SweepType
    {
        set
        {
            // The enum is passed across as its underlying int value.
            dratatiaAdvSimSettings.Set_NoiseAnalysis_SweepType((int)value);
        }
    }

    public int TestPoints
    {
        set
        {
            dratatiaAdvSimSettings.Set_NoiseAnalysis_TestPoints(value);
        }
    }

    public double StartFreq
    {
        set
        {
            dratatiaAdvSimSettings.Set_NoiseAnalysis_StartFreq(value);
        }
    }

    public double StopFreq
    {
        set
        {
            dratatiaAdvSimSettings.Set_NoiseAnalysis_StopFreq(value);
        }
    }

    /// <summary>
    /// The node and source strings are forwarded as given, with no lookup in the design.
    /// </summary>
    public string OutputNode
    {
        set
        {
            dratatiaAdvSimSettings.Set_NoiseAnalysis_OutputNode(value);
        }
    }

    public string SourceName
    {
        set
        {
            dratatiaAdvSimSettings.Set_NoiseAnalysis_SourceName(value);
        }
    }
}
