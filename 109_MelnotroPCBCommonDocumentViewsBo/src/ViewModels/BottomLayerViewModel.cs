/*
 * Pair-layer view model for the bottom side; layer names are split and rebuilt around the
 * qualifier "Bottom".
 */
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;
using DevExpress.Mvvm;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
    public class BottomLayerViewModel : PairLayerViewModel
    {
        protected override string TopOrBottomQualifier => "Bottom";

        public BottomLayerViewModel(LayerModel model, IMessenger messenger)
            : base(model, messenger)
        {
        }
    }
}
