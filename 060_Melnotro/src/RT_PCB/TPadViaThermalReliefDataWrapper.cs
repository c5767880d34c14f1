using System;

namespace RT_PCB
{
    /// <summary>
    /// A pad's or via's thermal relief settings on one layer compared by value: two are equal when
    /// every setting is.
    /// </summary>
    public readonly struct TPadViaThermalReliefDataWrapper : IEquatable<TPadViaThermalReliefDataWrapper>
    {
        public readonly TPadViaThermalReliefData Value;

        public TPadViaThermalReliefDataWrapper(TPadViaThermalReliefData aValue) => Value = aValue;

        public bool Equals(TPadViaThermalReliefDataWrapper other) =>
            Value.DefinedType == other.Value.DefinedType && Value.ConnectStyle == other.Value.ConnectStyle
            && Value.AirGapWidth == other.Value.AirGapWidth && Value.ConductorWidth == other.Value.ConductorWidth
            && Value.Rotation == other.Value.Rotation && Value.Entries == other.Value.Entries
            && Value.ConductorByPadEdge == other.Value.ConductorByPadEdge && Value.UseCustomRelief == other.Value.UseCustomRelief;

        public override bool Equals(object obj) => obj is TPadViaThermalReliefDataWrapper other && Equals(other);

        public override int GetHashCode() => Value.AirGapWidth ^ (Value.ConductorWidth << 8) ^ (int)Value.Entries;
    }
}
