namespace Rt_SimView
{
    /// <summary>
    /// The codes of the view notifications a simulation data document sends its views (the waveform
    /// viewer's server document, part 313, sends them by number), under the names the sim data
    /// panel (151) reads: the measurements list's update (313's UpdateMeasurementsList) as the
    /// chart's measurements becoming available, a run's report (313's ReportRunComplete) as the
    /// simulation completed.
    /// </summary>
    public static class ViewNotificationCodes
    {
        public const int UpdateCursorValues = 4;
        public const int UpdateWaveMeasurementValues = 5;
        public const int UpdateWavesList = 6;
        public const int UpdatePanelControls = 7;
        public const int InvalidChart = 8;
        public const int ChartMeasurementsNowAvailable = 21;
        public const int ChartSimulationCompleted = 22;
        // Numbered after the codes above: the host's own numbers for them are not in the tree.
        public const int ChartSimulationStarted = 23;
        public const int ChartMeasurementsNowUnavailable = 24;
    }
}
