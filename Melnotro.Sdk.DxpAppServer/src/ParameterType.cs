namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// The kind of a vault parameter's values, as its parameter type (by GUID) gives it.
    /// </summary>
    public enum ParameterType
    {
        Blank,
        String,
        Component,
        ElectricVoltage,
        ElectricCurrent,
        ElectricResistance,
        ElectricConductance,
        ElectricCapacitance,
        ElectricCharge,
        ElectricInductance,
        Power,
        Resistance,
        Frequency,
        Temperature,
        Level,
        Percent,
        Length,
        Mass,
        Time,
        Area,
        MemoryCapacity,
        LuminousIntensity,
        LuminousFlux,
        MagneticInduction,
        Pressure,
        PressureHPA,
        PressureKPA,
        Energy,
        RotationalSpeed,
        VelocityMmPerMin,
        TemperatureCoefficient
    }
}
