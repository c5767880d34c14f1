/*
 * A selectable list item for one net that holds that net's TDR line series and, when asked, copies
 * its own selection state onto each of them.
 */
using System.Collections.Generic;
using System.Linq;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.UI.ViewModels.Charting;
using SIAnalyzer.UI.ViewModels.Selectable;

namespace SIAnalyzer.UI.ViewModels
{
   /// <summary>
   /// Chartに表示する各ネットに対応するアイテムのViewModel
   /// </summary>
   public class TdrChartItemViewModel : SelectableNetItemViewModel
   {
      public TdrChartItemViewModel(INetConstraintsWrapperDataModel  model,
                                   IEnumerable<LineSeriesModel> lineSeries)
         : base(model)
      {
         this.lineSeries = lineSeries.ToList();
      }

      /// <summary>
      /// The series do not follow the item by themselves, so the owning chart calls this after the
      /// item's IsSelected changes.
      /// </summary>
      public void UpdateLineSeriesSelection()
      {
         foreach (var series in lineSeries)
         {
            series.IsSelected = IsSelected;
         }
      }

      private readonly IReadOnlyList<LineSeriesModel> lineSeries;
   }
}
