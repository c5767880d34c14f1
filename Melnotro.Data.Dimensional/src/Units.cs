namespace Melnotro.Data.Dimensional
{
    // The unit lists of each dimension. Members that share a number are other names of the same
    // unit. Scales, designators and systems of every unit are in DimUnitRepository.

    /// <summary>Units of length; Mil (a thousandth of an inch, 0.0254 mm) is the default.</summary>
    public enum LengthUnit
    {
        Mil = 0,
        Mils = Mil,
        Mills = Mil,
        Mmils = Mil,
        Thou = Mil,
        Thousandths = Mil,
        Millimeter = 1,
        Millimeters = Millimeter,
        Millimetre = Millimeter,
        Micrometre = 2,
        MicroMetric = Micrometre,
        Meter = 3,
        Meters = Meter,
        DimSIMeterUnits = Meter,
        Inch = 4,
        Centimeter = 5,
        Nanometer = 6,
    }

    public enum MassUnit
    {
        Kilogram = 0,
        Kilograms = Kilogram,
        DimSIKilogramUnits = Kilogram,
        Gram = 1,
        Grams = Gram,
        Milligram = 2,
        Microgram = 3,
        Nanogram = 4,
        /// <summary>Avoirdupois ounce; copper weights are given in it.</summary>
        Ounce = 5,
        OunceForce = Ounce,
        Pound = 6,
    }

    public enum TimeUnit
    {
        Second = 0,
        Seconds = Second,
        DimSISecondUnits = Second,
        Nanosecond = 1,
        Nanoseconds = Nanosecond,
        Picosecond = 2,
    }

    public enum ElectricVoltageUnit
    {
        Volt = 0,
        Volts = Volt,
        V = Volt,
        DimSIVoltUnits = Volt,
        MilliVolts = 1,
    }

    public enum ElectricCurrentUnit
    {
        Ampere = 0,
        Amperes = Ampere,
        Amp = Ampere,
        DimSIAmpereUnits = Ampere,
    }

    public enum ElectricResistanceUnit
    {
        Ohm = 0,
        Ohms = Ohm,
        DimSIOhmUnits = Ohm,
        Nanoohm = 1,
        /// <summary>Resistivity, nΩ·m; its dimension is ElectricResistivity.</summary>
        NanoohmMeter = 2,
    }

    public enum ElectricConductanceUnit
    {
        Siemens = 0,
        DimSISiemensUnits = Siemens,
    }

    public enum ElectricCapacitanceUnit
    {
        Farad = 0,
        Farads = Farad,
        DimSIFaradUnits = Farad,
    }

    public enum ElectricChargeUnit
    {
        Coulombs = 0,
        DimSICoulombUnits = Coulombs,
    }

    public enum ElectricInductanceUnit
    {
        Henry = 0,
        Henries = Henry,
        DimSIHenryUnits = Henry,
    }

    public enum PowerUnit
    {
        Watts = 0,
        DimSIWattUnits = Watts,
    }

    public enum FrequencyUnit
    {
        Hertz = 0,
        DimSIHertzUnits = Hertz,
    }

    public enum TemperatureUnit
    {
        Celsius = 0,
        DegreeCelsius = Celsius,
        DimUnitKelvin = 1,
        Fahrenheit = 2,
        NanoKelvin = 3,
    }

    public enum DecibelUnit
    {
        DecibelRatio = 0,
        Decibels = DecibelRatio,
        DimSIdBUnits = DecibelRatio,
    }

    /// <summary>Relative values: Percent (a hundredth) is the default, Ratio the plain fraction.</summary>
    public enum RelativeUnit
    {
        Percent = 0,
        Percents = Percent,
        DimUnitPercent = Percent,
        Ratio = 1,
    }

    public enum SquareUnit
    {
        SquareMillimeters = 0,
        Millimeters2 = SquareMillimeters,
    }

    public enum MemoryCapacityUnit
    {
        Byte = 0,
        Bytes = Byte,
    }

    public enum LuminousIntensityUnit
    {
        Candela = 0,
        Candle = Candela,
    }

    public enum LuminousFluxUnit
    {
        Lumen = 0,
        Lumens = Lumen,
    }

    public enum MagneticInductionUnit
    {
        Tesla = 0,
        Gauss = 1,
    }

    public enum PressureUnit
    {
        Pascals = 0,
        Hectopascal = 1,
        Hectopascals = Hectopascal,
        Kilopascal = 2,
        Kilopascals = Kilopascal,
        Atmosphere = 3,
    }

    public enum EnergyUnit
    {
        Joules = 0,
    }

    public enum RotationalSpeedUnit
    {
        RevolutionsPerSecond = 0,
        RevolutionsPerMinute = 1,
    }

    /// <summary>Change per kelvin; a part per million per kelvin is a micrometre per metre per kelvin.</summary>
    public enum TemperatureCoefficientUnit
    {
        PartsPerMillion = 0,
        MicrometersPerMeterPerKelvin = PartsPerMillion,
    }

    public enum DimensionlessUnit
    {
        Unity = 0,
        UnitId = Unity,
    }

    public enum AngleUnit
    {
        Degree = 0,
    }

    /// <summary>Delay per length; Nanosecond stands for nanoseconds per metre.</summary>
    public enum PropagationDelayUnit
    {
        NanosecondsPerMeter = 0,
        Nanosecond = NanosecondsPerMeter,
    }

    /// <summary>Inductance per length; Nanohenry stands for nanohenries per metre.</summary>
    public enum ElectricInductancePerUnitLengthUnit
    {
        Nanohenry = 0,
    }

    /// <summary>Capacitance per length; Picofarad stands for picofarads per metre.</summary>
    public enum ElectricCapacitancePerUnitLengthUnit
    {
        Picofarad = 0,
    }
}
