namespace Melnotro.Edp.Search.Common.Interfaces.Benchmark;

/// <summary>
/// Records how long a measured operation of the searches took.
/// </summary>
public interface IBenchmarkLogger
{
    void Log(string description, long elapsedMilliseconds);
}
