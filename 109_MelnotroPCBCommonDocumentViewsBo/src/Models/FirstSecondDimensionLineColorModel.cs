/*
 * Colour-list entry for the first (Color1) and second (Color2) dimension line colours, both read
 * and written on the board's SystemOptions. HasColor1 returns true, and each setter calls
 * RefreshView after writing.
 */
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;


namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;

public class FirstSecondDimensionLineColorModel : SystemColorModel
{
        
     private const string FirstSecondDimensionLineColorName = "First / Second Dimension Line";   

        public FirstSecondDimensionLineColorModel(BoardModel boardModel) : base(boardModel, 
                FirstSecondDimensionLineColorName) { }

        public override uint Color1
        {
           
                get
                {
                        return Board.SystemOptions.GetState_FirstDimensionLine();
                }
            set
            {
                // Each setter writes only its own option, so Color1 and Color2 are stored and
                // refreshed independently.
                Board.SystemOptions.SetState_FirstDimensionLine(value);
                Board.RefreshView();
            }
        }

        public override bool HasColor1 { get { return true; } }

        public override uint Color2
        {
                get
                {
                        return Board.SystemOptions.GetState_SecondDimensionLine();
                }
            set
            {
                Board.SystemOptions.SetState_SecondDimensionLine(value);
                Board.RefreshView();
            }
        }
}
