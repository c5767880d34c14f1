/*
 * Marker entry for a given layer showing the violation colour (Color1) and the waived violation
 * colour (Color2). The waived colour is stored in SystemOptions and refreshed with RefreshView.
 */
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;
using RT_PCB;


namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;

public class ViolationMarkersColorModel : LayerSystemColorModel
{
        private const string ViolationMarkersColorName = "Violation / Waived Violation Markers";


        public ViolationMarkersColorModel(BoardModel boardModel, IPCB_LayerObject layer) : base(boardModel, layer, ViolationMarkersColorName)
        {
        }
        
        /// <summary>
        /// base.Color2 resolves to LayerSystemColorModel's colour for the constructor's layer, not
        /// the override below, so this does not recurse.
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
                        return Board.SystemOptions.GetState_WaivedViolationColor();
                }
            set
            {
                    Board.SystemOptions.SetState_WaivedViolationColor(value);
                    Board.RefreshView();
            }
        }
}
