namespace Melnotro.Edp.Search.Common.Interfaces.Benchmark;

/// <summary>
/// Writes each measured operation to the searches' log (debug level).
/// </summary>
public class BenchmarkLogger : IBenchmarkLogger
{
    private readonly ILogger logger;

    public BenchmarkLogger(ILogger logger)
    {
        this.logger = logger;
    }

    public void Log(string description, long elapsedMilliseconds)
    {
        logger.Debug($"Benchmark: {description} took {elapsedMilliseconds} ms");
    }
}
