/*
 * Stands in for a missing side of a layer pair. The base gets a null layer object, so its layer ID
 * stays at its default. The overrides return fixed values or keep Name, Color, IsVisible and
 * IsLinkedToSheet in local auto-properties, so reads and writes never reach the board.
 */
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;
using RT_PCB;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models
{
    public class EmptyLayerModel : LayerModel
    {
        public override string Name { get; set; } = string.Empty;

        public EmptyLayerModel(BoardModel boardModel) : base(boardModel, null)
        {
        }

        public override int IndexInFamily => 0;

        public override uint Color { get; set; }

        public override uint Id => 0;

        public override bool IsLinkedToSheet { get; set; }

        public override bool IsMechanical => false;

        public override bool IsRouteToolPath => false;

        public override bool IsSingle => false;

        public override bool IsToggleAllowed => false;

        public override bool IsUsed => false;

        public override bool IsVisible { get; set; }

        public override Basic.TV7_Layer TV7Layer
        {
            get { return default(Basic.TV7_Layer); }
        }
    }
}
