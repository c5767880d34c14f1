using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;

namespace Melnotro.Tests.SimViewCS
{
    /// <summary>
    /// Part 313, the waveform viewer (SimView), on the host stand-in's client, with a waveform file the
    /// test writes. Its jobs (AddPlot, AddWaveToPlot, CreateFFTChart, ExportChart) are commands of the
    /// SIMDATA document, opened by the module the stand-in registers, whose graphical view the native viewer
    /// (System\SimView.dll) makes: under Mono the document stops there. The waveform data they work on is
    /// loaded as the document loads it.
    /// </summary>
    public class SimViewTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "simview313-" + Guid.NewGuid().ToString("N"));

        public SimViewTests()
        {
            Directory.CreateDirectory(folder);
            DXP.GlobalVars.Client = new Host.HostClient(new StringWriter(), null, new Dictionary<string, string>());
        }

        public void Dispose()
        {
            DXP.GlobalVars.Client = null;
            Directory.Delete(folder, true);
        }

        // A transient chart with one wave, its points as the saver writes them (extended data: doubles).
        private string WaveformFile(params string[] header)
        {
            string file = Path.Combine(folder, "run.sdf");
            using (var writer = new BinaryWriter(File.Create(file)))
            {
                foreach (var line in header)
                    writer.Write(Encoding.ASCII.GetBytes(line + "\r\n"));
                foreach (var (x, y) in new[] { (0.0, 1.0), (1e-3, 2.0), (2e-3, 0.5) })
                {
                    writer.Write(x);
                    writer.Write(y);
                }
                writer.Write(Encoding.ASCII.GetBytes("\r\n"));
            }
            return file;
        }

        private static readonly string[] Transient = { "SDF: 1", "TotalPoints: 3", "Chart: Transient", "Wave: v(out)", "WavePoints: 3", "WaveExtendedDataStart" };

        private static string SimViewDll => Path.Combine(Melnotro.Tests.HostTests.HostRun.OutputFolder, "SimViewCS.dll");

        // The host creates the viewer's callback by name and registers the module it hands out; the waveform file
        // (--document) then opens in the module's document, which asks the native viewer for its view.
        [Fact]
        public void TheDocumentOfTheJobsOpensInTheModuleAndStopsWhereItAsksTheNativeViewerForItsView()
        {
            var (code, output) = Melnotro.Tests.HostTests.HostRun.Run("--document", WaveformFile(Transient), "--create", "SimView.Callback", SimViewDll, "CreateServerModule", "SimView:AddPlot");

            Assert.Equal(2, code);
            Assert.Contains("Host: SimView.Callback.CreateServerModule: module SimView", output);
            Assert.Contains("could not be opened: DllNotFoundException: System\\SimView.dll", output);
            Assert.DoesNotContain("SimView:AddPlot", output);
        }

        // Its commands run; the waveform import opens the file named as a SIMDATA document, the module's.
        [Fact]
        public void TheCallbacksModuleIsRegisteredAndItsCommandsRun()
        {
            var (code, output) = Melnotro.Tests.HostTests.HostRun.Run("--create", "SimView.Callback", SimViewDll, "CreateServerModule", "SimView:FitWaveforms",
                "SimView:ImportWaveforms=DocumentFileName=" + WaveformFile(Transient), "SimView:NoSuch");

            Assert.Equal(3, code);
            Assert.Contains("Host: SimView.Callback.CreateServerModule: module SimView", output);
            Assert.Contains("Host: SimView:FitWaveforms: done", output);
            Assert.Contains("Host: SimView:ImportWaveforms: failed: DllNotFoundException: System\\SimView.dll", output);
            Assert.Contains("Host: SimView:NoSuch: unknown command NoSuch of module SimView", output);
        }

        [Fact]
        public void AWaveformFileLoadsAsChartsWavesAndPoints()
        {
            var charts = new global::SimView.TChartCollection(null);
            // No document views to tell (the native viewer's): the view manager stays quiet.
            charts.GetProperty_ViewManager().SetProperty_Enabled(false);

            Assert.True(global::SimView.FileIOFunctions.Load_BinarySDF(WaveformFile(Transient), charts));

            Assert.Equal(1, charts.GetProperty_ChartCount());
            var chart = charts.GetProperty_ActiveChart();
            Assert.Equal("Transient", chart.GetProperty_Name());
            var wave = Assert.IsAssignableFrom<SDFInterfaces.ISourceWave>(chart.GetProperty_SourceWave(0));
            Assert.Equal(1, chart.GetProperty_SourceWaveCount());
            Assert.Equal("v(out)", wave.GetProperty_Name());
            Assert.Equal(3, wave.GetProperty_PointCount());
        }

        [Fact]
        public void AFileWithoutTheSdfKeyOrThePointTotalIsNotLoaded()
        {
            var charts = new global::SimView.TChartCollection(null);
            charts.GetProperty_ViewManager().SetProperty_Enabled(false);

            Assert.False(global::SimView.FileIOFunctions.Load_BinarySDF(WaveformFile("Chart: Transient"), charts));
            Assert.False(global::SimView.FileIOFunctions.Load_BinarySDF(WaveformFile("SDF: 1", "Chart: Transient"), charts));
            Assert.Equal(0, charts.GetProperty_ChartCount());
        }

        // A drawing position beyond the int range (an intersect with a near-zero slope) is clamped.
        [Fact]
        public void AValueBeyondTheIntRangeRoundsToItsEnd()
        {
            Assert.Equal(int.MaxValue, global::SimView.MiscUtils.RoundDouble(3e9));
            Assert.Equal(-int.MaxValue, global::SimView.MiscUtils.RoundDouble(-3e9));
        }

        [Fact]
        public void AComplexExpressionGivesTheDataTypeOfTheFunctionWrappedAroundIt()
        {
            string expression = "db(v(out))";
            var dataType = Rt_SimView.TDataType.eNone;
            global::SimView.WaveMathFunctions.PreComplexParse(ref expression, ref dataType);
            Assert.Equal("v(out)", expression);
            Assert.Equal(Rt_SimView.TDataType.eMagnitudeInDecibels, dataType);

            // Without a wrapped function the expression and the data type stay.
            expression = "v(out)*2";
            global::SimView.WaveMathFunctions.PreComplexParse(ref expression, ref dataType);
            Assert.Equal("v(out)*2", expression);
            Assert.Equal(Rt_SimView.TDataType.eMagnitudeInDecibels, dataType);
        }
    }
}
