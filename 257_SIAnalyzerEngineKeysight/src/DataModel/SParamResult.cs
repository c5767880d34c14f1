/*
 * Holds S-parameter data as a sorted map from frequency to a flattened, row-major list of complex
 * values forming an N×N matrix per frequency. The data comes either ready-made through the JSON
 * constructor or by parsing an .snp text file: lines starting with '!' are skipped, the '#' line
 * sets unit and reference resistance, and data lines supply number pairs. The accessors turn (i,
 * j) into the flat index i*N+j and read that entry at every frequency in ascending order. The
 * differential accessor combines four such entries.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;

namespace SIAnalyzer.Engine.Keysight.DataModel;

public class SParamResult : ISParamResult
{
    public string FrequencyUnit { get; }
    public double ReferenceResistance { get; }
    public int MatrixSize => sParamMatrixSize;
    public IReadOnlyDictionary<double, List<ComplexNumber>> SParams => sParams;

    private readonly int sParamMatrixSize;
    /// <summary>
    /// Sorted by frequency, so GetS lists and the key enumeration in GetSParamsDiffWithFrequency
    /// line up position for position.
    /// </summary>
    private readonly SortedDictionary<double, List<ComplexNumber>> sParams = new SortedDictionary<double, List<ComplexNumber>>();

    [JsonConstructor]
    public SParamResult(string frequencyUnit, double referenceResistance, int matrixSize, IReadOnlyDictionary<double, List<ComplexNumber>> sParams)
    {
        FrequencyUnit = frequencyUnit;
        ReferenceResistance = referenceResistance;
        sParamMatrixSize = matrixSize;
        foreach (var kv in sParams)
        {
            this.sParams.Add(kv.Key, kv.Value);
        }
    }

    public SParamResult(string snpFileName)
    {
        using (var file = File.OpenRead(snpFileName))
        using (var reader = new StreamReader(file))
        {
            var freq = 0.0;
            while (reader.ReadLine() is {} line)
            {
                if (line.StartsWith("!"))
                    continue;

                if (line.StartsWith("#"))
                {
                    // For "# GHz S RI R 50" the tokens are GHz, S, RI, R and 50, so the unit is
                    // GHz and the resistance is 50; fewer than five tokens makes parts[4] throw.
                    var parts = line.TrimStart('#', ' ').Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    FrequencyUnit = parts[0];
                    ReferenceResistance = double.Parse(parts[4], CultureInfo.InvariantCulture);
                    continue;
                }

                // Tokens are split on spaces and tabs, skipping empty ones; blank lines are ignored.
                var lineParts = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (lineParts.Length == 0)
                    continue;
                // i marks the first value token: 0 on a continuation line, 1 after a frequency
                // token.
                int i;
                // A line starting with a space or tab continues the matrix of the last frequency;
                // a duplicate frequency line makes Add throw.
                if (line.StartsWith(" ") || line.StartsWith("\t"))
                {
                    i = 0;
                }
                else
                {
                    // freq outlives this line so that indented continuation lines append to the
                    // same list.
                    freq = double.Parse(lineParts[0], CultureInfo.InvariantCulture);
                    sParams.Add(key: freq, value: new List<ComplexNumber>());
                    i = 1;
                }

                // Values are read two tokens at a time into one ComplexNumber; an odd count of
                // value tokens makes lineParts[i + 1] throw.
                while (i < lineParts.Length)
                {
                    sParams[freq].Add(new ComplexNumber(
                                          double.Parse(lineParts[i], CultureInfo.InvariantCulture),
                                          double.Parse(lineParts[i + 1], CultureInfo.InvariantCulture)));
                    i += 2;
                }
            }
        }

        // The size is the integer square root of the first frequency's value count, e.g. 16 values
        // give 4; a file with no data lines makes First throw.
        sParamMatrixSize = (int)Math.Sqrt(sParams.First().Value.Count);
    }

    public IReadOnlyList<ComplexNumber> GetS(int i, int j)
    {
        // With N = 4, entry (1, 2) maps to index 1*4+2 = 6.
        var idx = i * sParamMatrixSize + j;
        List<ComplexNumber> result = new();
        foreach (var value in sParams.Values)
        {
            result.Add(value[idx]);
        }

        return result;
    }

    public IEnumerable<(double freqMhz, ComplexNumber s)> GetSParamsWithFrequency(int i, int j)
    {
        var idx = i * sParamMatrixSize + j;
        foreach (var kv in sParams)
        {
            yield return (kv.Key, kv.Value[idx]);
        }
    }

    public IReadOnlyList<(double freqMhz, ComplexNumber s)> GetSParamsDiffWithFrequency(int i, int j)
    {
        // The matrix is split into two halves. With N = 4, dims = 2 and (0, 0) combines entries
        // (0,0), (0,2), (2,0) and (2,2) as 0.5*(s11 - s13 - s31 + s33).
        var dims = sParamMatrixSize / 2;
        var s11 = GetS(i, j);
        var s13 = GetS(i, j + dims);
        var s31 = GetS(i + dims, j);
        var s33 = GetS(i + dims, j + dims);

        var result = new List<(double freqMhz, ComplexNumber s)>();
        // The keys are enumerated in the same sorted order as the GetS lists, so key k pairs with
        // value k.
        var sparamIt = sParams.Keys.GetEnumerator();
        sparamIt.MoveNext();
        try
        {
            for (var k = 0; k < s11.Count; k++)
            {
                var v = (0.5 * (s11[k] - s13[k] - s31[k] + s33[k]));
                result.Add((sparamIt.Current, v));
                sparamIt.MoveNext();
            }
        }
        finally
        {
            sparamIt.Dispose();
        }

        return result;
    }
}
