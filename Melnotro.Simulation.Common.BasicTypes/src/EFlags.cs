namespace Melnotro.Simulation.Common.BasicTypes.Configuration
{
    /// <summary>
    /// Flags the waveform viewer passes when it opens the expression editor, naming the buttons the
    /// editor shows. SimView (313) itself sets bits 1 (a table), 2 (no approximation) and 4 (the
    /// measurements tab), so these stand above them.
    /// </summary>
    public enum EFlags
    {
        cfShowGenerateSignalWithSourceButton = 8,
        cfShowAddFromTestBenchButton = 16,
        cfShowAddFromOtherSimulatorButton = 32
    }
}
