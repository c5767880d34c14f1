/*
 * Immutable bundle for one TDR request. It holds a reference impedance, a start time, an end time,
 * and a delay in seconds. It also holds a callback that takes a string and reports success as a
 * bool, and a callback that receives the result as a list of number pairs.
 */
namespace SIAnalyzer.Engine.Keysight;

public readonly struct TdrInputDataItem
{
    public TdrInputDataItem(double zedRef, double startTimeSec, double endTimeSec, double delaySec, Func<string, bool> tryGenerateTdrInputSParamFileCallback, Action<List<(double, double)>> returnResultCallback)
    {
        ZedRef = zedRef;
        StartTimeSec = startTimeSec;
        EndTimeSec = endTimeSec;
        DelaySec = delaySec;
        TryGenerateTdrInputSParamFileCallback = tryGenerateTdrInputSParamFileCallback;
        ReturnResultCallback = returnResultCallback;
    }

    public double ZedRef { get; }

    public double StartTimeSec { get; }

    public double EndTimeSec { get; }

    public double DelaySec { get; }

    public Func<string, bool> TryGenerateTdrInputSParamFileCallback { get; }

    public Action<List<(double, double)>> ReturnResultCallback { get; }
}
