/*
 * Specifies allowable loss at a target frequency through a list of lower or upper loss boundaries.
 * The constructor derives one AllowableLoss threshold from whichever kind
 * AllowableLossByLowerBoundary selects, and it rejects lists lacking that kind. Equality compares
 * the threshold, the frequency and the boundary sets. Clone rebuilds through the same constructor,
 * so its checks run again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json;

using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

namespace SIAnalyzer.DataModel.Objects;

internal class LossesSpecificationDataModel : ILossesSpecificationDataModel, IEquatable<LossesSpecificationDataModel>
{
    private readonly List<LossesBoundary> boundaries;

    public bool AllowableLossByLowerBoundary { get; }

    [JsonIgnore]
    public double AllowableLoss { get; }

    public double TargetFrequency { get; }

    /// <summary>
    /// TargetFrequency is scaled by 1e9, so 2.5 gives 2.5e9.
    /// </summary>
    [JsonIgnore]
    public double TargetFrequencyHz => TargetFrequency * 1e9;

    public IReadOnlyList<LossesBoundary> Boundaries => boundaries;

    [JsonConstructor]
    public LossesSpecificationDataModel(IEnumerable<LossesBoundary> boundaries, double targetFrequency,
        bool allowableLossByLowerBoundary)
    {
        TargetFrequency = targetFrequency;
        AllowableLossByLowerBoundary = allowableLossByLowerBoundary;
        // ToList copies the input into a new list that this object owns.
        this.boundaries = boundaries.ToList();
        if (allowableLossByLowerBoundary)
        {
            // An empty list throws on either branch, since All is true for no elements.
            if (this.boundaries.All(b => !b.IsLowerBoundary))
            {
                throw new ArgumentException("if allowableLossByLowerBoundary = true, then boundaries must contain at least one LossesBoundary with IsLowerBoundary = true");
            }
        }
        if (!allowableLossByLowerBoundary)
        {
            if (this.boundaries.All(b => b.IsLowerBoundary))
            {
                throw new ArgumentException("if allowableLossByLowerBoundary = false, then boundaries must contain at least one LossesBoundary with IsLowerBoundary = false");
            }
        }

        // Each start value is the identity for its search: negative infinity for a maximum,
        // positive infinity for a minimum.
        AllowableLoss = allowableLossByLowerBoundary ? double.NegativeInfinity : double.PositiveInfinity;
        foreach (var boundary in this.boundaries)
        {
            if (allowableLossByLowerBoundary == boundary.IsLowerBoundary)
            {
                // Lower boundaries use each boundary's larger magnitude and keep the largest: (-3,
                // -5) and (-2, -4) give -3 and -2, so AllowableLoss is -2. Upper boundaries use
                // the smaller magnitude and keep the smallest.
                if (boundary.IsLowerBoundary)
                {
                    var value = Math.Max(boundary.EndMagnitude, boundary.StartMagnitude);
                    if (value > AllowableLoss)
                    {
                        AllowableLoss = value;
                    }
                }
                else
                {
                    var value = Math.Min(boundary.EndMagnitude, boundary.StartMagnitude);
                    if (value < AllowableLoss)
                    {
                        AllowableLoss = value;
                    }
                }
            }
        }

        // A matching boundary is known to exist here, so this throws only when infinite or NaN
        // magnitudes leave or set the threshold at an infinity.
        if (double.IsInfinity(AllowableLoss))
        {
            throw new InvalidOperationException("AllowableLoss must be calculated");
        }
    }

    public ILossesSpecificationDataModel Clone()
    {
        return new LossesSpecificationDataModel(Boundaries, TargetFrequency, AllowableLossByLowerBoundary);
    }

    public bool Equals(LossesSpecificationDataModel? other)
    {
        if (other == null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        if (!AllowableLoss.Equals(other.AllowableLoss))
        {
            return false;
        }

        if (!TargetFrequency.Equals(other.TargetFrequency))
        {
            return false;
        }

        // Except in both directions treats the lists as sets, so order and duplicates do not
        // affect equality.
        if (Boundaries.Except(other.boundaries).Any())
        {
            return false;
        }

        if (other.boundaries.Except(boundaries).Any())
        {
            return false;
        }

        return true;
    }

    public override bool Equals(object? obj)
    {
        return obj is LossesSpecificationDataModel model && Equals(model);
    }

    public override int GetHashCode()
    {
        // Combines the hashes by multiplying by 397 and XOR-ing each next hash.
        var hashCode = AllowableLoss.GetHashCode();
        hashCode = (hashCode * 397) ^ TargetFrequency.GetHashCode();
        if (boundaries == null)
        {
            return hashCode;
        }

        return boundaries.Aggregate(hashCode, (current, boundary) => (current * 397) ^ boundary.GetHashCode());
    }
}
