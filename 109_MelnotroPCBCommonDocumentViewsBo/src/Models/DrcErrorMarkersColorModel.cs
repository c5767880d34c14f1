/*
 * Marker entry for a given layer that shows two colours: the DRC error colour (Color1) and the
 * waived DRC error colour (Color2). The waived colour is stored in SystemOptions and refreshed
 * with RefreshView.
 */
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;
using RT_PCB;


namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;

public class DrcErrorMarkersColorModel : LayerSystemColorModel
{
        private const string DrcErrorMarkersColorName = "DRC Error / Waived DRC Error Markers";

        public DrcErrorMarkersColorModel(BoardModel boardModel, IPCB_LayerObject layer) : base(boardModel, layer, DrcErrorMarkersColorName)
        {
        }
        
        /// <summary>
        /// base.Color2 calls LayerSystemColorModel's implementation, not the override below. Color1
        /// therefore reaches the base class's colour for the layer given to the constructor,
        /// without recursion.
        /// </summary>
        public override uint Color1 
        {
                get
                {
                        return base.Color2;
                }
            set
            {
                    base.Color2 = value;
            }
        }

        public override bool HasColor1 { get { return true; } }

        public override uint Color2
        {
                get
                {
                        return Board.SystemOptions.GetState_WaivedDRCErrorColor();
                }
            set
            {
                    Board.SystemOptions.SetState_WaivedDRCErrorColor(value);
                    Board.RefreshView();
            }
        }
}
