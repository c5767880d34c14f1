/*
 * Renders report pictures off-screen and stores them in the repository's image cache. It creates
 * WPF views, binds them to view models, lays them out at fixed sizes and captures them as bitmaps.
 * Each bitmap is keyed by image type, source kind and an id. Both public entry points first
 * dispose the cache service, then render the layer stackup picture, then render charts. The charts
 * cover either every selected net in the report data or one chosen report. Insertion and return
 * loss charts depend on report setting flags, while a TDR chart is always rendered. All work runs
 * synchronously before the already-completed task is returned.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Melnotro.Controls.Wpf;
using DevExpress.Xpf.Charts;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Reporting;
using SIAnalyzer.Contracts.Repositories;
using SIAnalyzer.UI.Helpers;
using SIAnalyzer.UI.Infrastructure.ViewModels;
using SIAnalyzer.UI.View;

namespace SIAnalyzer.UI.ViewModels.ImageGeneration;

public class ReportImageGenerator
{
	public Task<bool> GenerateFullReportImages(
		IReport reportData,
		ISIARepository repository,
		ObservableCollection<IItemTree> items,
		int layersStackCount)
	{
		// The cache service is disposed before any image of this run is added. Images are only
		// added after this call.
		repository.ReportImageCacheService.Dispose();
		this.GenerateDesignImage(reportData, repository, items, layersStackCount);
		GenerateChartsImages(reportData, repository, items);
		// Everything above has already finished, so the task is complete with true when returned.
		return Task.FromResult(true);
	}

	public Task<bool> GenerateReportImages(
		IReport reportData,
		ISIARepository repository,
		ObservableCollection<IItemTree> items,
		int layersStackCount,
		IItemTree selectedReport)
	{
		repository.ReportImageCacheService.Dispose();
		this.GenerateDesignImage(reportData, repository, items, layersStackCount);
		// Throws InvalidCastException if the chosen item is not a ReportViewModel.
		GenerateSelectedReportChartImages(reportData, repository, (ReportViewModel)selectedReport);
		return Task.FromResult(true);
	}

	private void GenerateDesignImage(
		IReport reportData,
		ISIARepository repository,
		ObservableCollection<IItemTree> items,
		int layersStackCount)
	{
		// Any other report data type stops generation with an exception. Past this check
		// reportSettingsBase is non-null, so the fallback on the next check never applies.
		if (reportData is not ReportSettingsBaseViewModel reportSettingsBase)
		{
			throw new Exception("GenerateChartsImage param is not ReportSettingsBaseViewModel");
		}

		if (!(reportSettingsBase?.IsLayerStackup ?? false))
		{
			return;
		}

		// Only the first item is used as the data context for the whole stackup. An empty
		// collection skips the image. Cast throws if that first item is not a ReportViewModel.
		ReportViewModel reportViewModel = items.Cast<ReportViewModel>().FirstOrDefault();
		if (reportViewModel == null)
		{
			return;
		}

		// Turning off virtualization makes the grid create every row and column, not just those in
		// view, so all of them appear in the captured bitmap.
		LayerStack layerStack = new LayerStack();
		layerStack.LayerStackupDataGrid.EnableColumnVirtualization = false;
		layerStack.LayerStackupDataGrid.EnableRowVirtualization = false;
		int i = 0;
		foreach (DataGridColumn column in (IEnumerable<DataGridColumn>)layerStack.LayerStackupDataGrid.Columns)
		{
			// The first column is 24 wide and every other column is 199 wide. With four further
			// columns the total is 24 + 4 × 199 = 820, the width used for layout below.
			column.Width = i == 0 ? new DataGridLength(24.0) : new DataGridLength(199.0);
			i++;
		}

		((FrameworkElement)(object)layerStack).DataContext = reportViewModel;
		// The height is one row more than layersStackCount at 20 per row. For example, 10 layers
		// give 11 × 20 = 220. Measure uses an unbounded height, then Arrange fixes this height.
		double rowCount = (double)(layersStackCount + 1) * 20.0; //row count * row height
		((UIElement)layerStack).Measure(new System.Windows.Size(820.0, double.PositiveInfinity));
		((UIElement)layerStack).Arrange(new Rect(new System.Windows.Size(820.0, rowCount)));
		((UIElement)layerStack).UpdateLayout();
		// The stackup bitmap is cached once per run under the Root kind, keyed by the document id.
		var bitmap = layerStack.GetBitmapFromView();
		repository.ReportImageCacheService.AddImage(bitmap, ImageType.LayersStack, ImageSourceType.Root, repository.Document.Id);
	}

	/// <summary>
	/// Selected nets are grouped by key, and each key is matched against report model ids. The
	/// first report with results whose id equals the key renders the charts. Keys with no such
	/// report are skipped.
	/// </summary>
	private void GenerateChartsImages(IReport reportData, ISIARepository repository, ObservableCollection<IItemTree> items)
	{
		ReportSettingsBaseViewModel? reportSettingsBase = reportData as ReportSettingsBaseViewModel;
		if (reportSettingsBase is null)
		{
			throw new Exception("GenerateChartsImage param is not ReportSettingsBaseViewModel");
		}

		foreach (KeyValuePair<string, IReadOnlyList<INetConstraintsWrapperDataModel>> selectedNet in reportData.GetSelectedNetsDictionary())
		{
			// Cast throws if an element reached during the search is not a ReportViewModel.
			ReportViewModel? reportViewModel = items.Cast<ReportViewModel>().Where((ReportViewModel x) => x.HasResults).FirstOrDefault(
				(ReportViewModel r) => r.Model.Model.Id.Equals(selectedNet.Key));

			if (reportViewModel == null)
			{
				continue;
			}

			// A super net class renders one set of charts per member network that is selected, has
			// a result, and whose name appears in this key's net list. Setting SelectedNet first
			// makes the charts render for that member. Null is passed as the net list because
			// GenerateChartImage skips per-item selection for super net classes.
			if (reportViewModel is SuperNetClassReportViewModel superNetClassReport)
			{
				foreach (NetworkViewModel superItem in superNetClassReport.Model.Items.Cast<NetworkViewModel>().Where((NetworkViewModel x) => x.IsSelected && x.HasResult))
				{
					if (!selectedNet.Value.Any((INetConstraintsWrapperDataModel y) => y.Name.Equals(superItem.Model.Name, StringComparison.InvariantCulture)))
					{
						continue;
					}

					superNetClassReport.SelectedNet = superItem;
					if (reportSettingsBase.IsInsertionLossesMagnitude)
					{
						var bitmap = GenerateChartImage(null, reportViewModel, new LossesChartView(), reportViewModel.InsertionLossesChartViewModel);
						AddBitmapToReportImageCacheService(repository, bitmap, reportViewModel, ImageType.InsertionLoss);
					}

					if (reportSettingsBase.IsReturnLossesMagnitude)
					{
						var bitmap = GenerateChartImage(null, reportViewModel, new LossesChartView(), reportViewModel.ReturnLossesChartViewModel);
						AddBitmapToReportImageCacheService(repository, bitmap, reportViewModel, ImageType.ReturnLoss);
					}

					// The TDR chart is rendered whatever the loss flags say.
					var bitmapTdr = GenerateChartImage(null, reportViewModel, new TdrChartView(), reportViewModel.TdrChartViewModel);
					AddBitmapToReportImageCacheService(repository, bitmapTdr, reportViewModel, ImageType.Tdr);
				}
			}
			else
			{
				// For a regular report, the key's net list decides which chart items are selected
				// before capture.
				if (reportSettingsBase.IsInsertionLossesMagnitude)
				{
					var bitmap = GenerateChartImage(selectedNet.Value, reportViewModel, new LossesChartView(),
													reportViewModel.InsertionLossesChartViewModel);
					AddBitmapToReportImageCacheService(repository, bitmap, reportViewModel, ImageType.InsertionLoss);
				}

				if (reportSettingsBase.IsReturnLossesMagnitude)
				{
					var bitmap = GenerateChartImage(selectedNet.Value, reportViewModel, new LossesChartView(),
													reportViewModel.ReturnLossesChartViewModel);
					AddBitmapToReportImageCacheService(repository, bitmap, reportViewModel, ImageType.ReturnLoss);
				}

				var bitmapTdr = GenerateChartImage(selectedNet.Value, reportViewModel, new TdrChartView(),
												   reportViewModel.TdrChartViewModel);
				AddBitmapToReportImageCacheService(repository, bitmapTdr, reportViewModel, ImageType.Tdr);
			}
		}
	}

	/// <summary>
	/// Renders charts for one report and always caches them under the Net kind with that report's
	/// model id. The same flags as above decide the loss charts, and TDR is always rendered.
	/// </summary>
	private void GenerateSelectedReportChartImages(IReport reportData, ISIARepository repository, ReportViewModel selectedReport)
	{
		if (reportData is not ReportSettingsBaseViewModel reportSettingsBase)
		{
			throw new Exception("GenerateChartsImage param is not ReportSettingsBaseViewModel");
		}

		if (reportSettingsBase?.IsInsertionLossesMagnitude ?? false)
		{
			var bitmap = GenerateSelectedReportChartImage(new LossesChartView(), selectedReport.InsertionLossesChartViewModel);
			repository.ReportImageCacheService.AddImage(bitmap, ImageType.InsertionLoss, ImageSourceType.Net, selectedReport.Model.Model.Id);
		}

		if (reportSettingsBase?.IsReturnLossesMagnitude ?? false)
		{
			var bitmap = GenerateSelectedReportChartImage(new LossesChartView(), selectedReport.ReturnLossesChartViewModel);
			repository.ReportImageCacheService.AddImage(bitmap, ImageType.ReturnLoss, ImageSourceType.Net, selectedReport.Model.Model.Id);
		}

		var bitmapTdr = GenerateSelectedReportChartImage(new TdrChartView(), selectedReport.TdrChartViewModel);
		repository.ReportImageCacheService.AddImage(bitmapTdr, ImageType.Tdr, ImageSourceType.Net, selectedReport.Model.Model.Id);
	}

	/// <summary>
	/// The view model's stored axis ranges are applied to the diagram, but only when a MinValue is
	/// set. Raising PropertyChanged with an empty name signals that all properties changed. The
	/// view is then laid out at a fixed 820 by 410 and captured. A null view model skips the ranges
	/// and the notification.
	/// </summary>
	private System.Drawing.Bitmap GenerateSelectedReportChartImage(SIAnalyzer.UI.View.Interfaces.ChartControlBase view, ChartViewModel viewModel)
	{
		((FrameworkElement)(object)view).DataContext = viewModel;
		if (viewModel is not null)
		{
			if (viewModel.RangeInfoAxisX.MinValue is not null)
			{
				view.GetChartDiagram2D().AxisX.ActualWholeRange.SetMinMaxValues((object)viewModel?.RangeInfoAxisX.Min,
				                                                                (object)viewModel?.RangeInfoAxisX.Max);
			}

			if (viewModel.RangeInfoAxisY.MinValue is not null)
			{
				view.GetChartDiagram2D().AxisY.ActualWholeRange.SetMinMaxValues((object)viewModel?.RangeInfoAxisY.Min,
				                                                                (object)viewModel?.RangeInfoAxisY.Max);
			}
		}

		viewModel?.RaisePropertyChanged(string.Empty);
		((FrameworkElement)(object)view).Width = 820.0;
		((FrameworkElement)(object)view).Height = 410.0;
		((UIElement)view).Measure(new System.Windows.Size(820.0, 410.0));
		((UIElement)view).Arrange(new Rect(new System.Windows.Size(820.0, 410.0)));
		((UIElement)view).UpdateLayout();
		// This runs after UpdateLayout, so the zoom handler sees the arranged diagram. It is
		// called directly with a null sender and null arguments.
		view.GetChartContainerBehavior().OnDiagramZoomChanged(null, null);
		return view.GetBitmapFromView();
	}

	/// <summary>
	/// For reports other than super net classes, each regular chart item is selected only if its
	/// model id is in selectedNets. An empty list therefore deselects every item, and the list must
	/// be non-null. The width is fixed at 820 for measuring, and the view is arranged at 820 by 410
	/// before capture.
	/// </summary>
	private System.Drawing.Bitmap GenerateChartImage(IReadOnlyList<INetConstraintsWrapperDataModel> selectedNets,
	                                                 ReportViewModel reportViewModel, SIAnalyzer.UI.View.Interfaces.ChartControlBase view,
	                                                 ChartViewModel viewModel)
	{
		((FrameworkElement)(object)view).DataContext = viewModel;
		reportViewModel.Update();
		if (reportViewModel is not SuperNetClassReportViewModel)
		{
			foreach (var selectable in viewModel.EnumerateRegularItems())
			{
				selectable.IsSelected = selectedNets.Any((INetConstraintsWrapperDataModel n) =>
					n.Id.Equals(selectable.Model.Id, StringComparison.InvariantCulture));
			}
		}

		reportViewModel.RaisePropertyChanged(string.Empty);
		((UIElement)view).Measure(new System.Windows.Size(820.0, double.PositiveInfinity));
		((UIElement)view).Arrange(new Rect(new System.Windows.Size(820.0, 410.0)));
		((UIElement)view).UpdateLayout();

		return view.GetBitmapFromView();
	}

	/// <summary>
	/// Super net class images are keyed by the network id of the report item equal to the first
	/// entry of OneItemCollection, under the SuperNetClass kind. First() throws if
	/// OneItemCollection is empty. Other reports use the Net kind with the report's model id.
	/// </summary>
	private void AddBitmapToReportImageCacheService(ISIARepository repository, System.Drawing.Bitmap bitmap, ReportViewModel reportViewModel, ImageType imageType)
	{
		if (reportViewModel is SuperNetClassReportViewModel superNetClass)
		{
			var item = superNetClass.Items.Cast<ReportItemViewModel>().FirstOrDefault(x => x.Equals(superNetClass.OneItemCollection.First()));
			repository.ReportImageCacheService.AddImage(bitmap, imageType, ImageSourceType.SuperNetClass, item.NetworkViewModel.Model.Id);
		}
		else
		{
			repository.ReportImageCacheService.AddImage(bitmap, imageType, ImageSourceType.Net, reportViewModel.Model.Model.Id);
		}
	}
}
