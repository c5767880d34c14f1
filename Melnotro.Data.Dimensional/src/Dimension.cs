namespace Melnotro.Data.Dimensional
{
    /// <summary>
    /// Physical dimension of a measured value; each unit belongs to one. Distance is the same
    /// dimension as Length and Percentage the same as Relative, under the names some callers use.
    /// </summary>
    public enum Dimension
    {
        Dimensionless = 0,
        DimensionlessPureValue = 1,
        Length = 2,
        Distance = Length,
        Mass = 3,
        Time = 4,
        ElectricVoltage = 5,
        ElectricCurrent = 6,
        ElectricResistance = 7,
        ElectricConductance = 8,
        ElectricCapacitance = 9,
        ElectricCharge = 10,
        ElectricInductance = 11,
        Power = 12,
        Frequency = 13,
        Temperature = 14,
        Decibel = 15,
        Relative = 16,
        Percentage = Relative,
        Square = 17,
        MemoryCapacity = 18,
        LuminousIntensity = 19,
        LuminousFlux = 20,
        MagneticInduction = 21,
        Pressure = 22,
        Energy = 23,
        RotationalSpeed = 24,
        TemperatureCoefficient = 25,
        Angle = 26,
        PropagationDelay = 27,
        ElectricInductancePerUnitLength = 28,
        ElectricCapacitancePerUnitLength = 29,
        ElectricResistivity = 30,
        Density = 31,
        SpecificMass = 32,
        Levelneper = 33,
        BitErrorProbability = 34,
        MlTFav = 35,
    }

    /// <summary>
    /// Measurement system a unit belongs to; units outside both (ratios, bytes ...) are Metric.
    /// </summary>
    public enum UnitSystem
    {
        Metric = 0,
        Imperial = 1,
        Integer = 2,
    }
}
