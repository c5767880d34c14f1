/*
 * Identifies a unit by its dimension and the integer value of its unit enum member, with value
 * equality so that it can key dictionaries such as DimUnitRepository.Units and
 * UnitsAutoPrecisionMap. Each unit enum converts into it implicitly, which tags the number with
 * the matching Dimension. The explicit conversions back out cast the number alone. One exception:
 * ElectricResistanceUnit.NanoohmMeter is tagged ElectricResistivity, so it sits among the
 * resistivity units even though its enum is the resistance one.
 */
using System;

namespace Melnotro.Data.Dimensional
{
    /// <summary>
    /// Names one unit: its dimension and its number in that dimension's unit list (the value of
    /// the unit enum member). Every unit enum converts to it implicitly.
    /// </summary>
    public struct DimUnitId : IEquatable<DimUnitId>
    {
        /// <summary>
        /// Takes the pair as given, with no check that unitId names a member of that dimension's
        /// enum. DimText and DimUnitPreferences.ReadXml build ids this way from a dimension and a
        /// stored number.
        /// </summary>
        public DimUnitId(Dimension dimension, int unitId)
        {
            this.Dimension = dimension;
            this.UnitId = unitId;
        }

        /// <summary>
        /// Both properties are settable, but this is a struct, so changing a copy leaves the
        /// original and any dictionary key holding it unchanged.
        /// </summary>
        public Dimension Dimension { get; set; }

        public int UnitId { get; set; }

        /// <summary>
        /// Both parts must match, because the same number names different units in different
        /// dimensions. For example, the unit numbered 3 in Length and the unit numbered 3 in Mass
        /// are different ids.
        /// </summary>
        public bool Equals(DimUnitId other) => this.Dimension == other.Dimension && this.UnitId == other.UnitId;

        public override bool Equals(object obj) => obj is DimUnitId other && this.Equals(other);

        /// <summary>
        /// Combines the two parts so that equal ids hash alike. For example, a dimension numbered 2
        /// with unit 5 gives (2 * 397) ^ 5 = 794 ^ 5 = 799.
        /// </summary>
        public override int GetHashCode() => ((int)this.Dimension * 397) ^ this.UnitId;

        public static bool operator ==(DimUnitId a, DimUnitId b) => a.Equals(b);

        public static bool operator !=(DimUnitId a, DimUnitId b) => !a.Equals(b);

        /// <summary>
        /// Gives the dimension's enum name and the unit number, such as "Length:3", not the unit's
        /// designator, which DimUnit.ToString returns.
        /// </summary>
        public override string ToString() => this.Dimension + ":" + this.UnitId;

