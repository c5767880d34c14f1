/*
 * Write-only access to the Monte Carlo settings of the held settings object. Each setter forwards
 * its value directly, and the run count and seed are not range-checked here.
 */
using RT_Importer_Dratatia;

namespace Melnotro.Importers.Dratatia.Models;

public class MonteCarloAnalysisWrapper
{
    private IDratatiaAdvSimSettings dratatiaAdvSimSettings;

    public MonteCarloAnalysisWrapper(IDratatiaAdvSimSettings aDratatiaAdvSimSettings)
    {
        dratatiaAdvSimSettings = aDratatiaAdvSimSettings;
    }

    public bool Enabled
    {
        set { dratatiaAdvSimSettings.Set_MonteCarlo_Enabled(value); }
    }

    public TDistributionType DistType
    {
        set
        {
            // The distribution enum is passed across as its underlying int value.
            dratatiaAdvSimSettings.Set_MonteCarlo_DistType((int)value);
        }
    }

    public int NoRuns
    {
        set
        {
            dratatiaAdvSimSettings.Set_MonteCarlo_NoRuns(value);
        }
    }

    public int Seed
    {
        set
        {
            dratatiaAdvSimSettings.Set_MonteCarlo_Seed(value);
        }
    }
}
