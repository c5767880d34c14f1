using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Represents ссылка simulation settings.
	/// </summary>
	public interface ISimulationSettings
    {
        /// <summary>
        /// Name of the simulator to run. The settings below carry no units, except where a comment
        /// names one. Conductivity comes in paired forms: CustomBaseConductivity and
        /// CustomBaseTemperature apply only when ConductivitySource is Custom, while
        /// BaseConductivity and BaseTemperature hold the values actually used. Via checks use two
        /// size classes, each with its own maximum current, plus one shared density limit. Internal
        /// and surface layers have separate density limits, chosen by
        /// ILayerDataModel.IsInternalLayer and IsSurfaceLayer. SimulationMeshSize is applied only
        /// when UseSimulationMeshSize is true.
        /// </summary>
        string SimulatorName { get; }

        /// <summary>
        /// Gets an option to set the type of source.
        /// </summary>
        ConductivitySourceType ConductivitySource { get; }

        /// <summary>
        /// Gets the user’s custom base conductivity.
        /// </summary>
        double CustomBaseConductivity { get; }

        /// <summary>
        /// Gets the work conductivity.
        /// </summary>
        double WorkConductivity { get; }

        /// <summary>
        /// Gets the base conductivity.
        /// </summary>
        double BaseConductivity { get; }

        /// <summary>
        /// Gets the base temperature.
        /// </summary>
        double CustomBaseTemperature { get; }

        /// <summary>
        /// Gets the base temperature.
        /// </summary>
        double BaseTemperature { get; }

        /// <summary>
        /// Gets the work temperature.
        /// </summary>
        double WorkTemperature { get; }

        /// <summary>
        /// Gets the temperature compensation.
        /// </summary>
        double TemperatureCompensation { get; }

        /// <summary>
        /// Gets the  see mesh (cyclogram).
        /// </summary>
        double ViaPlatingThickness { get; }

        /// <summary>
        /// Gets the  via 1 size.
        /// </summary>
        double Via1Size { get; }

        /// <summary>
        /// Gets the max current via 1.
        /// </summary>
        double Via1MaxCurrent { get; }

        /// <summary>
        /// Gets the  via 2 size.
        /// </summary>
        double Via2Size { get; }

        /// <summary>
        /// Gets the max current via 2.
        /// </summary>
        double Via2MaxCurrent { get; }

        /// <summary>
        /// Gets the max current density via.
        /// </summary>
        double ViaMaxCurrentDensity { get; }

        /// <summary>
        /// Gets a value indicating whether the find noise current density in vias is enabled.
        /// </summary>
        bool EnableCurrentDensityNoiseFiltering { get; }

        /// <summary>
        /// Gets the max current density at planes internal layers.
        /// </summary>
        double InternalLayersMaxCurrentDensity { get; }

        /// <summary>
        /// Gets the max current density at planes surface layers.
        /// </summary>
        double SurfaceLayersMaxCurrentDensity { get; }

        /// <summary>
        /// Gets the simulation mesh size.
        /// </summary>
        double SimulationMeshSize { get; }

        /// <summary>
        /// Gets a value indicating whether the simulation mesh size is set by user.
        /// </summary>
        bool UseSimulationMeshSize { get; }

        /// <summary>
        /// Gets a value indicating whether the PDN analysis ignores нагрузку, присоединённую к цепи земли.
        /// </summary>
        bool SkipGround { get; }
    }
}
