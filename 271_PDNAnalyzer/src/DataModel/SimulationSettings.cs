/*
 * Holds the simulation inputs: conductor material and temperatures, via sizes and current limits,
 * current density limits, mesh size and a flag for skipping ground, with defaults set in the
 * constructor. BaseTemperature and BaseConductivity return fixed values for the two copper sources
 * and the custom fields for any other source. WorkConductivity combines them with the working
 * temperature and the compensation factor.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Helpers;

namespace PDNAnalyzer.DataModel;

internal class SimulationSettings : ISimulationSettings
{
    public string SimulatorName => "Keysight";

    /// <inheritdoc/>
    public ConductivitySourceType ConductivitySource { get; set; }

    /// <inheritdoc/>
    public double CustomBaseTemperature { get; set; }

    /// <inheritdoc/>
    public double WorkTemperature { get; set; }

    /// <inheritdoc/>
    public double BaseTemperature => ConductivitySource switch
    {
        ConductivitySourceType.PureCopper or ConductivitySourceType.PCBCopper => 77,
        _ => CustomBaseTemperature
    };

    /// <inheritdoc/>
    public double TemperatureCompensation { get; set; }

    /// <inheritdoc/>
    public double CustomBaseConductivity { get; set; }

    /// <inheritdoc/>
    public double BaseConductivity => ConductivitySource switch
    {
        ConductivitySourceType.PureCopper => Consts.Simulation.DefaultPureCopperConductivity,
        ConductivitySourceType.PCBCopper => Consts.Simulation.DefaultPcbCopperConductivity,
        _ => CustomBaseConductivity
    };

    /// <inheritdoc/>
    public double WorkConductivity
    {
        get
        {
            // Resistivity scales linearly with temperature, with TemperatureCompensation
            // multiplied by 0.01. When the work and base temperatures are equal the factor is 1
            // and the result equals BaseConductivity; 50 degrees above base with 0.00386 gives a
            // factor of 1.00193.
            double resistivity = 1.0 / BaseConductivity * (1 + (WorkTemperature - BaseTemperature) * TemperatureCompensation * 0.01);
            var conductivity = 1 / resistivity;
            // A result that is zero, negative or NaN, for example from a zero BaseConductivity or
            // a factor at or below zero, falls back to the fixed value below.
            if (conductivity > 0d) return conductivity;

            return 5.88E7;
        }
    }

    /// <inheritdoc/>
    public double ViaPlatingThickness { get; set; }

    /// <inheritdoc/>
    public double Via1Size { get; set; }

    /// <inheritdoc/>
    public double Via1MaxCurrent { get; set; }

    /// <inheritdoc/>
    public double Via2Size { get; set; }

    /// <inheritdoc/>
    public double Via2MaxCurrent { get; set; }

    /// <inheritdoc/>
    public double ViaMaxCurrentDensity
    {
        get => InternalLayersMaxCurrentDensity;
        set { }
    }

    /// <inheritdoc/>
    public bool EnableCurrentDensityNoiseFiltering { get; set; }

    /// <inheritdoc/>
    public double InternalLayersMaxCurrentDensity { get; set; }

    /// <inheritdoc/>
    public double SurfaceLayersMaxCurrentDensity { get; set; }

    /// <inheritdoc/>
    public double SimulationMeshSize { get; set; }

    /// <inheritdoc/>
    public bool UseSimulationMeshSize { get; set; }

    /// <inheritdoc/>
    public bool SkipGround { get; set; }

    public SimulationSettings()
    {
        // These defaults reach every document, because PDNADocument creates a new
        // SimulationSettings both in its constructor and in ResetData.
        ViaPlatingThickness = 0.7;
        WorkTemperature = 77;

        CustomBaseTemperature = 77;
        CustomBaseConductivity = 47000000;

        TemperatureCompensation = 0.00386;

        Via1MaxCurrent = 1;
        Via2MaxCurrent = 2;

        Via1Size = 1;
        Via2Size = 2;

        EnableCurrentDensityNoiseFiltering = true;
        ViaMaxCurrentDensity = 10 * 10 * 1e6;
        InternalLayersMaxCurrentDensity = 10 * 10 * 1e6;
        SurfaceLayersMaxCurrentDensity = 10 * 10 * 1e6;

        SimulationMeshSize = 19.685;
        UseSimulationMeshSize = false;

        SkipGround = true;
    }
}
