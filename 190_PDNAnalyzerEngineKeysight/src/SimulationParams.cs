namespace PDNAnalyzer.Engine.Keysight;

/// <summary>
/// The material constants the SIPI design file gives the engine for copper and the prepreg
/// between layers (SI units: W/(m*K) for thermal conductivity).
/// </summary>
internal static class SimulationParams
{
    /// <summary>Thermal conductivity of copper.</summary>
    public const double ThermalCopperConductivity = 385.0;

    /// <summary>Thermal conductivity of FR-4 prepreg.</summary>
    public const double ThermalPrepregConductivity = 0.3;

    /// <summary>The copper resistance's quadratic temperature coefficient (the model is linear).</summary>
    public const double ThermalQuadraticCoef = 0.0;

    /// <summary>Loss tangent of FR-4 prepreg.</summary>
    public const double PrepregLossTangent = 0.02;

    /// <summary>Relative permittivity of FR-4 prepreg.</summary>
    public const double PrepregRelativePermitivity = 4.3;
}
