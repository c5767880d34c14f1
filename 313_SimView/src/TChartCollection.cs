/*
 * Keeps the ordered list of chart tabs for one simulation document, along with a second list of
 * hidden charts, the index of the active chart and a modified flag that is broadcast to the
 * client. Charts are created, replaced, duplicated, moved, hidden and deleted here, and each
 * change is pushed to the view manager and the graphical view's painter so the tabs and
 * highlighting stay in sync. Derived charts (FFT, measurement histogram, measurement plot,
 * measurement table, sensitivity and stress) are built from the waves of a source chart. They are
 * tied back to their root chart through RelatedChartId, so GetMainChart and
 * GetAdvancedChartByCondition can find and reuse them on later calls. An optional callback object
 * loaded from an assembly is told about removed and derived charts, and can supply a template
 * chart when one is created by name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BasicTypes;
using RT_Workspace;
using DXP;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using System.Linq;
using System.IO;
using SimView.Helpers;
using EDP;
using RT_AnalyticsMonitorInterface;
using System.Data;
using Rt_SimView;
using static Melnotro.Simulation.Common.DocumentViews.Helpers.SmokeUtils;
using RT_ClientServerInterface;
using SDFInterfaces;

namespace SimView
{
	/// <summary>
	/// Chart container for a single server document. The Get/SetProperty_ methods carry the logic
	/// and the C# properties near the end only forward to them.
	/// </summary>
	public class TChartCollection : TAbstractObjectWithRefCounting, IChartCollection, IObjectInterface, Rt_SimView.ISimViewChartCollection
	{
		// A managed object has no native object behind it.
		public System.IntPtr GetProperty_IObjectHandle() => System.IntPtr.Zero;

		/// <summary>
		/// The owning document; its views are searched for the graphical view, and its name is the
		/// base for the setup file name.
		/// </summary>
		private ISDFDocument serverWindow;
		private IViewManager viewManager;
		/// <summary>
		/// Visible charts in tab order; chartIndex indexes into this list.
		/// </summary>
		private TChartList charts;
		/// <summary>
		/// Charts taken out of the tabs by HideChart. They are still counted in TotalPointCount and
		/// can be brought back with ShowChart.
		/// </summary>
		private TChartList hiddenCharts;
		/// <summary>
		/// Raw active index; -1 means no chart. The getters clamp it rather than trusting it.
		/// </summary>
		private int chartIndex;
		private bool modified;
		private bool restoreSetup;
		/// <summary>
		/// Set by Save_ChartSetups; Delete_ChartSetups does nothing while it is false.
		/// </summary>
		private bool setupFileWritten;
		private bool fullyLoaded;
		/// <summary>
		/// Blend value for filtered waves, 80 by default; it is only stored and returned here.
		/// </summary>
		private int filteredWavesBlend;
		private string processForStop;
		/// <summary>
		/// Time in seconds of the last Application.DoEvents call made by CheckProcessMessages.
		/// </summary>
		private double lastProcessMessagesTime;
		/// <summary>
		/// Optional notification target loaded from an assembly. Every use in this class checks it
		/// for null first.
		/// </summary>
		private IChartCallback chartCallback;
		/// <summary>
		/// Set for the duration of SV_DataComplete so measurement charts rebuilt during data
		/// completion do not report usage analytics.
		/// </summary>
		private bool suspendMeasurementAnalytics;

		public TChartCollection(ISDFDocument argServerWindow)
		{
			serverWindow = argServerWindow;
			fullyLoaded = false;

			charts = new TChartList();
			hiddenCharts = new TChartList();
			// -1 marks an empty collection with no active chart; InsertChart switches it to 0 when
			// the first chart arrives.
			chartIndex = -1;

			modified = false;
			restoreSetup = false;
			setupFileWritten = false;

			filteredWavesBlend = 80;

			// The view manager is given this collection and enabled straight away, because chart
			// operations below call FullUpdate and UpdateChartTabs on it.
			viewManager = new TViewManager(this);
			viewManager.SetProperty_Enabled(true);

			lastProcessMessagesTime = 0.0F;
			processForStop = "";

			suspendMeasurementAnalytics = false;

			// Callback interface for documentview ...
            Utils.GetInterfaceFromAssembly<IChartCallback>(@"DocumentViews\Melnotro.Simulation.Common.DocumentViews.dll", "Melnotro.Simulation.Common.DocumentViews.Callback", out chartCallback);
        }

		public ISDFDocument GetProperty_ServerWindow()
		{
			return serverWindow;
		}

		/// <summary>
		/// Walks the document's views in order and returns the first one that supports
		/// ISDFGraphicalView, or null if none does. Painting and size queries all go through this
		/// lookup on every call, so none of them work until such a view exists.
		/// </summary>
		public ISDFGraphicalView GetProperty_GraphicalView()
		{
			// Now there is series of views associated with the server document. Looking for the ISDFGraphicalView.
			
			IServerDocument documentInterface = ServerWindow as IServerDocument;

			for (int i = 0; i < documentInterface.GetCount(); i++)
			{
				IServerDocumentView view = documentInterface.GetView(i);

				if (Utils.Supports<ISDFGraphicalView>(view, out _))
				{
					return view as ISDFGraphicalView;
				}
			}

			return null;
		}

		/// <summary>
		/// Returns null when the server document does not implement ISimViewCommands.
		/// </summary>
		public ISimViewCommands GetProperty_Commands()
		{
			if (Utils.Supports<ISimViewCommands>(ServerWindow, out ISimViewCommands commands))
			{
				return commands;
			}

			return null;
		}

		public IViewManager GetProperty_ViewManager()
		{
			Utils.Supports<IViewManager>(viewManager, out IViewManager result);
			return result;
		}

		public bool GetProperty_FullyLoaded()
		{
			return fullyLoaded;
		}

		public void SetProperty_FullyLoaded(bool value)
		{
			fullyLoaded = value;
		}

		public int GetProperty_FilteredWavesBlend()
		{
			return filteredWavesBlend;
		}

		public void SetProperty_FilteredWavesBlend(int value)
		{
			filteredWavesBlend = value;
		}


		public int GetProperty_ChartCount()
		{
			return charts.Count;
		}

		public int GetProperty_HiddenChartCount()
		{
			return hiddenCharts.Count;
		}


		/// <summary>
		/// Out-of-range indexes give null instead of throwing, so callers such as DeleteSingleChart
		/// can pass -1 from a failed name lookup.
		/// </summary>
		public IChart GetProperty_Chart(int index)
		{
			if ((index < 0) || (index > (charts.Count - 1)))
			{
				return null;
			}

			Utils.Supports<IChart>(charts[index], out IChart result);
			return result;
        }

		public IChart GetProperty_HiddenChart(int index)
		{
			if ((index < 0) || (index > (hiddenCharts.Count - 1)))
			{
				return null;
			}

			Utils.Supports<IChart>(hiddenCharts[index], out IChart result);
			return result;
		}

		public Rt_SimView.ISimViewChart GetProperty_ChartIntf(int index)
		{
			if ((index < 0) || (index > (charts.Count - 1)))
			{
				return null;
			}

			return Charts(index) as Rt_SimView.ISimViewChart;
		}


		/// <summary>
		/// Linear scan that returns the first visible chart whose name matches according to
		/// StringUtils.StringsEqual, or -1. Hidden charts are never searched.
		/// </summary>
		public int GetProperty_ChartIndexByName(string name)
		{
			for (int i = 0; i < ChartCount; i++)
			{
				if (StringUtils.StringsEqual(Charts(i).GetProperty_Name(), name))
				{
					return i;
				}
			}

			return -1;
		}

		public int GetProperty_ChartIndexByChart(IChart chart)
		{
			return charts.IndexOf(chart);
		}

		/// <summary>
		/// Same as the name lookup but matches the unique id. ChartById and GetMainChart use it to
		/// follow RelatedChartId links.
		/// </summary>
		public int GetProperty_ChartIndexById(string id)
		{
			for (int i = 0; i < ChartCount; i++)
			{
				if (StringUtils.StringsEqual(Charts(i).GetProperty_UniqueId(), id))
				{
					return i;
				}
			}

			return -1;
		}

		public IChart GetProperty_ChartByName(string name)
		{
			int idx = ChartIndexByName(name);
			if (idx < 0)
			{
				return null;
			}

			Utils.Supports<IChart>(Charts(idx), out IChart result);
			return result;
		}

		public IChart GetProperty_ChartById(string id)
		{
			int idx = ChartIndexById(id);
			if (idx < 0)
			{
				return null;
			}

			Utils.Supports<IChart>(Charts(idx), out IChart result);
			return result;
		}

		public Rt_SimView.ISimViewChart GetProperty_ChartIntfByName(string name)
		{
			Utils.Supports<Rt_SimView.ISimViewChart>(ChartByName(name), out Rt_SimView.ISimViewChart intf);
			return intf;
		}

		public bool GetProperty_ChartHidden(IChart chart)
		{
			return ((hiddenCharts.IndexOf(chart)) != -1);
		}

		/// <summary>
		/// Null whenever the raw chartIndex is out of range, even though ActiveChartIndex would
		/// report 0 in that case.
		/// </summary>
		public IChart GetProperty_ActiveChart()
		{
			if ((chartIndex < 0) || (chartIndex >= ChartCount))
			{
				return null;
			}

			Utils.Supports<IChart>(Charts(ActiveChartIndex), out IChart result);
			return result;
		}

		/// <summary>
		/// A non-null chart that is not yet in the list is appended first and then made active.
		/// Null gives index -1, which clears the active chart.
		/// </summary>
		public void SetProperty_ActiveChart(IChart value)
		{
			int idx = charts.IndexOf(value);

			if ((idx == -1) && (value != null))
			{
				// charts.Add returns the new position, so the appended chart becomes active.
				idx = charts.Add(value);
			}

			ActiveChartIndex = idx;
		}

		public string GetProperty_ActiveChartName()
		{
			if (ActiveChart == null)
			{
				return "";
			}

			return ActiveChart.GetProperty_Name();
		}

		public Rt_SimView.ISimViewChart GetProperty_ActiveChartIntf()
		{
			return (ActiveChart as Rt_SimView.ISimViewChart);
		}

		/// <summary>
		/// Values that do not support IChart are ignored and leave the active chart unchanged.
		/// </summary>
		public void SetProperty_ActiveChartIntf(Rt_SimView.ISimViewChart value)
		{
			if (Utils.Supports<IChart>(value, out IChart chart))
			{
				ActiveChart = chart;
			}
        }

		/// <summary>
		/// Clamped view of chartIndex. An empty list gives -1 and a stale index gives 0. For
		/// example, with 3 charts and chartIndex 5 the result is 0.
		/// </summary>
		public int GetProperty_ActiveChartIndex()
		{
			if (charts.Count == 0)
			{
				return -1;
			}

			if ((chartIndex < 0) || (chartIndex > (charts.Count - 1)))
			{
				return 0;
			}
			else
			{
				return chartIndex;
			}
		}

		/// <summary>
		/// The value is not range-checked. An out-of-range value stores a raw index, and
		/// ActiveChart then returns null.
		/// </summary>
		public void SetProperty_ActiveChartIndex(int value)
		{
			// Setting the same index again skips the repaint and the full update.
			if (value == chartIndex)
			{
				return;
			}

			// do carefull update. first unhighlight active chart. next - highlight new active chart and update caption
			IPainter thePainter = GraphicalView.GetProperty_Painter();

			if (ActiveChart != null)
			{
				// Passing true removes the highlight from the outgoing chart. It has to happen
				// before chartIndex changes, because ActiveChart reads chartIndex.
				thePainter.Export_ToScreen_HighLight(ActiveChart, true);
			}

			chartIndex = value;

			if (ActiveChart != null)
			{
				thePainter.Export_ToScreen_HighLight(ActiveChart, false);
			}

			// FullUpdate refreshes the tabs and the caption for the new active chart.
			ViewManager.FullUpdate();
		}

		/// <summary>
		/// Adds up the point counts of all source waves in both visible and hidden charts. It is
		/// used as an overall figure for memory statistics.
		/// </summary>
		public int GetProperty_TotalPointCount()
		{
			int result = 0;

			for (int i = 0; i < ChartCount; i++)
			{
				for (int j = 0; j < Charts(i).GetProperty_SourceWaveCount(); j++)
				{
					result += Charts(i).GetProperty_SourceWave(j).GetProperty_PointCount();
				}
			}

			for (int i = 0; i < HiddenChartCount; i++)
			{
				for (int j = 0; j < HiddenCharts(i).GetProperty_SourceWaveCount(); j++)
				{
					result += HiddenCharts(i).GetProperty_SourceWave(j).GetProperty_PointCount();
				}
			}

			return result;
		}

		public bool GetProperty_Modified()
		{
			return modified;
		}

		/// <summary>
		/// Broadcasts eNID_ModifiedChanged only when the flag actually changes, and only when the
		/// server window supports IServerDocument. Otherwise the flag is stored silently.
		/// </summary>
		public void SetProperty_Modified(bool value)
		{
			if (modified != value)
			{
				modified = value;

				if (!Utils.Supports<IServerDocument>(ServerWindow, out IServerDocument serverDocument))
				{
					return;
				}

				DocumentNotification modifiedNotification = new DocumentNotification(DXP.TNotificationId.eNID_ModifiedChanged, serverDocument, null);
				DXP.GlobalVars.Client.BroadcastNotification(modifiedNotification);
			}
		}

		public bool GetProperty_RestoreSetup()
		{
			return restoreSetup;
		}

		public void SetProperty_RestoreSetup(bool value)
		{
			restoreSetup = value;
		}

		public bool GetProperty_SetupFileWritten()
		{
			return setupFileWritten;
		}

		public string GetProperty_SetupFileName()
		{
			return GetSetupFileName(GetProperty_FileName());
		}

		/// <summary>
		/// Empty when there is no server window. GetSetupFileName then produces just ".stp" in the
		/// temp folder.
		/// </summary>
		public string GetProperty_FileName()
		{
			if (ServerWindow != null)
			{
				return ServerWindow.GetProperty_DocumentName();
			}
			else
			{
				return "";
			}
		}

		/* Methods */
		void CheckProcessMessages(double argDateTime)
		{
			if ((argDateTime - lastProcessMessagesTime) > 0.1)
			{
				Application.DoEvents();
				lastProcessMessagesTime = argDateTime;
			}
		}

		/// <summary>
		/// Builds the setup file path in the user's temp folder from the document's file name
		/// alone. For example, a document named run.sdf maps to run.sdf.stp in the temp folder.
		/// </summary>
		private string GetSetupFileName(string argFileName)
		{
			return Path.GetTempPath() + Path.GetFileName(argFileName) + ".stp";
		}

		/// <summary>
		/// Packs a plotted wave's undecorated name and expressions, units, colour, plot and axis
		/// position and measurement count for the callback. Plot and axis indexes fall back to 0
		/// when the wave has no parent chart or plot.
		/// </summary>
		private TExpressionData GetExpressionDataByWave(IPlottedWave argWave)
		{
			IChart chart = argWave.GetProperty_ParentChart();
			IPlot plot = (chart == null) ? null : chart.GetPlotByWave(argWave);
			IPlotAxis axis = (plot == null) ? null : plot.GetAxisForWave(argWave);

			int plotIndex = 0;
			if (plot != null)
			{
				plotIndex = chart.GetPlotIndexByWave(argWave);
			}

			int axisIndex = 0;
			if (axis != null)
			{
				axisIndex = plot.IndexOfAxis(axis);
			}

			TExpressionData result = new TExpressionData();
			result.Name = WaveFunctions.UndecorateWaveName(argWave.GetProperty_Name(), argWave.GetProperty_Suffix());
			result.ExpressionX = WaveFunctions.UndecorateWaveExpression(argWave.GetProperty_XEquationString(), argWave.GetProperty_Suffix());
			result.ExpressionY = WaveFunctions.UndecorateWaveExpression(argWave.GetProperty_EquationString(), argWave.GetProperty_Suffix());
			result.Units = argWave.GetProperty_YUnits();
			result.Color = argWave.GetProperty_Color();
			result.PlotIndex = plotIndex;
			result.AxisIndex = axisIndex;
			result.MeasNum = argWave.GetProperty_TotalMeasurements();

			// A name equal to its Y expression carries no extra information, so it is sent as
			// empty.
			if (StringUtils.StringsEqual(result.Name, result.ExpressionY))
			{
				result.Name = "";
			}

			return result;
		}

		/* Read/Write methods */
		public void Save_ChartSetups()
		{
			FileIOFunctions.Save_ChartSetupsFile(SetupFileName, this);
			setupFileWritten = true;
		}

		/// <summary>
		/// The path is rebuilt from the passed file name rather than the current one. This lets a
		/// caller delete the file written under a document's old name.
		/// </summary>
		public void Delete_ChartSetups(string argFilename)
		{
			if (!setupFileWritten)
			{
				return;
			}

			File.Delete(GetSetupFileName(argFilename));
			setupFileWritten = false;
		}

		/* Charts Collection methods */
		public void ClearCharts()
		{
			charts.Clear();
			chartIndex = -1;
		}

		/// <summary>
		/// Walks backwards so deleting index i does not shift charts still to be visited.
		/// Measurement tables are kept even when they have no source waves, because their content
		/// is not source waves.
		/// </summary>
		public void DeleteEmptyCharts()
		{
			for (int i = ChartCount - 1; i >= 0; i--)
			{
				if ((Charts(i).GetProperty_ChartType() != TSimViewChartType.eSimViewChartType_MeasTable) &&
			        (Charts(i).GetProperty_SourceWaveCount() == 0))
				{
					DeleteChart(i);
				}
			}
		}

		/// <summary>
		/// Deletes a chart but first moves every source wave that is not a simulation wave (type
		/// other than eSim) into argKeepWaveList, so a replacement chart can adopt them. A negative
		/// or unknown index gives a null chart and nothing happens.
		/// </summary>
		public void DeleteSingleChart(int argChartIndex, TSourceWaveList argKeepWaveList)
		{
			IChart chart = Charts(argChartIndex);
			if (chart == null)
			{
				return;
			}

			// Iterates backwards because DeleteSourceWave(i) removes the wave and shifts later
			// indexes.
			for (int i = (chart.GetProperty_SourceWaveCount() - 1); i >= 0; i--)
			{
				ISourceWave sourceWave = chart.GetProperty_SourceWave(i);

				if (sourceWave.GetProperty_WaveType() != TWaveType.eSim)
				{
					argKeepWaveList.Add(sourceWave);
					chart.DeleteSourceWave(i);
				}
			}

			DeleteChart(argChartIndex);
		}

		/// <summary>
		/// Builds a TWaveChart, places it at argChartIndex (-1 appends), makes it active and marks
		/// the collection modified. FFT and SV_CreateChart pass the index of the chart they
		/// replace, so the new chart takes the same tab position.
		/// </summary>
		public IChart CreateNewChart(string argChartName, string argChartTitle, string argXUnitStr, string argXAxisLabel, bool argComplexFlag, BasicTypes.TScaleMode argScaleMode, Rt_SimView.TSimViewChartType argChartType, TChartView argView, int argChartIndex)
		{
			TWaveChart chart = new TWaveChart(argChartName, this);

			chart.SimRunning = true;   // used to temporarily stop replotting until all data calculated for each plot

			chart.ChartType = argChartType;
			// A blank view gets -1 visible plots; any other view gets 1.
			if (argView == TChartView.eBlank)
			{
				chart.SetProperty_VisiblePlots(-1);
			}
			else
			{
				chart.VisiblePlots = Math.Max(-1, 1);
			}

			chart.XScaleMode = argScaleMode;
			chart.ComplexY = argComplexFlag;
			chart.Title = argChartTitle;               // used to label plot title

			chart.XUnits = argXUnitStr;
			chart.XAxisLabel = argXAxisLabel;


			// If index is -1 add chart to the end of the list
			if (argChartIndex == -1)
			{
				AddChart(chart);
			}
			else
			{
				InsertChart(argChartIndex, chart);
			}

			ActiveChart = chart;

			Modified = true;
			return chart;
		}

		/// <summary>
		/// Creates or replaces a chart named after the source with "_FFT" appended. It copies each
		/// source wave as an FFT wave, then rebuilds the source's plot layout with matching plotted
		/// waves. The busy state is ended in the finally block even if a step throws.
		/// </summary>
		public IChart ChartFFT_Create(IChart argChart)
		{
			IChart result;

			if (argChart == null)
			{
				return null;
			}

			ViewManager.BeginSimViewBusy();

			try
			{
				string name = argChart.GetProperty_Name() + "_FFT";
				TSourceWaveList keepWaveList = new TSourceWaveList();
				int idx = ChartIndexByName(name);
				// If no chart has the FFT name yet, idx is -1 and this call does nothing.
				// CreateNewChart then appends the new chart. Otherwise the old FFT chart's
				// non-simulation waves are kept and it is removed from position idx.
				DeleteSingleChart(idx, keepWaveList);

				// Create destination chart ...
				IChart fftChart = CreateNewChart(name, "", "Hz", "", false, BasicTypes.TScaleMode.eLinear, TSimViewChartType.eSimViewChartType_XYscatter, TChartView.ePlot, idx);

				// Move kept waves ...
				for (int i = 0; i < keepWaveList.Count; i++)
				{
					keepWaveList[i].SetProperty_ParentChart(fftChart);
					fftChart.AddSourceWave(keepWaveList[i]);
				}

				// Passed by ref to MakeFFTWave, so the length in the title below is the value left
				// after the last wave was transformed.
				int fftLength = argChart.GetProperty_DocumentOptions().GetProperty_FFTLength();

				// FFTs are always in magnitude & angle mode
				fftChart.SetProperty_VisiblePlots(argChart.GetProperty_VisiblePlots());
				fftChart.SetProperty_FourierFlag(true);

				// Create a copy of each sourcewave in the argument chart ...
				for (int waveIndex = 0; waveIndex < argChart.GetProperty_SourceWaveCount(); waveIndex++)
				{
					string newWaveName = argChart.GetProperty_SourceWave(waveIndex).GetProperty_Name();
					string yUnits = argChart.GetProperty_SourceWave(waveIndex).GetProperty_YUnits();

					ISourceWave sourceWave = new TSourceWave(fftChart, newWaveName, false, false);
					fftChart.AddSourceWave(sourceWave);
					sourceWave.SetProperty_YUnits(yUnits);
					sourceWave.SetProperty_Suffix(argChart.GetProperty_SourceWave(waveIndex).GetProperty_Suffix());
					argChart.GetProperty_SourceWave(waveIndex).MakeFFTWave(sourceWave, ref fftLength);

					// Keeps the UI responsive between per-wave FFT computations.
					Application.DoEvents();
				}

				string fftTitle = "FFT of \"" + argChart.GetProperty_Name() + "\" Chart";
				fftTitle += ", length = " + fftLength.ToString();
				fftChart.GetProperty_ChartOptions().SetProperty_Title(fftTitle);

				for (int plotIndex = 0; plotIndex < argChart.GetProperty_PlotCount(); plotIndex++)
				{
					IPlottedWaveList waveList = argChart.GetProperty_Plot(plotIndex).GetFullWaveList();

					for (int waveIndex = 0; waveIndex < waveList.GetCount(); waveIndex++)
					{
						IPlottedWave refWave = waveList.GetProperty_PlottedWave(waveIndex);
						IPlottedWave newWave = new TPlottedWave(fftChart, refWave.GetProperty_Name(), refWave.GetProperty_EquationString(), "", refWave.GetProperty_Color(), false, false, null);
						newWave.CreateWaveFromRef();

						// The first wave of each source plot opens a new plot, and each following
						// wave joins the plot just appended. This reproduces the source's grouping
						// of waves into plots.
						if (waveIndex == 0) // addplot
						{
							fftChart.AppendNewPlot(newWave, GraphicalView.GetPlotWidthInMils());
						}
						else // add
						{
							fftChart.AddWaveToTargetPlot(newWave, fftChart.GetProperty_Plot(fftChart.GetProperty_PlotCount() - 1), false);
						}
					}
				}

				fftChart.UpdateAllPlots();

				// The X grid is reset unless a saved setup is being restored and the chart does
				// not need X initialisation, or the chart asks to keep its XY scale.
				if ((!RestoreSetup) || (fftChart.GetProperty_InitializeXNeeded()))
				{
					if (!fftChart.GetProperty_KeepXYScale())
					{
						fftChart.SetState_InitialGridX();
					}
				}

				// The source chart is made active again, so creating the FFT chart does not move
				// the user away from the source tab.
				ActiveChart = argChart;
				result = fftChart;
			}
			finally
			{
				ViewManager.EndSimViewBusy();
			}

			return result;
		}

		/// <summary>
		/// Appends one complex sample to a wave and replots from that point. For XY scatter charts,
		/// it uses each change of X value as the moment to let the message loop run.
		/// </summary>
		public void AddDataPointToChart(IChart argChart, ISourceWave argWave, double argRealX, double argImaginaryX, double argRealY, double argImaginaryY)
		{
			if ((argChart == null) || (argWave == null))
			{
				return;
			}

			// -1E20 is the marker for "no current X yet", so the first sample just records its X.
			if (argChart.GetProperty_CurrentXVal() == -1E20)
			{
				argChart.SetProperty_CurrentXVal(argRealX);
			}

			if ((argChart.GetProperty_ChartType() == TSimViewChartType.eSimViewChartType_XYscatter) && (argRealX != argChart.GetProperty_CurrentXVal()))
			{
				// If new time point: CheckEventQue 
				CheckProcessMessages(Utils.GetTotalSeconds());
				argChart.SetProperty_CurrentXVal(argRealX);
			}

			argWave.AddPoint(argRealX, argImaginaryX, argRealY, argImaginaryY);
			// Passing the index of the last point lets the plots extend their drawing
			// incrementally from that point.
			argChart.UpdateAllPlots(argWave.GetProperty_PointCount() - 1);

			argWave.SetProperty_CumulativeError(0.0);
		}

		/// <summary>
		/// Returns the index the chart was appended at, which is the count before insertion.
		/// </summary>
		public int AddChart(IChart argChart)
		{
			int result = charts.Count;
			InsertChart(charts.Count, argChart);
			return result;
		}

		// create a default WaveChart named argChartName
		public IChart NewChart(string argChartName)
		{
			TWaveChart chart = new TWaveChart(argChartName, this);
			AddChart(chart);
			return chart;
		}

		/// <summary>
		/// The first chart to arrive becomes active. Inserting into a non-empty list leaves
		/// chartIndex unchanged.
		/// </summary>
		public void InsertChart(int argChartIndex, IChart argChart)
		{
			charts.Insert(argChartIndex, argChart);

			if (charts.Count == 1)
			{
				chartIndex = 0;
			}

			ViewManager.UpdateChartTabs();
		}

		public void DeleteChart(int argChartIndex)
		{
			DeleteChartEx(argChartIndex, true);
		}

		/// <summary>
		/// Removes the visible chart at the index and keeps chartIndex pointing at a sensible
		/// chart. notifyCallback is false when the chart is only being hidden, so the callback is
		/// not told it was removed.
		/// </summary>
		public void DeleteChartEx(int argChartIndex, bool notifyCallback)
		{
			if (argChartIndex < 0 || argChartIndex > ChartCount - 1)
			{
				return;
			}

			IChart chart = charts[argChartIndex] as IChart;

			if (notifyCallback && chartCallback != null)
			{
				// Callbacks ...
				chartCallback.RemoveChart(chart.GetProperty_UniqueId());
			}

			// do careful update. first unhighlight chart. next - highlight new active chart and update caption
			GraphicalView.GetProperty_Painter().Export_ToScreen_HighLight(chart, true);

			charts.Delete(argChartIndex);

			// Deleting a tab before the active one shifts the active one left. For example, active
			// 3 with index 1 deleted gives active 2.
			if (chartIndex > argChartIndex)
			{
				chartIndex--;
				ViewManager.UpdateChartTabs();
			}
			else if (chartIndex == argChartIndex)
			{
				if (ChartCount == 0)
				{
					chartIndex = -1;

				}
				else // (ChartCount >0)
				{
					// When the active chart itself goes, the one before it becomes active. For
					// example, active 2 gives 1, and active 0 stays 0 and points at the chart that
					// moved into slot 0.
					chartIndex = Math.Max(chartIndex - 1, 0);
				}

				// The active chart changed, so a full update is needed instead of just a tab
				// refresh.
				ViewManager.FullUpdate();
			}
			else
			{
				ViewManager.UpdateChartTabs();
			}

			Modified = true;
		}

		/// <summary>
		/// Inserts a replicated copy right after the original and makes it active. The name is made
		/// unique by trying "Name Copy", then "Name Copy 1", "Name Copy 2" and so on, checking
		/// visible charts only.
		/// </summary>
		public IChart DuplicateChart(int argChartIndex)
		{
			if ((argChartIndex < 0) || (argChartIndex > (ChartCount - 1)))
			{
				return null;
			}

			IChart originChart = Charts(argChartIndex);

			string newChartName = originChart.GetProperty_Name() + " Copy";
			int copyId = 0;

			while (ChartByName(newChartName) != null)
			{
				copyId++;
				newChartName = originChart.GetProperty_Name() + " Copy " + copyId.ToString();
			}

			IChart newChart = originChart.Replicate();
			newChart.SetProperty_Name(newChartName);

			charts.Insert(argChartIndex + 1, newChart);
			// Assigned directly instead of through ActiveChartIndex, so no highlight swap happens.
			// FullUpdate repaints everything instead.
			chartIndex = argChartIndex + 1;
			ViewManager.FullUpdate();

			Modified = true;

			return newChart;
		}

		/// <summary>
		/// The chart goes to the hidden list before it is removed from the tabs, so it is never
		/// held by neither list. The callback is not notified.
		/// </summary>
		public void HideChart(int argChartIndex)
		{
			if (argChartIndex < 0 || argChartIndex > (ChartCount - 1))
			{
				return;
			}

			IChart theChart = Charts(argChartIndex);
			hiddenCharts.Add(theChart);
			DeleteChartEx(argChartIndex, false);
		}

		/// <summary>
		/// The index is into the hidden list. The chart is appended as the last visible tab and its
		/// highlight is repainted.
		/// </summary>
		public void ShowChart(int argChartIndex)
		{
			if (argChartIndex < 0 || argChartIndex > (HiddenChartCount - 1))
			{
				return;
			}

			IChart theChart = HiddenCharts(argChartIndex);
			AddChart(theChart);
			hiddenCharts.Remove(theChart);
			GraphicalView.GetProperty_Painter().Export_ToScreen_HighLight(theChart, false);
		}

		public void UpdateAllCharts()
		{
			for (int i = 0; i < ChartCount; i++)
			{
				Charts(i).UpdateAllPlots();
			}
		}

		// if uninitialised, Init X axes 
		// other replot with current X limits
		public void InitializeXAxes()
		{
			for (int i = 0; i < ChartCount; i++)
			{
				IChart theChart = Charts(i);

				if (theChart.GetProperty_InitializeXNeeded())
				{
					theChart.SetState_InitialGridX();
				}
				else
				{
					theChart.SetState_XMinMax();
				}
			}
		}

		public int GetChartIndex(IChart argChart)
		{
			return ChartIndexByChart(argChart);
		}

		/// <summary>
		/// Moves a tab and makes it active. argToIndex may equal ChartCount, meaning after the last
		/// tab. Returns false for a no-op or any out-of-range index.
		/// </summary>
		public bool MoveChart(int argFromIndex, int argToIndex)
		{
			if (argFromIndex == argToIndex)
			{
				return false;
			}

			if (argFromIndex < 0)
			{
				return false;
			}

			if (argFromIndex >= ChartCount)
			{
				return false;
			}

			if (argToIndex < 0)
			{
				return false;
			}

			if (argToIndex > ChartCount)
			{
				return false;
			}

			IChart theChart = Charts(argFromIndex);

			charts.Delete(argFromIndex);
			// Removing the chart first shifts later slots left, so a forward target is reduced by
			// one. For example, with 5 charts, moving 1 to 4 removes slot 1 and inserts at 3,
			// which puts the chart just before the old last chart.
			if (argToIndex > argFromIndex)
			{
				argToIndex--;
			}

			charts.Insert(argToIndex, theChart);

			// Set without a repaint; the caller is expected to refresh the view.
			chartIndex = argToIndex;
            
			return true;
		}


		/// <summary>
		/// An unknown name gives -1, which leaves no active chart.
		/// </summary>
		public void SetActiveChartByName(string argName)
		{
			ActiveChartIndex = ChartIndexByName(argName);
		}

		/// <summary>
		/// The toolbar state is refreshed after the process is stored, because commands that stop
		/// the simulator depend on it.
		/// </summary>
		public void SetProcessForStopSimulator(string argProcess)
		{
			processForStop = argProcess;

			// Toolbar ...
			DXP.GlobalVars.Client.GetGUIManager().UpdateInterfaceState();
		}

		public string GetProcessForStopSimulator()
		{
			return processForStop;
		}


		/// <summary>
		/// Builds a histogram of one measurement's results over the given wave and its related
		/// waves, and adds it as a step curve to the histogram chart linked to the wave's root
		/// chart. The chart, plot and axis are created when they do not exist yet.
		/// </summary>
		public void AddMeasurementHistogram(IPlottedWave argWave, int argMeasNum, string argName, string argUnits, int argPlotNum, int argAxisNum, int argColor, int argBinsCount)
		{
			double min = 0.0;
			double max = 0.0;
			double[] bins = new double[0];

			if (!EDP.GlobalVars.ProductFeatures.GetSimulationFeatures().MeasurementsEnabled())
            {
				return;
            }

			// Usage analytics...
			if (!suspendMeasurementAnalytics)
			{
				IAnalyticsMonitor varAnalyticsMonitorIntf = DXP.GlobalVars.Client.GetClientAPI().GetAnalyticsMonitor();

				if (varAnalyticsMonitorIntf != null)
				{
					if (varAnalyticsMonitorIntf.GetEnabled())
					{
						varAnalyticsMonitorIntf.TrackFeature("Simulation", "Measurement.Histogram");
					}
				}
			}

			IChart chart = argWave.GetProperty_ParentChart();

			// Validation ...
			if (chart == null)
            {
				return;
            }

			IPlot plot = chart.GetPlotByWave(argWave);

			// Local function that captures min, max and bins. It is only called after
			// CalcHistogram has filled them and the range has been adjusted below. It also
			// reassigns the captured plot variable.
			void AddHistogram(int argRealBinsCount)
            {
				// Create Measurement Histogram chart ...
				ISimViewChart newChart;
				IChart mainChart = GetMainChart(chart);

				IChart resultChart = GetMeasurementHistogramChart(mainChart);

				// No histogram chart is linked to this root chart yet, so one is created with four
				// visible plots and tied to the root through RelatedChartId.
				if (resultChart == null)
				{
					newChart = SV_CreateChart("Measurement Histogram", TSimViewChartType.eSimViewChartType_XYscatter, 4, false);

					newChart.SV_FormatXAxis("", "", TSimViewGridType.eSimViewGridType_Linear, min, max);

					resultChart = newChart as IChart;
					resultChart.SetProperty_RelatedChartId(mainChart.GetProperty_UniqueId());

					ViewManager.UpdateMeasurementsList();
				}
				else
				{
					newChart = resultChart as ISimViewChart;
					ActiveChart = resultChart;
				}

				// Create new wave ...
				string waveName = CreateSourceWaveName(argName + "_" + argRealBinsCount.ToString() + "bins", resultChart);
				int waveNum = newChart.SV_NewWaveform(waveName, "", true, false, false, "%");
				ISourceWave newWave = resultChart.GetProperty_SourceWave(waveNum);

				// Add data ...
				double binWidth = (max - min) / argRealBinsCount;

				for (int i = 0; i < argRealBinsCount; i++)
				{
					newWave.AddPoint(min + (binWidth * i), 0, bins[i], 0);
					newWave.AddPoint(min + (binWidth * (i + 1)), 0, bins[i], 0);
				}

				// Plotted wave ...
				TPlottedWave plottedWave = new TPlottedWave(resultChart, argName, waveName, "", unchecked((uint)argColor), false, false, null);

				plottedWave.YUnits = argUnits;

				// Show wave ...
				while (resultChart.GetProperty_PlotCount() <= argPlotNum)
				{
					plot = resultChart.AppendNewPlot(null);

					IPlotAxis plotAxis = plot.GetProperty_AxisInterface(0);
					plotAxis.SetProperty_AxisLabel("Percentage");
				}

				plot = resultChart.GetProperty_Plot(argPlotNum);

				string xAxisLabel = argWave.GetProperty_Measurement(argMeasNum).GetProperty_Name();
				// The X label stays the measurement name while the plot is empty or already shows
				// the same measurement. Mixing different measurements in one plot blanks it.
				plot.GetProperty_XAxis().SetProperty_XAxisLabel((plot.GetProperty_WaveCount() == 0) || (plot.GetProperty_XAxis().GetProperty_XAxisLabel() == xAxisLabel) ? xAxisLabel : "");

				if (plot.GetProperty_WaveCount() == 0)
				{
					// The X scale is only set from this histogram when it is the first wave on the
					// plot, so later histograms share the existing range.
					plot.SetXScale(min, max, 10, BasicTypes.TScaleMode.eLinear, 0);
				}

				resultChart.SetProperty_ActivePlot(plot);

				// Axes are added up to argAxisNum, and only a newly added target axis gets the
				// "Percentage" label.
				if (plot.GetProperty_AxisCount() <= argAxisNum)
				{
					while (plot.GetProperty_AxisCount() <= argAxisNum)
					{
						plot.AddEmptyAxis();
					}

					IPlotAxis axis = plot.GetProperty_AxisInterface(argAxisNum);
					axis.SetProperty_AxisLabel("Percentage");
				}
				else
				{
					IPlotAxis axis = plot.GetProperty_AxisInterface(argAxisNum);
				}

				plot.SelectAxis(argAxisNum);

				resultChart.ShowWaveEx(plottedWave, false, false, false);

				// Callbacks ...
				chartCallback?.AddMeasurementHistogram(
					argWave.GetProperty_ParentChart().GetProperty_UniqueId(), resultChart.GetProperty_UniqueId(),
					GetExpressionDataByWave(argWave), new TMeasurementEditor(argWave), argMeasNum,
					argName, argUnits, argPlotNum, argAxisNum, argColor, argBinsCount);

				ViewManager.UpdateWavesList();

				resultChart.UpdateAllPlots();
				resultChart.SizeAllPlots();
				ViewManager.InvalidateWindows();
			}

			if (plot == null)
			{
				return;
			}

			// Starts with the wave itself and lets the chart append the waves that belong with it
			// on this plot. The measurement result of each of them becomes one histogram sample.
			TPlottedWaveList sourceWaveList = new TPlottedWaveList();
			sourceWaveList.Add(argWave);
			chart.GetWaveRange(argWave, plot, sourceWaveList);
			int cnt = sourceWaveList.Count;

			double[] results = new double[] { };

			Utils.SetLength(ref results, cnt);

			//Results
			for (int i = 0; i < cnt; i++)
			{
				results[i] = sourceWaveList[i].GetProperty_Measurement(argMeasNum).GetResult();
			}

			WaveMathFunctions.CalcHistogram(results.Length, results, argBinsCount, ref min, ref max, ref bins);

			int realBinsCount = argBinsCount;

			// A non-finite range cannot be binned, so zero bins are drawn and the -1E20 marker is
			// used for both ends.
			if ((double.IsInfinity(min) || double.IsInfinity(max) || double.IsNaN(min) || double.IsNaN(max)))
			{
				realBinsCount = 0;
				min = -1E20;
				max = -1E20;
			}
			else if (min == max) 
			{
				realBinsCount = 1;

				double delta = 0;

				if (min == 0)
				{
					delta = 1E-12;
				}
				else
				{
					delta = min * 0.001;
				}

				min = min - delta;
				max = max + delta;
			}

			AddHistogram(realBinsCount);
		}

		/// <summary>
		/// Reports the layout a new histogram would be added into: the existing chart's plot count
		/// and its largest axis count. Without such a chart, or when it has no plots, it reports 1
		/// and 1.
		/// </summary>
		public void GetMeasurementHistogramChartInfo(IChart argMainChart, ref int argPlotsNum, ref int argAxesNum)
		{
			argPlotsNum = 1;
			argAxesNum = 1;

			IChart histogramChart = GetMeasurementHistogramChart(argMainChart);

			if (histogramChart != null)
			{
				int plotsNum = histogramChart.GetProperty_PlotCount();

				if (plotsNum > 0)
				{
					argPlotsNum = plotsNum;

					for (int i = 0; i < argPlotsNum; i++)
					{
						argAxesNum = Math.Max(argAxesNum, histogramChart.GetProperty_Plot(i).GetProperty_AxisCount());
					}
				}
			}
		}


		/// <summary>
		/// Plots a measurement against one sweep variable read from each wave's hint text. Waves
		/// are grouped into one curve per combination of the other variables, and only waves whose
		/// hints contain every requested "parameter = value" pair are used.
		/// </summary>
		public void AddMeasurementPlot(IPlottedWave argWave, int argMeasNum, string argName, string argUnits, int argPlotNum, int argAxisNum, int argColor,
			string argXAxisName, int argParamsNum, string[] argParameters, string[] argValues)
        {
			if (!EDP.GlobalVars.ProductFeatures.GetSimulationFeatures().MeasurementsEnabled())
			{
				return;
			}

			// Usage analytics...
			if (!suspendMeasurementAnalytics)
			{
				IAnalyticsMonitor varAnalyticsMonitorIntf = DXP.GlobalVars.Client.GetClientAPI().GetAnalyticsMonitor();

				if (varAnalyticsMonitorIntf != null)
				{
					if (varAnalyticsMonitorIntf.GetEnabled())
					{
						varAnalyticsMonitorIntf.TrackFeature("Simulation", "Measurement.Plot");
					}
				}
			}

			// Validation ...
			IChart chart = argWave.GetProperty_ParentChart();

			IPlot plot = (chart == null) ? null : chart.GetPlotByWave(argWave);

			if (plot == null)
			{
				return;
			}

			// Collect waves ...
			TPlottedWaveList sourceWaveList = new TPlottedWaveList();
			sourceWaveList.Add(argWave);
			chart.GetWaveRange(argWave, plot, sourceWaveList);
			int waveCount = sourceWaveList.Count;

			// Collect point-sets ...
			Dictionary<string, TPointList> pointSet = new Dictionary<string, TPointList>();

			for (int i = 0; i < waveCount; i++)
			{
				IPlottedWave sourceWave = sourceWaveList[i];
				string hint = sourceWave.GetProperty_Hint();

				if (hint != null)
				{
					// Add parameter-free wave-illustration support ...
					if (hint.StartsWith("x: ", StringComparison.OrdinalIgnoreCase))
					{
						string hintPrefix = "x: " + WaveFunctions.UndecorateWaveExpression(sourceWave.GetProperty_XEquationString(), sourceWave.GetProperty_Suffix()) + ", ";

						if (hint.StartsWith(hintPrefix))
						{
							hint = hint.Substring(hintPrefix.Length);
						}
					}
				}

				// The X variable must appear as its own "name = " token in the hint, otherwise the
				// wave cannot give an X value.
				if ((hint != null) && ContainsVariable(hint, argXAxisName + " = ", true))
				{
					bool allValuesAreUsed = true;

					int startPos = 0;
					int paramIndex = 0;

					for (int p = 0; p < argParamsNum; p++)
					{
						// argParameters and argValues are parallel arrays that are walked in step.
						// An empty value only requires "name = " to be present, which accepts any
						// value for that parameter.
						string substring = argParameters[startPos] + " = " + argValues[paramIndex];

						if (!ContainsVariable(hint, substring, string.IsNullOrEmpty(argValues[paramIndex])))
						{
							allValuesAreUsed = false;
							break;
						}

						startPos++;

						paramIndex++;
					}

					if (allValuesAreUsed)
					{
						ProcessWave(sourceWave, argMeasNum, hint, argXAxisName, pointSet);
					}
				}
			}

			// No wave matched the filter, so nothing is created and no callback is sent.
			if (pointSet.Count <= 0)
			{
				return;
			}

			// Create Measurement Plot chart ...
			IChart mainChart = GetMainChart(chart);
			IChart measurementPlotChart = GetMeasurementPlotChart(mainChart);
			ISimViewChart tableIntf;

			if (measurementPlotChart == null) // new chart
			{
				tableIntf = SV_CreateChart("Measurement Plot", TSimViewChartType.eSimViewChartType_MeasurementPlot, 4, false);
				tableIntf.SV_FormatXAxis("", "", TSimViewGridType.eSimViewGridType_Linear, 0, 1);

				measurementPlotChart = tableIntf as IChart;
				measurementPlotChart.SetProperty_RelatedChartId(mainChart.GetProperty_UniqueId());

				ViewManager.UpdateMeasurementsList();
			}
			else
			{
				tableIntf = measurementPlotChart as ISimViewChart;
				ActiveChart = measurementPlotChart;
			}

			// Appends plots until index argPlotNum exists, then targets that plot and its axis.
			while (measurementPlotChart.GetProperty_PlotCount() <= argPlotNum)
			{
				plot = measurementPlotChart.AppendNewPlot(null);
			}

			plot = measurementPlotChart.GetProperty_Plot(argPlotNum);

			plot.GetProperty_XAxis().SetProperty_XAxisLabel((plot.GetProperty_WaveCount() == 0) || (plot.GetProperty_XAxis().GetProperty_XAxisLabel() == argXAxisName) ? argXAxisName : "");

			measurementPlotChart.SetProperty_ActivePlot(plot);
			// Cleared here because a chart made through CreateNewChart starts with SimRunning set,
			// which holds back replotting.
			measurementPlotChart.SetProperty_SimRunning(false);

			// Add axis ...
			if (plot.GetProperty_AxisCount() <= argAxisNum)
			{
				while (plot.GetProperty_AxisCount() <= argAxisNum)
				{
					plot.AddEmptyAxis();
				}
			}
			else
			{
				IPlotAxis axis = plot.GetProperty_AxisInterface(argAxisNum);
			}

			plot.SelectAxis(argAxisNum);

			// Create new record and wave for each point-list ...
			TDoublePointComparator comparator = new TDoublePointComparator();
			string waveName = CreateSourceWaveName(argName + "_" + argXAxisName, measurementPlotChart);

			// With several conditions, each curve gets the suffix _1, _2 and so on, and a plotted
			// name such as "Gain 1", so the waves stay apart.
			bool isMergedWave = (pointSet.Count > 1) ? true : false;
			int suffixIndex = 1;

			foreach (KeyValuePair<string, TPointList> pair in pointSet)
			{
				// Points must be sorted by X
				pair.Value.Sort(comparator);

				// Create new wave ...                   
				int waveNum = tableIntf.SV_NewWaveform(waveName, "", true, false, false, "%");
				ISourceWave newWave = measurementPlotChart.GetProperty_SourceWave(waveNum);
				newWave.SetProperty_Hint(pair.Key);

				// When the measurement is disabled, the waves and records are still created but
				// left without points.
				if (argWave.GetProperty_Measurement(argMeasNum).GetProperty_Enabled())
				{
					// Copy points ...
					for (int j = 0; j < pair.Value.Count; j++)
					{
						newWave.AddPoint(pair.Value[j].X, 0, pair.Value[j].Y, 0);
					}
				}

				string plottedWaveName;

				if (isMergedWave)
				{
					plottedWaveName = argName + " " + suffixIndex.ToString();
					newWave.SetProperty_Suffix("_" + suffixIndex.ToString());
					newWave.SetProperty_Name(waveName + newWave.GetProperty_Suffix());
					suffixIndex++;
				}
				else
				{
					plottedWaveName = argName;
				}

				// Show wave ...
				IPlottedWave sampleWave = new TPlottedWave(measurementPlotChart, plottedWaveName, newWave.GetProperty_Name(), "", unchecked((uint)argColor), false, false, null);
				sampleWave.SetProperty_YUnits(argUnits);

				// Hint temporarily is used to store point sample-names
				sampleWave.SetProperty_Hint(pair.Key);
				sampleWave.SetProperty_Suffix(newWave.GetProperty_Suffix());

				if (plot.GetProperty_WaveCount() == 0)
				{
					// Set min. and max. values for the X-Axis
					plot.SetXScale(pair.Value[0].X, pair.Value[pair.Value.Count - 1].X, 10, BasicTypes.TScaleMode.eLinear, 0);
				}

				// A colour of -1 is passed as false in the last argument.
				measurementPlotChart.ShowWaveEx(sampleWave, false, false, false, !(argColor == -1));
			}

			// The parameter arrays are wrapped for the callback, and the wrappers are disposed as
			// soon as the callback returns.
			using (ArrayAllocHelper p1 = new ArrayAllocHelper(argParameters), p2 = new ArrayAllocHelper(argValues))
			{
				// Callbacks ...
				chartCallback?.AddMeasurementPlot(
					chart.GetProperty_UniqueId(), measurementPlotChart.GetProperty_UniqueId(),
					GetExpressionDataByWave(argWave), new TMeasurementEditor(argWave), argMeasNum,
					argName, argUnits, argPlotNum, argAxisNum, argColor, argXAxisName,
					argParamsNum, p1, p2);
			}

			ViewManager.UpdateWavesList();

			measurementPlotChart.UpdateAllPlots();
			measurementPlotChart.SizeAllPlots();
			ViewManager.InvalidateWindows();
		}

		/// <summary>
		/// Case-insensitive check that the first occurrence of substring starts a token: it is at
		/// the start or after a space. Unless allValues is set, it must also end at a comma or at
		/// the end of the hint. For example, in "R1 = 1k, R2 = 5", "R1 = 1k" matches while "R1 = 1"
		/// fails because 'k' follows it.
		/// </summary>
		private bool ContainsVariable(string hint, string substring, bool allValues)
		{
			int pos = hint.IndexOf(substring, StringComparison.OrdinalIgnoreCase);

			if (pos == -1)
			{
				return false;
			}

			if (pos != 0) // not first
			{
				if (hint[pos - 1] != ' ') // prev char is not a space
				{
					return false;
				}
			}

			pos = pos + substring.Length;

			if (!allValues && (pos < hint.Length))
			{
				if (hint[pos] != ',') // next char is not a comma
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Takes the X value out of a hint and files the wave's measurement result under a key
		/// built from the rest of the hint. For example, with X name V, "R1 = 1k, V = 2, C1 = 1n"
		/// gives X = 2 under the key "R1 = 1k, C1 = 1n".
		/// </summary>
		private void ProcessWave(IPlottedWave argWave, int argMeasNum, string hint, string argXAxisName, Dictionary<string, TPointList> pointSet)
        {
			int xPos = hint.IndexOf(argXAxisName + " = ", StringComparison.OrdinalIgnoreCase);

			if (xPos == -1)
			{
				return;
			}

			if (xPos != 0) // not first
			{
				if (hint[xPos - 1] != ' ') // prev char is not a space
				{
					return;
				}
			}

			string conditionName = hint.Substring(0, xPos);
			// Moves past the name and the three characters " = " to the start of the X value.
			xPos = xPos + argXAxisName.Length + 3;
			int commaPos = hint.IndexOf(", ", xPos);
			string xValueString;

			if (commaPos == -1) // hint = "xAxisVar = xconst1"
			{
				// The X assignment was last, so the trailing ", " is trimmed from the key. For
				// example, "R1 = 1k, V = 2" gives the key "R1 = 1k".
				if (conditionName.Length > 2)
				{
					conditionName = conditionName.Substring(0, conditionName.Length - 2);
				}

				xValueString = hint.Substring(xPos);
			}
			else // hint = "xAxisVar = xconst1, var1 = const1, ..."
			{
				conditionName = conditionName + hint.Substring(commaPos + 2);
				xValueString = hint.Substring(xPos, commaPos - xPos);
			}

			string tempUnits = string.Empty;

			TDoublePoint theMeasValue = new TDoublePoint();
			theMeasValue.X = WaveMathFunctions.ParseConstWithEngine(xValueString, ref tempUnits);
			theMeasValue.Y = argWave.GetProperty_Measurement(argMeasNum).GetResult();

			TPointList tablePoints;

			// Waves that share a key go into the same point list and later become one curve.
			if (!pointSet.TryGetValue(conditionName, out tablePoints))
			{
				tablePoints = new TPointList();
				pointSet.Add(conditionName, tablePoints);
			}

			tablePoints.Add(theMeasValue);
		}

		public void GetMeasurementPlotChartInfo(IChart argMainChart, ref int argPlotsNum, ref int argAxesNum)
		{
			argPlotsNum = 1;
			argAxesNum = 1;

			IChart plotChart = GetMeasurementPlotChart(argMainChart);

			if (plotChart != null)
			{
				int plotsNum = plotChart.GetProperty_PlotCount();

				if (plotsNum > 0)
				{
					argPlotsNum = plotsNum;

					for (int i = 0; i < argPlotsNum; i++)
					{
						argAxesNum = Math.Max(argAxesNum, plotChart.GetProperty_Plot(i).GetProperty_AxisCount());
					}
				}
			}
		}


		/// <summary>
		/// Makes sure a measurement table exists for the active chart's root chart and activates
		/// it. A new table gets one plot. The callback is told in both cases.
		/// </summary>
		public void AddMeasurementTable()
        {
			if (!EDP.GlobalVars.ProductFeatures.GetSimulationFeatures().MeasurementsEnabled())
			{
				return;
			}

			// Usage analytics...
			if (!suspendMeasurementAnalytics)
			{
				IAnalyticsMonitor varAnalyticsMonitorIntf = DXP.GlobalVars.Client.GetClientAPI().GetAnalyticsMonitor();

				if (varAnalyticsMonitorIntf != null)
				{
					if (varAnalyticsMonitorIntf.GetEnabled())
					{
						varAnalyticsMonitorIntf.TrackFeature("Simulation", "Measurement.Table");
					}
				}
			}

			if (ActiveChart == null)
			{
				return;
			}

			IChart mainChart = GetMainChart(ActiveChart);
			IChart measurementTableChart = GetMeasurementTableChart(mainChart);

			if (measurementTableChart == null) // new chart
			{
				ISimViewChart tableIntf = SV_CreateChart("Measurement Table", TSimViewChartType.eSimViewChartType_MeasTable, 4, false);

				measurementTableChart = tableIntf as IChart;
				measurementTableChart.SetProperty_RelatedChartId(mainChart.GetProperty_UniqueId());

				IPlot plot = measurementTableChart.AppendNewPlot(null);
				measurementTableChart.SetProperty_ActivePlot(plot);

				ViewManager.UpdateMeasurementsList();
			}
			else
			{
				ActiveChart = measurementTableChart;
			}

			// Callbacks ...
			chartCallback?.AddMeasurementTable(mainChart.GetProperty_UniqueId(), measurementTableChart.GetProperty_UniqueId());
		}


		/// <summary>
		/// Computes how much one measurement changes per swept parameter, comparing a base run with
		/// suffix "_s1" against the deviated runs among the wave's related waves. The results are
		/// written into the sensitivity chart of the root chart, which is cleared first.
		/// </summary>
		public void AddMeasurementSensitivity(IPlottedWave argWave, int argMeasNum)
        {
			if (!EDP.GlobalVars.ProductFeatures.GetSimulationFeatures().MeasurementsEnabled())
			{
				return;
			}

			IChart chart = argWave.GetProperty_ParentChart();
			IPlot plot = (chart == null) ? null : chart.GetPlotByWave(argWave);

			if (plot == null)
			{
				return;
			}

			TPlottedWaveList sourceWaveList = new TPlottedWaveList();
			sourceWaveList.Add(argWave);
			chart.GetWaveRange(argWave, plot, sourceWaveList);
			int cnt = sourceWaveList.Count;

			// At least a base run and one deviated run are needed.
			if (cnt < 2)
			{
				return;
			}

			IPlottedWave[] sourceWaves = new IPlottedWave[] { };

			Utils.SetLength(ref sourceWaves, cnt);

			for (int i = 0; i < cnt; i++)
			{
				sourceWaves[i] = sourceWaveList[i];
			}

			TWaveSuffixComparator comparator = new TWaveSuffixComparator();
			// Sorting by suffix puts the base run first; if the first wave is not "_s1", no base
			// run exists and nothing is done.
			Array.Sort(sourceWaves, comparator);

			// Verify 0-parameter wave (suffix 1) ...
			IPlottedWave baseWave = sourceWaves[0];

			if (baseWave.GetProperty_Suffix() != "_s1")
			{
				return;
			}

			double baseMeasValue = baseWave.GetProperty_Measurement(argMeasNum).GetResult();

			if (double.IsNaN(baseMeasValue))
			{
				return;
			}

			// Collect sensitivity data ...
			string[] paramNames = new string[] { };
			double[] baseParams = new double[] { };
			double[] deviatedParams = new double[] { };
			double[] deviatedMeasValues = new double[] { };

			Utils.SetLength(ref paramNames, cnt - 1);
			Utils.SetLength(ref baseParams, cnt - 1);
			Utils.SetLength(ref deviatedParams, cnt - 1);
			Utils.SetLength(ref deviatedMeasValues, cnt - 1);

			// 1-based read position in the base hint, matching the StringUtils position helpers
			// that GetRunParameterFromHint uses. Skipping an "x: ..., " prefix moves it past that
			// text.
			int sensId = 1;

			string hint = baseWave.GetProperty_Hint();

			// Add parameter-free wave-illustration support ...
			if (hint != null)
			{
				if (hint.StartsWith("x: ", StringComparison.OrdinalIgnoreCase))
				{
					string hintPrefix = "x: " + WaveFunctions.UndecorateWaveExpression(baseWave.GetProperty_XEquationString(), baseWave.GetProperty_Suffix()) + ", ";

					if (hint.StartsWith(hintPrefix))
					{
						sensId = sensId + hintPrefix.Length;
					}
				}
			}

			int runP = 0;

			for (int waveIdx = 1; waveIdx < cnt; waveIdx++)
            {
				IPlottedWave deviatedWave = sourceWaves[waveIdx];
				string hint2 = deviatedWave.GetProperty_Hint();
				int waveRunNum = GetSensWaveRunNum(deviatedWave);
				string paramName = "";
				double baseVal = 0, deviatedVal = 0;

				// Each run consumes the next parameter from the base hint, so the parser is
				// advanced until it reaches this wave's run number. For example, "_s3" gives run
				// 2. When a wave does not advance the run, paramName stays empty and its slot is
				// left unfilled.
				while (runP < waveRunNum)
				{
					paramName = GetRunParameterFromHint(hint, hint2, ref sensId, ref baseVal, ref deviatedVal);
					runP++;
				}

				if (!string.IsNullOrEmpty(paramName))
				{
					paramNames[waveIdx - 1] = paramName;
					baseParams[waveIdx - 1] = baseVal;
					deviatedParams[waveIdx - 1] = deviatedVal;
					deviatedMeasValues[waveIdx - 1] = deviatedWave.GetProperty_Measurement(argMeasNum).GetResult();
				}
			}

			double[] sensitivities = new double[] { };
			double[] normalizedSensitivities = new double[] { };
			double[] paramDeviations = new double[] { };
			double[] paramTolerances = new double[] { };

			bool toleranceMode = false;

			WaveMathFunctions.CalcMeasSensitivities(baseMeasValue, deviatedMeasValues, baseParams, deviatedParams, ref sensitivities, ref normalizedSensitivities,
				ref toleranceMode, ref paramDeviations, ref paramTolerances);

			// Normalize to the maximum ...
			double maxNormalizedSens = double.NegativeInfinity;

			for (int i = 0; i < sensitivities.Length; i++)
			{
				if (!double.IsNaN(sensitivities[i]))
				{
					maxNormalizedSens = Math.Max(maxNormalizedSens, Math.Abs(sensitivities[i]));
				}
			}

			double toleranceModeMark = toleranceMode ? 1 : 0;
			string measName = argWave.GetProperty_Measurement(argMeasNum).GetProperty_Name();

			// Create Measurement Plot chart ...
			IChart mainChart = GetMainChart(chart);

			IChart sensitivityChart = GetSensitivityChart(mainChart);
			ISimViewChart tableIntf;

			if (sensitivityChart == null) // new chart
			{
				tableIntf = SV_CreateChart("Sensitivity", TSimViewChartType.eSimViewChartType_Sensitivity, 4, false);

				sensitivityChart = tableIntf as IChart;
				sensitivityChart.SetProperty_RelatedChartId(mainChart.GetProperty_UniqueId());

				ViewManager.UpdateMeasurementsList();
			}
			else
			{
				tableIntf = sensitivityChart as ISimViewChart;
				ActiveChart = sensitivityChart;
			}

			// Plots and source waves from the previous run are removed, so the chart only shows
			// this measurement.
			sensitivityChart.ClearPlots();

			for (int i = (sensitivityChart.GetProperty_SourceWaveCount() - 1); i >= 0; i--)
			{
				sensitivityChart.DeleteSourceWave(i);
			}

			IPlot plot1 = sensitivityChart.AppendNewPlot(null);
			sensitivityChart.SetProperty_ActivePlot(plot1);

			plot1.SetProperty_Title(WaveFunctions.UndecorateWaveName(argWave.GetProperty_Name(), argWave.GetProperty_Suffix()) + " - " + measName);

			for (int i = 0; i < sensitivities.Length; i++)
			{
				if (!string.IsNullOrEmpty(paramNames[i]))
				{
					// Calc normalized sensitivity ...
					double normalizedSens = Math.Abs(sensitivities[i] * 100 / (maxNormalizedSens));

					// A NaN result, such as 0/0 when every sensitivity is zero, is shown as 0.
					if (double.IsNaN(normalizedSens))
					{
						normalizedSens = 0;
					}

					string waveName = CreateSourceWaveName(measName + "_" + paramNames[i], sensitivityChart);
					int waveNum = tableIntf.SV_NewWaveform(waveName, "", true, false, false, "");
					ISourceWave resultWave = sensitivityChart.GetProperty_SourceWave(waveNum);

					// (0) - Sensitivity
					resultWave.AddPoint(0, 0, sensitivities[i], 0);
					// (1) - Normalized Sensitivity
					resultWave.AddPoint(0, 0, normalizedSens, 0);
					// (2) - Delta-Parameter
					resultWave.AddPoint(0, 0, paramDeviations[i], 0);
					// (3) - Delta-Parameter Ratio
					resultWave.AddPoint(0, 0, paramTolerances[i], 0);
					// (4) - Parameter
					resultWave.AddPoint(0, 0, deviatedParams[i], 0);
					// (5) - Mode
					resultWave.AddPoint(0, 0, toleranceModeMark, 0);

					TSensitivityRecord theSolver = new TSensitivityRecord(sensitivityChart, paramNames[i], resultWave.GetProperty_Name());
					sensitivityChart.ShowWaveEx(theSolver, false, false, false, true);
				}
			}

			// Callbacks ...
			chartCallback?.AddMeasurementSensitivityTable(
				chart.GetProperty_UniqueId(), sensitivityChart.GetProperty_UniqueId(), GetExpressionDataByWave(argWave),
				new TMeasurementEditor(argWave), argMeasNum);

			Modified = true;
			ViewManager.UpdateWavesList();

			sensitivityChart.UpdateAllPlots();
			ViewManager.InvalidateWindows();
		}

		/// <summary>
		/// Reads the trailing digits of the wave suffix and returns them minus one. For example,
		/// "_s12" gives 11. A suffix without digits gives -1, and so does a suffix made only of
		/// digits, because the loop finds no non-digit.
		/// </summary>
		private int GetSensWaveRunNum(IPlottedWave argWave)
        {
			string strSuffix = argWave.GetProperty_Suffix();

			for (int i = strSuffix.Length; i >= 1; i--)
			{
				if (!Char.IsNumber(StringUtils.DIndex(strSuffix, i)))
				{
					int result;
					int.TryParse(strSuffix.Substring(i), out result);
					return result - 1;
				}
			}

			return -1;
		}

		/// <summary>
		/// Reads the next "name = value" pair from the base hint at argStartPosition (1-based) and
		/// the same name's value from the deviated hint. It returns the name and moves the position
		/// past the pair. For example, with base "R1 = 1k, C1 = 2n" and start 1, it returns R1,
		/// reads 1k and sets the position to 10.
		/// </summary>
		private string GetRunParameterFromHint(string argBaseHint, string argDeviatedHint, ref int argStartPosition, ref double argBaseValue, ref double argDeviatedValue)
		{
			int poss1 = StringUtils.Pos("=", argBaseHint, argStartPosition);

			// No further "=" was found, so no parameter is left to read.
			if (poss1 == 0)
			{
				return string.Empty;
			}

			string result = StringUtils.Copy(argBaseHint, argStartPosition, poss1 - argStartPosition - 1);

			int poss2 = poss1 + 2;
			poss1 = StringUtils.Pos(", ", argBaseHint, poss2);

			if (poss1 == 0)
			{
				poss1 = argBaseHint.Length + 1;
			}

			string val1String = StringUtils.Copy(argBaseHint, poss2, poss1 - poss2);
			string tempUnits = "";
			argBaseValue = WaveMathFunctions.ParseConstWithEngine(val1String, ref tempUnits);

			// For the first pair at position 1, the deviated value is assumed to start at the same
			// offset. Later pairs are found by searching for ", name = " and skipping those five
			// fixed characters plus the name.
			if (argStartPosition != 1)
			{
				poss2 = StringUtils.Pos(", " + result + " = ", argDeviatedHint, 1);

				if (poss2 == 0)
				{
					return string.Empty;
				}

				poss2 = poss2 + result.Length + 5;
			}

			argStartPosition = poss1 + 2;
			poss1 = StringUtils.Pos(", ", argDeviatedHint, poss2);

			if (poss1 == 0)
			{
				poss1 = argDeviatedHint.Length + 1;
			}

			string val2String = StringUtils.Copy(argDeviatedHint, poss2, poss1 - poss2);
			argDeviatedValue = WaveMathFunctions.ParseConstWithEngine(val2String, ref tempUnits);

			return result;
		}

		/// <summary>
		/// Turns the smoke parameter list into the parallel flat arrays the stress analysis takes:
		/// one name and one info record per device, then all parameters of all devices in device
		/// order, then one net number per pin.
		/// </summary>
		private void CollectSmokeDevices(TWaveChart mainChart, out string[] deviceNames, out SmokeSupport.SmokeDeviceInfo[] devices, out SmokeSupport.SmokeDeviceParameter[] deviceParameters, out int[] deviceNetNumbers)
		{
			List<SmokeParameterInfo> smokeParameterList = SimulationDashboardImports.GetSmokeParameters(true, true);

			// do not attend unknown devices
			smokeParameterList.RemoveAll(x => x.DeviceType == SmokeDeviceType.Unknown);

			deviceNames = smokeParameterList.Select(x => x.DeviceName).ToArray();

			devices = smokeParameterList.Select(x => new SmokeSupport.SmokeDeviceInfo()
			{
				Type = x.DeviceType,
				ParameterCount = x.ParameterTypes.Length,
				PinCount = x.NetNames.Length
			}).ToArray();

			deviceParameters = smokeParameterList.SelectMany
			(
				x => Enumerable.Zip(x.ParameterTypes, Enumerable.Zip(x.ParameterValues, x.ParameterDeratings, (limit, derating) => (limit, derating)), (type, tuple) =>
				{
					return new SmokeSupport.SmokeDeviceParameter()
					{
						Type = type,
						Limit = tuple.limit,
						DeratingPeak = tuple.derating,
						DeratingAvg = tuple.derating,
						DeratingRms = tuple.derating
					};
				})
			).ToArray();

            string groundNetName = SimulationDashboardImports.GetGroundNetName().ToLowerInvariant();

            deviceNetNumbers = smokeParameterList.SelectMany(x => x.NetNames.Select(netName =>
			{
				string NetName = netName.ToLowerInvariant();
				// Ground nets map to -2. Every other net maps to the index of the main chart's
				// "v(net)" source wave, using the lowercased net name.
				return groundNetName == NetName ? -2 : mainChart.SourceWaveIndexByName("v(" + NetName + ")");
			})).ToArray();
		}

		/// <summary>
		/// Adds one stress record whose wave holds three points: the validity flag with the
		/// measured value, the derating with the limit, and the percentage. The percentage is
		/// measured against limit times derating, so for example limit 10 and derating 0.8 compare
		/// against 8.
		/// </summary>
		private void AddSmokeTableRecord(string deviceName, string deviceParamName, string measurementName, double limit, double derating, double measured, bool measurementValid, bool calcPercentage, IChart smokeChart)
		{
			string waveName = CreateSourceWaveName(deviceName + "_" + deviceParamName + "_" + measurementName, smokeChart);
			int waveNum = (smokeChart as ISimViewChart).SV_NewWaveform(waveName, "", true, false, false, "");
			ISourceWave resultWave = smokeChart.GetProperty_SourceWave(waveNum);

			// (0) - Value is valid?
			resultWave.AddPoint(Convert.ToDouble(measurementValid), 0, measured, 0);
			// (1) - Derating value 
			resultWave.AddPoint(derating, 0, limit, 0);

			// (2) - Percentage value
			double percentageValue = double.NaN;

			if (calcPercentage)
			{
				percentageValue = SmokeUtils.CalcSmokePercentage(limit * derating, measured);
			}

			resultWave.AddPoint(0, 0, percentageValue, 0);

			TSmokeRecord theSolver = new TSmokeRecord(smokeChart, deviceName, measurementName + "(" + deviceParamName + ")", resultWave.GetProperty_Name());
			smokeChart.ShowWaveEx(theSolver, false, false, false, true);
		}

		/// <summary>
		/// Gives TMAX a device-specific column name for device type 0 and for capacitors and
		/// inductors. Every other case uses the library's name for the parameter type.
		/// </summary>
		private string GetOutputParamName(SmokeDeviceType device, SmokeDeviceParameterType type)
		{
			if (type == SmokeDeviceParameterType.TMAX)
			{
				if ((int)device == 0)
				{
					return "TB";
				}
				else if (device == SmokeDeviceType.Capacitor || device == SmokeDeviceType.Inductor)
				{
					return "TJL";
				}
			}

			return SmokeUtils.GetSmokeDeviceParameterTypeName(type);
		}

		/// <summary>
		/// Only parameter types with a numeric value below 73 produce table rows.
		/// </summary>
		private bool IsOutputParameter(SmokeDeviceParameterType type)
		{
			return (int)type < 73;
		}

		// Fills the Stress table
		private void FillSmokeTable(IChart smokeChart, string[] deviceNames, SmokeSupport.SmokeDeviceInfo[] devices, SmokeSupport.SmokeDeviceParameter[] deviceParameters)
		{
			int DeviceParamIndex = 0;

			for (int DeviceIndex = 0; DeviceIndex < devices.Length; DeviceIndex++)
			{
				SmokeSupport.SmokeDeviceInfo device = devices[DeviceIndex];
				string deviceName = deviceNames[DeviceIndex];

				for (int ParamIndex = 0; ParamIndex < device.ParameterCount; ParamIndex++)
				{
					SmokeSupport.SmokeDeviceParameter param = deviceParameters[DeviceParamIndex];

					if (IsOutputParameter(param.Type))
					{
						string DeviceParamName = GetOutputParamName(device.Type, param.Type);

						// Each output parameter gives three rows (Peak, Avg and RMS). The
						// percentage is only computed when the analysis marked that measurement
						// valid.
						AddSmokeTableRecord(deviceName, DeviceParamName, "Peak", param.Limit, param.DeratingPeak, param.MeasuredPeak, SmokeUtils.IsMeasurementValid(device.Type, param.Type, SmokeMeasurementType.Peak), (int)param.ValidPeak != 0, smokeChart);
						AddSmokeTableRecord(deviceName, DeviceParamName, "Avg", param.Limit, param.DeratingAvg, param.MeasuredAvg, SmokeUtils.IsMeasurementValid(device.Type, param.Type, SmokeMeasurementType.Avg), (int)param.ValidAvg != 0, smokeChart);
						AddSmokeTableRecord(deviceName, DeviceParamName, "RMS", param.Limit, param.DeratingRms, param.MeasuredRms, SmokeUtils.IsMeasurementValid(device.Type, param.Type, SmokeMeasurementType.Rms), (int)param.ValidRms != 0, smokeChart);
					}

					DeviceParamIndex++;
				}
			}
		}

		/// <summary>
		/// Runs the stress analysis at the given temperature on the active chart's root chart and
		/// rebuilds the stress table. Analysis messages go to the messages panel as warnings for
		/// this document.
		/// </summary>
		public void AddSmokeTable(double temperature)
        {
			if (!EDP.GlobalVars.ProductFeatures.GetSimulationFeatures().StressEnabled())
			{
				return;
			}

			if (ActiveChart == null)
			{
				return;
			}

			// The analysis needs the concrete wave chart, because net voltages are looked up as
			// its source waves.
			TWaveChart mainChart = GetMainChart(ActiveChart) as TWaveChart;
			IChart smokeChart = GetSmokeChart(mainChart);

			if (smokeChart == null) // new chart
			{
				smokeChart = SV_CreateChart("Stress", TSimViewChartType.eSimViewChartType_Smoke, 4, false) as IChart;
				smokeChart.SetProperty_RelatedChartId(mainChart.GetProperty_UniqueId());
			}
			else
			{
				ActiveChart = smokeChart;
			}

			smokeChart.SetAnalysisTemperature(temperature);
			// Previous table contents are cleared before the new analysis is written.
			smokeChart.ClearPlots();

			for (int i = (smokeChart.GetProperty_SourceWaveCount() - 1); i >= 0; i--)
			{
				smokeChart.DeleteSourceWave(i);
			}

			IPlot plot = smokeChart.AppendNewPlot(null);
			smokeChart.SetProperty_ActivePlot(plot);

			CollectSmokeDevices(mainChart, out string[] deviceNames, out SmokeSupport.SmokeDeviceInfo[] devices, out SmokeSupport.SmokeDeviceParameter[] deviceParameters, out int[] deviceNetNumbers);

			IDXPMessagesManager messagesManager = DXP.GlobalVars.DXPWorkSpace.DM_MessagesManager();
			string messageDocument = Path.GetFileName(serverWindow.GetProperty_DocumentName());
			string messageClass = RT_ClientServerInterface.Consts.cErrorLevelStrings[RT_ClientServerInterface.TErrorLevel.eErrorLevelWarning];
			int imageIndex = RT_ClientServerInterface.Consts.cImageIndex_ErrorLevels[RT_ClientServerInterface.TErrorLevel.eErrorLevelWarning];

			void messengerProcedure(int lineNum, string message)
			{
				messagesManager.AddMessage3(messageClass, message, "SimView", messageDocument, string.Empty, string.Empty, imageIndex, false);
			}

			SmokeSupport.RunSmokeAnalysis(mainChart, deviceNames, devices, deviceParameters, deviceNetNumbers, temperature, messengerProcedure);

			// Runs after RunSmokeAnalysis, because it reads the measured values and valid flags
			// that the analysis fills in.
			FillSmokeTable(smokeChart, deviceNames, devices, deviceParameters);

			// Callbacks ...
			chartCallback?.AddSmokeTable(mainChart.GetProperty_UniqueId(), smokeChart.GetProperty_UniqueId());

			Modified = true;
            ViewManager.UpdateWavesList();

            smokeChart.UpdateAllPlots();
			ViewManager.InvalidateWindows();
		}


		public IChart GetMeasurementHistogramChart(IChart argMainChart)
		{
			return GetAdvancedChartByCondition(argMainChart, x => x.GetProperty_IsMeasurementHistogramChart());
		}

		public IChart GetMeasurementPlotChart(IChart argMainChart)
		{
			return GetAdvancedChartByCondition(argMainChart, x => x.GetProperty_IsMeasurementPlotChart());
		}

		public IChart GetMeasurementTableChart(IChart argMainChart)
		{
			return GetAdvancedChartByCondition(argMainChart, x => x.GetProperty_IsMeasurementTableChart());
		}

		public IChart GetSensitivityChart(IChart argMainChart)
		{
			return GetAdvancedChartByCondition(argMainChart, x => x.GetProperty_IsSensitivityChart());
		}

		public IChart GetSmokeChart(IChart argMainChart)
		{
			return GetAdvancedChartByCondition(argMainChart, x => x.GetProperty_IsSmokeChart());
		}

		/// <summary>
		/// Returns the first visible chart that passes the condition and is linked to the given
		/// root chart. A chart of that kind with no RelatedChartId also matches, whatever the root.
		/// </summary>
		private IChart GetAdvancedChartByCondition(IChart argMainChart, Func<IChart, bool> argCondition)
		{
			string mainUniqueId = argMainChart.GetProperty_UniqueId();
			int numCharts = charts.Count;

			for (int k = 0; k < numCharts; k++)
			{
				IChart curChart = Charts(k);
				
				if (argCondition(curChart) && !ChartHidden(curChart))
				{
					if ((curChart.GetProperty_RelatedChartId() == mainUniqueId) || string.IsNullOrEmpty(curChart.GetProperty_RelatedChartId()))
					{
						return curChart;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Follows RelatedChartId links upward until a chart has no link or its linked id matches
		/// no visible chart, and returns the last chart reached. For example, a histogram linked to
		/// chart A gives A.
		/// </summary>
		public IChart GetMainChart(IChart argChart)
		{
			IChart rootChart, childChart = argChart;

			// Search for the root chart ...
			do
			{
				rootChart = childChart;

				string relatedId = childChart.GetProperty_RelatedChartId();

				if (!string.IsNullOrEmpty(relatedId))
				{
					childChart = ChartById(relatedId);
				}
				else
				{
					childChart = null;
				}
			}
			while (childChart != null);

			return rootChart;
		}


		/* Interface methods */
		public ISDFDocument ServerWindow
		{
			get { return GetProperty_ServerWindow(); }
		}
		public ISDFGraphicalView GraphicalView
		{
			get { return GetProperty_GraphicalView(); }
		}

		public ISimViewCommands Commands
		{
			get { return GetProperty_Commands(); }
		}

		public IViewManager ViewManager
		{
			get { return GetProperty_ViewManager(); }
		}

		public int FilteredWavesBlend
		{
			get { return filteredWavesBlend; ; }
			set { filteredWavesBlend = value; ; }
		}

		public bool FullyLoaded
		{
			get { return GetProperty_FullyLoaded(); ; }
			set { SetProperty_FullyLoaded(value); ; }
		}


		public int ChartCount
		{
			get { return GetProperty_ChartCount(); }
		}

		public int HiddenChartCount
		{
			get { return GetProperty_HiddenChartCount(); }
		}

		/// <summary>
		/// Method form of the indexed chart lookup; it returns null out of range.
		/// </summary>
		public IChart Charts(int index)
		{
			return GetProperty_Chart(index);
		}

		public IChart HiddenCharts(int index)
		{
			return GetProperty_HiddenChart(index);
		}


		public int ChartIndexByName(string name)
		{
			return GetProperty_ChartIndexByName(name);
		}

		public int ChartIndexByChart(IChart chart)
		{
			return GetProperty_ChartIndexByChart(chart);
		}

		public int ChartIndexById(string id)
		{
			return GetProperty_ChartIndexById(id);
		}

		public IChart ChartByName(string name)
		{
			return GetProperty_ChartByName(name);
		}

		public IChart ChartById(string id)
		{
			return GetProperty_ChartById(id);
		}

		public bool ChartHidden(IChart chart)
		{
			return GetProperty_ChartHidden(chart);
		}


		public IChart ActiveChart
		{
			get { return GetProperty_ActiveChart(); }
			set { SetProperty_ActiveChart(value); }
		}

		public int ActiveChartIndex
		{
			get { return GetProperty_ActiveChartIndex(); }
			set { SetProperty_ActiveChartIndex(value); }
		}

		// overall count of all point for memory statistics
		public int TotalPointCount
		{
			get { return GetProperty_TotalPointCount(); }
		}

		public bool Modified
		{
			get { return GetProperty_Modified(); }
			set { SetProperty_Modified(value); }
		}

		public bool RestoreSetup
		{
			get { return GetProperty_RestoreSetup(); }
			set { SetProperty_RestoreSetup(value); }
		}

		public string SetupFileName
		{
			get { return GetProperty_SetupFileName(); }
		}

		/// <summary>
		/// Saves the current charts to the setup file, then empties the tabs so a new run can
		/// rebuild them. It does nothing when there are no charts.
		/// </summary>
		public void SV_FlushWindow(bool argRestoreSetupFlag)
		{
			if (ChartCount == 0)
			{
				return;
			}

			RestoreSetup = argRestoreSetupFlag;
			Save_ChartSetups();
			ClearCharts();
			ViewManager.UpdateChartTabs();
			Modified = true;
		}

		/// <summary>
		/// Completes a simulation run. Charts without source waves are dropped, then each remaining
		/// chart is told data is complete, and plotted-wave counts of XY charts are reported when
		/// analytics is enabled.
		/// </summary>
		public void SV_DataComplete(bool initialiseXY, string argTabNameString)
		{
			DeleteEmptyCharts();

			// If nothing is left, a full update is enough to show the empty view.
			if (ChartCount == 0)
			{
				ViewManager.FullUpdate();
				return;
			}

			System.Windows.Forms.Cursor lastCursor = System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			// Avoid analytics events for simulation measurements plotting
			suspendMeasurementAnalytics = true;

			try
			{
				for (int i = 0; i < ChartCount; i++)
				{
					// The X grid is re-initialised only when no saved setup is being restored and
					// the active chart is in plot view.
					Charts(i).OnDataComplete(!RestoreSetup && ActiveChart.GetProperty_View() == TChartView.ePlot);
				}
			}
			finally
			{
				// Reset in finally so an exception during completion cannot leave measurement
				// analytics switched off.
				suspendMeasurementAnalytics = false;
			}

			IAnalyticsMonitor varAnalyticsMonitorIntf = DXP.GlobalVars.Client.GetClientAPI().GetAnalyticsMonitor();

			if ((varAnalyticsMonitorIntf != null) && (varAnalyticsMonitorIntf.GetEnabled()))
			{
				for (int i = 0; i < ChartCount; i++)
				{
					if (Charts(i).GetProperty_ChartType() == Rt_SimView.TSimViewChartType.eSimViewChartType_XYscatter)
					{
						varAnalyticsMonitorIntf.TrackFeatureValue("Simulation", "Waves.Plotted.Count", Charts(i).GetProperty_PlottedWaveCount());
					}
				}
			}

			ViewManager.ReportRunComplete();

			GraphicalView.UpdateEnvironment();

			System.Windows.Forms.Cursor.Current = lastCursor;

			Modified = true;
		}

		/// <summary>
		/// Creates a chart by name for the simulator interface. An existing chart with that name is
		/// replaced unless same-name charts are allowed, and its non-simulation waves are carried
		/// over. An empty name gives null.
		/// </summary>
		public Rt_SimView.ISimViewChart SV_CreateChart(string argChartName, Rt_SimView.TSimViewChartType argChartType, int argVisiblePlotCount, bool argRestoreSetupFlag)
		{
			if (string.IsNullOrEmpty(argChartName))
			{
				return null;
			}

			TSourceWaveList keepWaveList = new TSourceWaveList();

			RestoreSetup = argRestoreSetupFlag;
			if (argRestoreSetupFlag)
			{
				Save_ChartSetups();
			}

			int index;

			// With unique names, the old chart's index is reused for the new chart. When no chart
			// has the name, the index is -1: DeleteSingleChart then does nothing and
			// CreateNewChart appends.
			if (!EDP.GlobalVars.ProductFeatures.GetSimulationFeatures().AllowChartsWithSameNames())
            {
				index = ChartIndexByName(argChartName);
				ViewManager.DestroyingPrimitive(Charts(index));
				DeleteSingleChart(index, keepWaveList);
			}
			else
            {
				index = -1;
            }

			TChartView view;

			if (argVisiblePlotCount == 0)
			{
				view = TChartView.eBlank;
			}
			else
			{
				view = TChartView.ePlot;
			}

			IChart chart = CreateNewChart(argChartName, "", "", "", false, BasicTypes.TScaleMode.eLinear, argChartType, view, index);

			// Move kept waves.
			for (int i = 0; i < keepWaveList.Count; i++)
			{
				keepWaveList[i].SetProperty_ParentChart(chart);
				chart.AddSourceWave(keepWaveList[i]);
			}

			// The callback may return a template chart for this name. Its properties and plot
			// layout are copied, and the template is then removed.
			IChart OriginChart = chartCallback?.GetActiveChart(argChartName);

			if (OriginChart != null)
			{
				OriginChart.CopyPropertiesTo(chart);

				// Copy original plots but keep waves ...
				for (int i = 0; i < OriginChart.GetProperty_PlotCount(); i++)
				{
					IPlot plot = OriginChart.GetProperty_Plot(i);

					// Remove waves
					while (plot.RemoveWave(plot.GetProperty_FirstWave()))
					{
						continue;
					}

					// Replicate plot (without waves) ...
					plot = plot.Replicate();

					chart.AddPlot(plot);

					chart.ClearPlot(ref plot, false);
				}

				// Copy active plot ...
				chart.SetProperty_ActivePlot(chart.GetProperty_Plot(OriginChart.GetProperty_ActivePlotIndex()));
				chart.SetProperty_ActiveWave(null);

				// Copy data ...
				if (OriginChart.GetProperty_ChartType() == Rt_SimView.TSimViewChartType.eSimViewChartType_Table)
				{
					for (int i = 0; i < OriginChart.Table_WaveCount(); i++)
					{
						chart.Table_AddWave(OriginChart.Table_Waves(i));
					}

					chart.Table_KeepWaves();
				}

				// A hidden template is shown first so it has a visible index, because DeleteChart
				// only removes visible charts.
				index = charts.IndexOf(OriginChart);
				if (index == -1)
				{
					index = hiddenCharts.IndexOf(OriginChart);
					ShowChart(index);
					index = charts.IndexOf(OriginChart);
				}

				ViewManager.DestroyingPrimitive(OriginChart);
				DeleteChart(index);
			}
			else
			{
				// Without a template, the visible plot count is capped at 4. For example, 6
				// becomes 4, while 0 keeps the blank view set above.
				argVisiblePlotCount = Math.Min(argVisiblePlotCount, 4);

				if (argVisiblePlotCount > 0)
				{
					chart.SetProperty_VisiblePlots(argVisiblePlotCount);
				}
			}

			return chart as Rt_SimView.ISimViewChart;
		}

		/// <summary>
		/// Looks up the visible chart with the same name and builds its FFT chart.
		/// </summary>
		public Rt_SimView.ISimViewChart SV_CreateFFT(Rt_SimView.ISimViewChart argChart)
		{
			IChart chart = ChartByName(argChart.GetProperty_Name());

			Utils.Supports<Rt_SimView.ISimViewChart>(ChartFFT_Create(chart), out Rt_SimView.ISimViewChart intf);

			return intf;
		}

		public void SV_ReDrawToDC(nint argDC)
		{
			GraphicalView.RedrawToDC(argDC);
		}

		public int SV_ChartWidthInMils()
		{
			return GraphicalView.GetChartWidthInMils();
		}

		public int SV_ChartHeightInMils()
		{
			return GraphicalView.GetChartHeightInMils();
		}

		public int SV_ChartWidthInPixels()
		{
			return GraphicalView.GetChartWidthInPixels();
		}

		public int SV_ChartHeightInPixels()
		{
			return GraphicalView.GetChartHeightInPixels();
		}

		/// <summary>
		/// Makes a source wave name by appending "_data", replacing every character other than a
		/// letter, digit or underscore with '_', and prefixing '_' before a leading digit. For
		/// example, "Vout (max)" gives "Vout__max__data".
		/// </summary>
		private string CreateSourceWaveName(string argWaveName, IChart argChart)
		{
			System.Text.StringBuilder resultName = new System.Text.StringBuilder(argWaveName + "_data");

			for(int i = 0; i < resultName.Length; i++)
			{
				if(!(Char.IsLetterOrDigit(resultName[i]) || (resultName[i] == '_')))
				{
					resultName[i] = '_';
				}
			}

			if(Char.IsNumber(resultName[0]))
			{
				resultName = new System.Text.StringBuilder("_" + resultName);
			}

			string result = resultName.ToString();
			int waveCount = argChart.GetProperty_SourceWaveCount();

			for(int i = 0; i < waveCount; i++)
			{
				ISourceWave SWave = argChart.GetProperty_SourceWave(i);

				if(String.Compare(resultName.ToString(), WaveFunctions.UndecorateWaveName(SWave.GetProperty_Name(), SWave.GetProperty_Suffix()), StringComparison.OrdinalIgnoreCase) == 0)
				{
					// A case-insensitive clash with an existing undecorated wave name is resolved
					// by appending the current time in binary form.
					return result + "_" + DateTime.Now.ToBinary().ToString();
				}
			}

			return result;
		}
	}
}
