using RT_Importer_Dratatia;

namespace Melnotro.Importers.Dratatia.Models;

/// <summary>
/// Groups one wrapper per analysis type. All of them share the single settings object, so a change
/// through any wrapper is seen by every other.
/// </summary>
public class TBaseAdvSimNetlistSettingsWrapper
{
    private IDratatiaAdvSimSettings dratatiaAdvSimSettings;

    public TBaseAdvSimNetlistSettingsWrapper(IDratatiaAdvSimSettings aDratatiaAdvSimSettings)
    {
        dratatiaAdvSimSettings = aDratatiaAdvSimSettings;

        Transient = new TransientAnalysisWrapper(aDratatiaAdvSimSettings);
        SpiceOptions = new SpiceOptionsWrapper(aDratatiaAdvSimSettings);
        PoleZero = new PoleZeroWrapper(aDratatiaAdvSimSettings);
        ACAnalysis = new ACAnalysisWrapper(aDratatiaAdvSimSettings);
        NoiseAnalysis = new NoiseAnalysisWrapper(aDratatiaAdvSimSettings);
        DCSweep = new DCSweepAnalysisWrapper(aDratatiaAdvSimSettings);
        OpPoint = new OperatingPointAnalysisWrapper(aDratatiaAdvSimSettings);
        TempSweep = new TemperatureSweepAnalysisWrapper(aDratatiaAdvSimSettings);
        MonteCarlo = new MonteCarloAnalysisWrapper(aDratatiaAdvSimSettings);
        TransFunc = new TransferFunctionAnalysisWrapper(aDratatiaAdvSimSettings);
        ParamSweep = new ParameterSweepAnalysisWrapper(aDratatiaAdvSimSettings);
        GlobalParameters = new GlobalParameterListWrapper(aDratatiaAdvSimSettings);
    }

    /// <summary>
    /// Gets transient analysis properties
    /// </summary>
    public TransientAnalysisWrapper Transient { get; }

    /// <summary>
    /// Get Spice options wrapper
    /// </summary>
    public SpiceOptionsWrapper SpiceOptions { get; }

    /// <summary>
    /// Get Pole Zero analysis wrapper
    /// </summary>
    public PoleZeroWrapper PoleZero { get; }

    /// <summary>
    /// Get AC analysis wrapper
    /// </summary>
    public ACAnalysisWrapper ACAnalysis { get; }

    /// <summary>
    /// Get Noise analysis wrapper
    /// </summary>
    public NoiseAnalysisWrapper NoiseAnalysis { get; }

    /// <summary>
    /// Get DC sweep analysis wrapper
    /// </summary>
    public DCSweepAnalysisWrapper DCSweep { get; }

    /// <summary>
    /// Get operating point analysis wrapper
    /// </summary>
    public OperatingPointAnalysisWrapper OpPoint { get; }

    /// <summary>
    /// Get temperature sweep analysis wrapper
    /// </summary>
    public TemperatureSweepAnalysisWrapper TempSweep { get; }

    /// <summary>
    /// Get parameter sweep analysis wrapper
    /// </summary>
    public ParameterSweepAnalysisWrapper ParamSweep { get; }

    /// <summary>
    /// Get Monte Carlo analysis wrapper
    /// </summary>
    public MonteCarloAnalysisWrapper MonteCarlo { get; }

    /// <summary>
    /// Get Transfer function analysis wrapper
    /// </summary>
    public TransferFunctionAnalysisWrapper TransFunc { get; }

    /// <summary>
    /// Get global parameter list wrapper
    /// </summary>
    public GlobalParameterListWrapper GlobalParameters { get; }

    /// <summary>
    /// Gets profile ID
    /// </summary>
    public string ProfileId
    {
        get { return dratatiaAdvSimSettings.Get_ProfileId(); }
    }

    public string ProfileName
    {
        get { return dratatiaAdvSimSettings.Get_ProfileName(); }
        set { dratatiaAdvSimSettings.Set_ProfileName(value); }
    }

    /// <summary>
    /// Resets every analysis on the shared object, including values already written through the
    /// wrappers.
    /// </summary>
    internal void SetState_Default()
    {
        dratatiaAdvSimSettings.SetState_Default();
    }

    // Delegated to dratatia
    internal string Export_ToParameters()
    {
        return dratatiaAdvSimSettings.Export_ToParameters();
    }

    // Delegated to dratatia
    internal void Import_FromParameters(string parameters)
    {
        dratatiaAdvSimSettings.Import_FromParameters(parameters);
    }
}