        /// <summary>
        /// Lets a LengthUnit member be passed wherever a DimUnitId is expected. Each implicit
        /// operator below works the same way for its own dimension.
        /// </summary>
        public static implicit operator DimUnitId(LengthUnit unit) => new DimUnitId(Dimension.Length, (int)unit);
        /// <summary>
        /// Only UnitId is cast, and Dimension is not checked. An id of another dimension yields
        /// whichever LengthUnit member has that number, so the caller must hold a Length id.
        /// </summary>
        public static explicit operator LengthUnit(DimUnitId id) => (LengthUnit)id.UnitId;
        public static implicit operator DimUnitId(MassUnit unit) => new DimUnitId(Dimension.Mass, (int)unit);
        public static explicit operator MassUnit(DimUnitId id) => (MassUnit)id.UnitId;
        public static implicit operator DimUnitId(TimeUnit unit) => new DimUnitId(Dimension.Time, (int)unit);
        public static explicit operator TimeUnit(DimUnitId id) => (TimeUnit)id.UnitId;
        public static implicit operator DimUnitId(ElectricVoltageUnit unit) => new DimUnitId(Dimension.ElectricVoltage, (int)unit);
        public static explicit operator ElectricVoltageUnit(DimUnitId id) => (ElectricVoltageUnit)id.UnitId;
        public static implicit operator DimUnitId(ElectricCurrentUnit unit) => new DimUnitId(Dimension.ElectricCurrent, (int)unit);
        public static explicit operator ElectricCurrentUnit(DimUnitId id) => (ElectricCurrentUnit)id.UnitId;
        /// <summary>
        /// NanoohmMeter is tagged ElectricResistivity and every other member ElectricResistance.
        /// This matches DimText.TryFindUnit, which adds the resistivity units when a resistance
        /// value is read, so "nΩ·m"-style text resolves to this id.
        /// </summary>
        public static implicit operator DimUnitId(ElectricResistanceUnit unit) => new DimUnitId(unit == ElectricResistanceUnit.NanoohmMeter ? Dimension.ElectricResistivity : Dimension.ElectricResistance, (int)unit);
        /// <summary>
        /// Because Dimension is ignored, this cast also turns the ElectricResistivity id of
        /// NanoohmMeter back into that member.
        /// </summary>
        public static explicit operator ElectricResistanceUnit(DimUnitId id) => (ElectricResistanceUnit)id.UnitId;
        public static implicit operator DimUnitId(ElectricConductanceUnit unit) => new DimUnitId(Dimension.ElectricConductance, (int)unit);
        public static explicit operator ElectricConductanceUnit(DimUnitId id) => (ElectricConductanceUnit)id.UnitId;
        public static implicit operator DimUnitId(ElectricCapacitanceUnit unit) => new DimUnitId(Dimension.ElectricCapacitance, (int)unit);
        public static explicit operator ElectricCapacitanceUnit(DimUnitId id) => (ElectricCapacitanceUnit)id.UnitId;
        public static implicit operator DimUnitId(ElectricChargeUnit unit) => new DimUnitId(Dimension.ElectricCharge, (int)unit);
        public static explicit operator ElectricChargeUnit(DimUnitId id) => (ElectricChargeUnit)id.UnitId;
        public static implicit operator DimUnitId(ElectricInductanceUnit unit) => new DimUnitId(Dimension.ElectricInductance, (int)unit);
        public static explicit operator ElectricInductanceUnit(DimUnitId id) => (ElectricInductanceUnit)id.UnitId;
        public static implicit operator DimUnitId(PowerUnit unit) => new DimUnitId(Dimension.Power, (int)unit);
        public static explicit operator PowerUnit(DimUnitId id) => (PowerUnit)id.UnitId;
        public static implicit operator DimUnitId(FrequencyUnit unit) => new DimUnitId(Dimension.Frequency, (int)unit);
        public static explicit operator FrequencyUnit(DimUnitId id) => (FrequencyUnit)id.UnitId;
        public static implicit operator DimUnitId(TemperatureUnit unit) => new DimUnitId(Dimension.Temperature, (int)unit);
        public static explicit operator TemperatureUnit(DimUnitId id) => (TemperatureUnit)id.UnitId;
        public static implicit operator DimUnitId(DecibelUnit unit) => new DimUnitId(Dimension.Decibel, (int)unit);
        public static explicit operator DecibelUnit(DimUnitId id) => (DecibelUnit)id.UnitId;
        public static implicit operator DimUnitId(RelativeUnit unit) => new DimUnitId(Dimension.Relative, (int)unit);
        public static explicit operator RelativeUnit(DimUnitId id) => (RelativeUnit)id.UnitId;
        public static implicit operator DimUnitId(SquareUnit unit) => new DimUnitId(Dimension.Square, (int)unit);
        public static explicit operator SquareUnit(DimUnitId id) => (SquareUnit)id.UnitId;
        public static implicit operator DimUnitId(MemoryCapacityUnit unit) => new DimUnitId(Dimension.MemoryCapacity, (int)unit);
        public static explicit operator MemoryCapacityUnit(DimUnitId id) => (MemoryCapacityUnit)id.UnitId;
        public static implicit operator DimUnitId(LuminousIntensityUnit unit) => new DimUnitId(Dimension.LuminousIntensity, (int)unit);
        public static explicit operator LuminousIntensityUnit(DimUnitId id) => (LuminousIntensityUnit)id.UnitId;
        public static implicit operator DimUnitId(LuminousFluxUnit unit) => new DimUnitId(Dimension.LuminousFlux, (int)unit);
        public static explicit operator LuminousFluxUnit(DimUnitId id) => (LuminousFluxUnit)id.UnitId;
        public static implicit operator DimUnitId(MagneticInductionUnit unit) => new DimUnitId(Dimension.MagneticInduction, (int)unit);
        public static explicit operator MagneticInductionUnit(DimUnitId id) => (MagneticInductionUnit)id.UnitId;
        public static implicit operator DimUnitId(PressureUnit unit) => new DimUnitId(Dimension.Pressure, (int)unit);
        public static explicit operator PressureUnit(DimUnitId id) => (PressureUnit)id.UnitId;
        public static implicit operator DimUnitId(EnergyUnit unit) => new DimUnitId(Dimension.Energy, (int)unit);
        public static explicit operator EnergyUnit(DimUnitId id) => (EnergyUnit)id.UnitId;
        public static implicit operator DimUnitId(RotationalSpeedUnit unit) => new DimUnitId(Dimension.RotationalSpeed, (int)unit);
        public static explicit operator RotationalSpeedUnit(DimUnitId id) => (RotationalSpeedUnit)id.UnitId;
        public static implicit operator DimUnitId(TemperatureCoefficientUnit unit) => new DimUnitId(Dimension.TemperatureCoefficient, (int)unit);
        public static explicit operator TemperatureCoefficientUnit(DimUnitId id) => (TemperatureCoefficientUnit)id.UnitId;
        /// <summary>
        /// DimText.TryParse falls back to DimensionlessUnit.Unity through this conversion when a
        /// bare number has no dimension or default unit.
        /// </summary>
        public static implicit operator DimUnitId(DimensionlessUnit unit) => new DimUnitId(Dimension.Dimensionless, (int)unit);
        public static explicit operator DimensionlessUnit(DimUnitId id) => (DimensionlessUnit)id.UnitId;
        public static implicit operator DimUnitId(AngleUnit unit) => new DimUnitId(Dimension.Angle, (int)unit);
        public static explicit operator AngleUnit(DimUnitId id) => (AngleUnit)id.UnitId;
        public static implicit operator DimUnitId(PropagationDelayUnit unit) => new DimUnitId(Dimension.PropagationDelay, (int)unit);
        public static explicit operator PropagationDelayUnit(DimUnitId id) => (PropagationDelayUnit)id.UnitId;
        public static implicit operator DimUnitId(ElectricInductancePerUnitLengthUnit unit) => new DimUnitId(Dimension.ElectricInductancePerUnitLength, (int)unit);
        public static explicit operator ElectricInductancePerUnitLengthUnit(DimUnitId id) => (ElectricInductancePerUnitLengthUnit)id.UnitId;
        public static implicit operator DimUnitId(ElectricCapacitancePerUnitLengthUnit unit) => new DimUnitId(Dimension.ElectricCapacitancePerUnitLength, (int)unit);
        /// <summary>
        /// Like the other explicit operators, this one trusts the caller that the id belongs to
        /// ElectricCapacitancePerUnitLength.
        /// </summary>
        public static explicit operator ElectricCapacitancePerUnitLengthUnit(DimUnitId id) => (ElectricCapacitancePerUnitLengthUnit)id.UnitId;
    }
}
