namespace PDNAnalyzer.Source_Code.Report.ReportDataUnits
{
    using System.Windows.Controls;

    using PDNAnalyzer.Source_Code.Report;

    /// <summary>
    /// A class for getting a diagram.
    /// </summary>
    public static class DataUnitReportSystemLevelPowerNetworkResultsDiagram
    {
        /// <summary>
        /// Updates the main UI to display the diagram of the current simulator node and takes a screenshot of it.
        /// </summary>
        /// <param name="simulator">The simulator controller.</param>
        /// <param name="onDiagrammGetting">The method to be called with the diagram image and its name.</param>
        public static void GetDiagramm(
            SimulatorManager simulator, System.Action<ImagesHelper.ImageDescription, string> onDiagrammGetting)
        {
            // The current selection is saved so it can be restored after the screenshot; the
            // diagram is drawn only while the simulator node itself is selected.
            var lastSelectedNode = simulator.Report.MainUIViewModel.SelectedNode;
            simulator.Report.MainUIViewModel.SelectedNode = simulator.Report.MainUIViewModel.CurrentSimulator;
            // Forces a layout pass so the canvas shows the simulator diagram before it is
            // captured; without it the screenshot can show the previous selection.
            simulator.Report.MainUI.GetMainContent().UpdateLayout();
            Canvas targetCanvas = simulator.Report.MainUI.GetCanvas();
            var imageDescription = simulator.Report.ImagesHelper.MakeScreenshotFromCanvas(
                targetCanvas, "System-Level Diagram", null);
            // The selection is restored and laid out again before the null check, so the UI
            // returns to its prior state even when no image was produced.
            simulator.Report.MainUIViewModel.SelectedNode = lastSelectedNode;
            simulator.Report.MainUI.GetMainContent().UpdateLayout();
            // When the screenshot yields nothing, the callback is never invoked and the caller
            // gets no diagram entry.
            if (imageDescription == null)
            {
                return;
            }

            onDiagrammGetting.Invoke(imageDescription, "System-Level Diagram");
        }
    }
}
