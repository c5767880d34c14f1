/*
 * Colour-list entry for the sheet: Color1 is the sheet line colour and Color2 the sheet area
 * colour, both in SystemOptions. Visibility is the ShowSheet flag on Board.PCBSheet. All three
 * setters call RefreshViewAndSetModified, and CanBeHidden returns true.
 */
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;


namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;

public class SheetLineAreaColorModel : SystemColorModel
{
        private const string SheetLineAreaColorName = "Sheet Line / Area Color";

        public  SheetLineAreaColorModel(BoardModel boardModel) : base(boardModel, SheetLineAreaColorName) { }

        public override uint Color1
        {
            
                get
                {
                        return Board.SystemOptions.GetState_SheetLineColor();
                }
            set
            {
                    Board.SystemOptions.SetState_SheetLineColor(value);
                    // Unlike the other SystemOptions-backed entries, which call only RefreshView,
                    // the sheet colour setters call RefreshViewAndSetModified.
                    Board.RefreshViewAndSetModified();
            }
        }

        public override bool HasColor1 { get { return true; } }

        public override uint Color2
        {
                get
                {
                        return Board.SystemOptions.GetState_SheetAreaColor();
                }
            set
            {
                    Board.SystemOptions.SetState_SheetAreaColor(value);
                    Board.RefreshViewAndSetModified();
            }
        }

        /// <summary>
        /// Hiding this entry writes false to the sheet's ShowSheet flag, which affects both sheet
        /// colours together.
        /// </summary>
        public override bool IsVisible
        {

                get
                {
                        return Board.PCBSheet.GetState_ShowSheet();
                }
                set
                {
                        Board.PCBSheet.SetState_ShowSheet(value);
                        Board.RefreshViewAndSetModified();
                }
        }
        public override bool CanBeHidden => true;
}
