/*
 * Captures an image of one network's diagram: it selects that network in the main view model,
 * forces a layout pass, and screenshots the canvas. It then restores the previous selection and
 * lays out again before passing the image to the callback.
 */
using System.Linq;
using System.Windows.Controls;
using PDNA.DataModel;
using PDNAnalyzer.WPF.ViewModel;

namespace PDNAnalyzer.Source_Code.Report.ReportDataUnits
{
    public static class DataUnitReportNetworkDetailsDiagramm
    {
        public static void GetDiagramm(SimulatorManager simulator, NetworkModel network, System.Action<ImagesHelper.ImageDescription> onDiagrammGetting)
        {
            object selectedNode = simulator.Report.MainUIViewModel.SelectedNode;

            // First throws InvalidOperationException when no network view model wraps this model.
            NetworkViewModel networkVM = simulator.Report.MainUIViewModel.CurrentSimulator.Networks.First(n => n.Model == network);
            simulator.Report.MainUIViewModel.SelectedNode = networkVM;

            simulator.Report.MainUI.GetMainContent().UpdateLayout();
            Canvas canvas = simulator.Report.MainUI.GetCanvas();
            ImagesHelper.ImageDescription imageDesc = simulator.Report.ImagesHelper.MakeScreenshotFromCanvas(canvas, network.Name, network.Name);

            simulator.Report.MainUIViewModel.SelectedNode = selectedNode;
            simulator.Report.MainUI.GetMainContent().UpdateLayout();
            
            onDiagrammGetting.Invoke(imageDesc);
        }
    }
}
