/*
 * Builds a TDR chart from a set of nets, turning each net's TDR results into colored line series
 * of time in nanoseconds against the reflected-to-incident voltage ratio. The constructor also
 * computes the axis bounds over every point. Each net gets a selectable item holding its series,
 * and an extra "all nets" item heads the list. Selecting or clearing that item sets every net item
 * and its series, and when all net items agree, the "all nets" item is set to match. A guard flag
 * stops these cascading assignments from re-entering the selection handler.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.UI.ViewModels.Charting;
using SIAnalyzer.UI.ViewModels.Selectable;

namespace SIAnalyzer.UI.ViewModels
{
   public class TdrChartViewModel : ChartViewModel
   {
      /// <summary>
      /// Bounds start at the opposite infinity so that the first point always replaces them; if
      /// there are no points at all, they stay infinite.
      /// </summary>
      public double ArgumentMax { get; } = double.NegativeInfinity;

      public double ArgumentMin { get; } = double.PositiveInfinity;

      public double ValueMax { get; } = double.NegativeInfinity;

      public double ValueMin { get; } = double.PositiveInfinity;

      //Items は、AllNetsItem とすべてのネット項目を含む。
      //
      //各ネット項目は、対応する LineSeriesModel(VM) を持つ。
      public ObservableCollectionEx<SelectableViewModel> Items { get; } = new();

      /// <summary>各TDR曲線の対応ネットを指定する</summary>
      /// <param name="nets">対応ネット</param>
      public TdrChartViewModel(IEnumerable<INetConstraintsWrapperDataModel> nets,
                               string                                       argumentAxisLabel,
                               string                                       argumentUnit,
                               string                                       valueAxisLabel,
                               string                                       valueUnit)
         : base(argumentAxisLabel,
                argumentUnit,
                valueAxisLabel,
                valueUnit)
      {
         // Restarts the color sequence so that this chart's series take colors from the beginning,
         // in the order the nets and their TDR results are enumerated.
         Helpers.ChartColorHelper.ResetColors();

         AllNetsItem = new TdrChartAllNetsItemViewModel
                       {
                          IsSelected = true,
                       };

         using (Items.DeclareSuppressChangeEventsBlock())
         using (ChartSeriesCollection.DeclareSuppressChangeEventsBlock())
         {
            Items.Add(AllNetsItem);

            foreach (var net in nets)
            {
               // One line series per TDR result of the net; the same array goes to both the chart
               // collection and the net's item, so both refer to the same series objects.
               var lineSeriesModels = net.TdrData.Select(d => CreateLineSeriesModel(net, d))
                                         .ToArray();
               ChartSeriesCollection.AddRange(lineSeriesModels);
               Items.Add(new TdrChartItemViewModel(net,
                                                   lineSeriesModels)
                         {
                            IsSelected = true,
                         });
            }
         }

         // Every series is selected and widens the bounds; for example, points (0.1, -0.2) and
         // (3.0, 0.4) give ArgumentMin 0.1, ArgumentMax 3.0, ValueMin -0.2 and ValueMax 0.4.
         foreach (var series in ChartSeriesCollection)
         {
            series.IsSelected = true;

            foreach (var p in series.DataSeries)
            {
               ArgumentMax = p.Argument > ArgumentMax ? p.Argument : ArgumentMax;
               ArgumentMin = p.Argument < ArgumentMin ? p.Argument : ArgumentMin;
               ValueMax    = p.Value > ValueMax ? p.Value : ValueMax;
               ValueMin    = p.Value < ValueMin ? p.Value : ValueMin;
            }
         }

         // Handlers are attached only after all items are built, so the IsSelected = true
         // initializers above never reach Item_SelectionChanged.
         foreach (var item in Items)
         {
            item.SelectionChanged += Item_SelectionChanged;
         }
      }

      public TdrChartAllNetsItemViewModel AllNetsItem { get; }

      /// <summary>
      ///    ALLネットアイテム以外のアイテムを列挙する。
      /// </summary>
      public override IEnumerable<SelectableNetItemViewModel> EnumerateRegularItems()
      {
         // The cast holds because every item other than AllNetsItem is a TdrChartItemViewModel
         // added in the constructor.
         return Items.Where(i => i != AllNetsItem)
                     .Cast<SelectableNetItemViewModel>();
      }

      private bool suspendSelectionChangeEventHandling;

      private void Item_SelectionChanged(object? sender,
                                         bool     e)
      {
         if (suspendSelectionChangeEventHandling)
         {
            return;
         }

         // Set before acting, so SelectionChanged raised by the IsSelected assignments below
         // returns early instead of cascading; the finally block clears it even if handling
         // throws.
         suspendSelectionChangeEventHandling = true;

         try
         {
            var item = (SelectableViewModel)sender!;

            if (IsAllNetsItem(item))
            {
               OnAllNetsItemSelectionChanged();
            }
            else
            {
               OnRegularItemSelectionChanged((TdrChartItemViewModel)item);
            }
         }
         finally
         {
            suspendSelectionChangeEventHandling = false;
         }
      }

      private bool IsAllNetsItem(SelectableViewModel item)
      {
         return item == AllNetsItem;
      }

      private void OnRegularItemSelectionChanged(TdrChartItemViewModel item)
      {
         // The changed item's own series are updated first, before its state is compared with the
         // other items.
         item.UpdateLineSeriesSelection();

         var selected = EnumerateRegularItems()
                       .Select(i => i.IsSelected)
                       .Distinct()
                       .ToArray();

         // The all-nets item follows only when every net item agrees; for example, two selected
         // and one cleared gives [true, false], and it stays unchanged, as it also does when there
         // are no net items.
         if (selected.Length == 1)
         {
            AllNetsItem.IsSelected = selected [0];
         }
      }

      private void OnAllNetsItemSelectionChanged()
      {
         foreach (var item in EnumerateRegularItems().Cast<TdrChartItemViewModel>())
         {
            // The guard swallows the SelectionChanged this raises, so the series update is called
            // directly.
            item.IsSelected = AllNetsItem.IsSelected;
            item.UpdateLineSeriesSelection();
         }
      }

      private LineSeriesModel CreateLineSeriesModel(INetConstraintsWrapperDataModel    model,
                                                    Contracts.DataModel.Interfaces.Results.Processed.ITdrData d)
      {
         // Converts seconds to nanoseconds: 2.5e-9 s becomes 2.5 on the argument axis.
         const double sGain = 1e9; // 1[ns]

         var points = d.Data.Select(p => new ArgumentValuePoint
                                         {
                                            Argument = p.timeSec * sGain,
                                            Value    = p.reflectedToIncidentVoltageRatio,
                                         });

         return new LineSeriesModel(this,
                                    Helpers.ChartColorHelper.GetNextColor(),
                                    model,
                                    d.DisplayName,
                                    points);
      }
   }
}
