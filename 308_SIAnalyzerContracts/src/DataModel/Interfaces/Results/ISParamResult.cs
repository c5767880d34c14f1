using System.Collections.Generic;

namespace SIAnalyzer.Contracts.DataModel.Interfaces.Results;

/// <summary>
/// The S-parameters the solver wrote for a net, by frequency.
/// </summary>
public interface ISParamResult
{
    string FrequencyUnit { get; }

    double ReferenceResistance { get; }

    int MatrixSize { get; }

    IReadOnlyDictionary<double, List<ComplexNumber>> SParams { get; }

    IReadOnlyList<ComplexNumber> GetS(int i, int j);

    IEnumerable<(double freqMhz, ComplexNumber s)> GetSParamsWithFrequency(int i, int j);

    IReadOnlyList<(double freqMhz, ComplexNumber s)> GetSParamsDiffWithFrequency(int i, int j);
}
