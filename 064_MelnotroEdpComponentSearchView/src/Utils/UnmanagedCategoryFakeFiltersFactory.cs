/*
 * Builds an in-memory filter set for a single "Unmanaged" category from a hard-coded list of seven
 * parameter descriptors and keeps it in a static field. Descriptors with listed values use those
 * values, while the others get random numbers, so the built set differs from run to run.
 * CreateParameterValues and LongRandom read the static Random that GetFakeUnmanagedFilters
 * creates, so they must run after it is assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Data.Dimensional;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;

namespace Melnotro.Edp.ComponentSearch.View.Utils;

public class UnmanagedCategoryFakeFiltersFactory
{
    private static SearchSourceFilters fakeFilters = SearchSourceFilters.Empty;
    private static Random randomizer;

    public static SearchSourceFilters GetFakeUnmanagedFilters()
    {
        // Once a set with at least one field filter has been stored, every later call returns that
        // same instance and no new random values are drawn.
        if (fakeFilters.FieldFilters.Count > 0)
        {
            return fakeFilters;
        }

        // The generator is seeded from the current millisecond, so only 1000 different seeds are
        // possible. The shared generator is replaced on each rebuild.
        randomizer = new Random(DateTime.Now.Millisecond);

        var fieldFilters = new Dictionary<string, FilterGroup>();
        var categories = new List<CategoryValue>();

        var unmanagedCategoryName = "Unmanaged";
        categories.Add(new CategoryValue(unmanagedCategoryName, 
            Guid.NewGuid().ToString(), 
            CategoryType.LocalSearchLibraries, 
            0, 
            value: unmanagedCategoryName, 
            subValues: new List<CategoryValue>(), 
            resultCount: 100));

        var fakeValues = new[]
        {
            new FilterValueDescriptor("Resistance (Ω)", ValueKind.MeasuredValue, DimUnitRepository.Units[ElectricResistanceUnit.Ohm], Count: 15, MinValue: 0, MaxValue: 2 * (int)Math.Pow(10, 8),
                PossibleValues: new List<string> { "0", "10", "100", "1k", "4.7k", "10k", "100k", "1M", "2M" }),
            new FilterValueDescriptor("Capacitance (F)", ValueKind.MeasuredValue, DimUnitRepository.Units[ElectricCapacitanceUnit.Farad], Count: 15, MinValue: 10 * (int)Math.Pow(10, -12), MaxValue: 80 * (int)Math.Pow(10, -3),
                PossibleValues: new List<string> { "3.6nH", "1mH", "2.2mH", "2.7mH", "4.7mH ", "10mH", "33mH", "100mH", "150mH" }),
            new FilterValueDescriptor("Value (H)", ValueKind.MeasuredValue, DimUnitRepository.Units[ElectricInductanceUnit.Henry], 15, 26 * (int)Math.Pow(10, -10), (int)Math.Pow(10, -3),
                new List<string> { "0", "10", "100", "1k", "4.7k", "10k", "100k", "1M", "2M" }),
            new FilterValueDescriptor("Capacitor Type", ValueKind.PlainString, null, 3, 0, 0,
                new List<string> { "ceramic", "electrolytic", "tantalum" }),
            new FilterValueDescriptor("Max Operation Temperature (°C)", ValueKind.MeasuredValue, DimUnitRepository.Units[TemperatureUnit.DegreeCelsius], Count: 15, MinValue: 40, MaxValue: 275, PossibleValues: null),
            new FilterValueDescriptor("Min Operation Temperature (°C)", ValueKind.MeasuredValue, DimUnitRepository.Units[TemperatureUnit.DegreeCelsius], Count: 15, MinValue: -65, MaxValue: 0, PossibleValues: null),
            new FilterValueDescriptor("Resistance (Ω) ", ValueKind.MeasuredValue, DimUnitRepository.Units[ElectricResistanceUnit.Ohm], 3, (int)Math.Pow(10, 3), (int)Math.Pow(10, 6),
                new List<string> { "1k", "10k", "100k" }),
        };

        foreach (var descriptor in fakeValues)
        {
            // Dictionary.Add throws on a repeated key, so each descriptor's Key must be distinct
            // for the build to finish.
            fieldFilters.Add(descriptor.Key,
                new FilterGroup(descriptor.Id, descriptor.Key, descriptor.Hrid, true, CreateParameterValues(descriptor), new ValueDescriptor(descriptor.ValueKind, descriptor.Unit)));
        }

        fakeFilters = new SearchSourceFilters(fieldFilters, new HashSet<CategoryValue>(categories), 200);
        return fakeFilters;
    }

    private static List<ParameterFilterValue> CreateParameterValues(FilterValueDescriptor descriptor)
    {
        var result = new List<ParameterFilterValue>();

        // Listed values are used as they are; with none listed or a null PossibleValues,
        // Count random values are drawn between MinValue and MaxValue.
        var count = descriptor.PossibleValues?.Any() == true
            ? descriptor.PossibleValues.Count
            : descriptor.Count;

        for (int i = 0; i < count; i++)
        {
            var value = descriptor.PossibleValues?.Any() == true
                ? descriptor.PossibleValues[i]
                : LongRandom(descriptor.MinValue, descriptor.MaxValue, randomizer).ToString();

            // Each value is passed as both of its first two arguments. Its count is random from 2
            // to 14, because Next excludes its upper bound.
            result.Add(new ParameterFilterValue(value, value, randomizer.Next(2, 15)));
        }

        return result;
    }

    /// <summary>
    /// Draws a long in [min, max) from eight random bytes: the remainder by the range width is made
    /// non-negative and shifted by min. For the -65..0 temperature range the width is 65, so a raw
    /// remainder of -12 becomes 12 and the result is -53. Equal bounds return max directly.
    /// </summary>
    private static long LongRandom(long min, long max, Random rand)
    {
        if (max == min)
        {
            return max;
        }

        byte[] buf = new byte[8];
        rand.NextBytes(buf);
        return Math.Abs((BitConverter.ToInt64(buf, 0) % (max - min))) + min;
    }
}
