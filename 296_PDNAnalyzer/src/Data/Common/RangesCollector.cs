/*
 * Keeps a list of ranges sorted by value and never overlapping, each carrying the data added with
 * it. Add merges the new range with every stored range it overlaps, pooling their data. It then
 * inserts the result before the first range lying wholly above it, and GetAllRangesList exposes
 * the data groups in ascending order.
 */
using System.Collections.Generic;

namespace PDNAnalyzer.Data.Common;

public class RangesCollector<T>
{
    public List<Range<T>> Ranges { get; private set; }

    public RangesCollector()
    {
        Ranges = new List<Range<T>>();
    }

    /// <summary>
    /// Bounds are inclusive, so touching ranges merge. With [0,1] and [3,4] stored, adding [1,3]
    /// absorbs both into [0,4], whose data is the new items followed by those of [0,1] and then
    /// [3,4].
    /// </summary>
    public void Add(double minValue, double maxValue, params T[] data)
    {
        var r = new Range<T>(minValue, maxValue, new List<T>(data));
        if (Ranges.Count == 0)
        {
            Ranges.Add(r);
            return;
        }
        var toRemove = new List<Range<T>>();
        foreach (var range in Ranges)
        {
            Comparison comparison = r.Compare(range);

            // Stored ranges are sorted, so once the new range lies below one it lies below every
            // later one.
            if (comparison == Comparison.IAmBelowThan)
            {
                break;
            }

            if (comparison == Comparison.WeAreIntersect)
            {
                toRemove.Add(range);
                // r widens in place, so later ranges are compared with the merged bounds.
                r.Add(range);
            }
        }
        foreach (var range in toRemove)
        {
            Ranges.Remove(range);
        }
        if (Ranges.Count == 0)
        {
            Ranges.Add(r);
            return;
        }
        for (var i = 0; i < Ranges.Count; i++)
        {
            var range = Ranges[i];
            var comparison = r.Compare(range);
            if (comparison == Comparison.IAmBelowThan)
            {
                Ranges.Insert(i, r);
                return;
            }
        }
        Ranges.Add(r);
        return;
    }

    public List<List<T>> GetAllRangesList()
    {
        var result = new List<List<T>>(Ranges.Count);
        foreach (var range in Ranges)
        {
            // The ranges' own lists are returned, not copies, so changes to them show up in the
            // collector.
            result.Add(range.DataCollection);
        }
        return result;
    }

    public enum Comparison
    {
        IAmBelowThan = 0x0,
        WeAreIntersect = 0x1,
        IAmAboveThan = 0x2
    }

    public class Range<RT>
    {
        public double MinValue { get; private set; }
        public double MaxValue { get; private set; }
        public List<RT> DataCollection { get; private set; }

        public Range(double minValue, double maxValue, List<RT> dataCollection)
        {
            this.MinValue = minValue;
            this.MaxValue = maxValue;
            this.DataCollection = dataCollection;
        }

        public Comparison Compare(Range<RT> withRange)
        {
            if (MinValue > withRange.MaxValue)
                return Comparison.IAmAboveThan;

            if (MaxValue < withRange.MinValue)
                return Comparison.IAmBelowThan;

            return Comparison.WeAreIntersect;
        }

        public void Add(Range<RT> additionalRange)
        {
            MinValue = System.Math.Min(MinValue, additionalRange.MinValue);
            MaxValue = System.Math.Max(MaxValue, additionalRange.MaxValue);
            DataCollection.AddRange(additionalRange.DataCollection);
        }
    }
}
