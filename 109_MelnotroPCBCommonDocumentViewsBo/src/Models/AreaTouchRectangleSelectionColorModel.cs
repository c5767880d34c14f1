/*
 * Colour-list entry that pairs the area-selection colour (Color1) with the touch-rectangle
 * selection colour (Color2), both stored in the board's SystemOptions. HasColor1 returns true so
 * both colours are exposed, and each setter writes its value and then calls RefreshView.
 */
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;


namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;

public class AreaTouchRectangleSelectionColorModel : SystemColorModel
{
    
   private const string AreaTouchRectangleSelectionColorName = "Area / Touch Rectangle Selection";

        public AreaTouchRectangleSelectionColorModel(BoardModel boardModel) : base(boardModel,
                AreaTouchRectangleSelectionColorName) { }

        public override uint Color1
        {
           
                get
                {
                        return Board.SystemOptions.GetState_AreaRectangleSelectionColor();
                }
            set
            {
                    Board.SystemOptions.SetState_AreaRectangleSelectionColor(value);
                    // Only RefreshView is called here, not RefreshViewAndSetModified as in the
                    // entries bound to the graphical configurations.
                    Board.RefreshView();
            }
        }

        public override bool HasColor1 { get { return true; } }

        public override uint Color2
        {
                get
                {
                        return Board.SystemOptions.GetState_TouchRectangleSelectionColor();
                }
            set
            {
                    Board.SystemOptions.SetState_TouchRectangleSelectionColor(value);
                    Board.RefreshView();
            }
        }
}
