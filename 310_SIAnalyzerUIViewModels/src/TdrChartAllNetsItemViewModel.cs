/*
 * Item for the chart's "all nets" entry; its displayed name comes from a resource string rather
 * than from a net.
 */
using SIAnalyzer.UI.Properties;
using SIAnalyzer.UI.ViewModels.Selectable;

namespace SIAnalyzer.UI.ViewModels
{
   /// <summary>
   /// ALLネットに対応するアイテムのViewModel
   /// </summary>
   public class TdrChartAllNetsItemViewModel : SelectableViewModel
   {
      public override string Name => Resource.SIAnalyzer_AllNets;
   }
}
