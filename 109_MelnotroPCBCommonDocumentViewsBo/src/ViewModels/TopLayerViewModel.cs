/*
 * Pair-layer view model for the top side; layer names are split and rebuilt around the qualifier
 * "Top".
 */
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;
using DevExpress.Mvvm;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
    public class TopLayerViewModel : PairLayerViewModel
    {
        protected override string TopOrBottomQualifier => "Top";

        public TopLayerViewModel(LayerModel model, IMessenger messenger)
            : base(model, messenger)
        {
        }
    }
}
