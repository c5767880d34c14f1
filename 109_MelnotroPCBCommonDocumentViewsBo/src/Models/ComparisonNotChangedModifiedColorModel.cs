/*
 * Colour-list entry for the comparison colours of unchanged objects (Color1) and modified objects
 * (Color2), held on the IPCB_SystemOptions2 interface of the board's SystemOptions. As with the
 * added/removed entry, each setter keeps the stored alpha and then calls RefreshView.
 */
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;


namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;

public class ComparisonNotChangedModifiedColorModel : SystemColorModel
{
    private const string ComparisonNotChangedModifiedColorName = "Not Changed / Modified Comparison Colors";

    public ComparisonNotChangedModifiedColorModel(BoardModel boardModel) : base(boardModel, 
            ComparisonNotChangedModifiedColorName) { }

    public override uint Color1
    {
           
            get
            {
                    return ((PCBInterfaces.IPCB_SystemOptions2) Board.SystemOptions).GetState_ComparisonNotChangedColor();
            }
        set
        {
                // The alpha is taken from the current not-changed colour before the write. A
                // caller that changes only the visible colour therefore leaves the stored alpha as
                // it was.
                var alpha = PcbHelper.GetAlpha(((PCBInterfaces.IPCB_SystemOptions2) Board.SystemOptions).GetState_ComparisonNotChangedColor());
                ((PCBInterfaces.IPCB_SystemOptions2) Board.SystemOptions).SetState_ComparisonNotChangedColor(PcbHelper.SetAlpha(value, alpha));
                Board.RefreshView();
        }
    }

    public override bool HasColor1 { get { return true; } }

    public override uint Color2
    {
            get
            {
                    return ((PCBInterfaces.IPCB_SystemOptions2) Board.SystemOptions).GetState_ComparisonModifiedColor();
            }
        set
        {
                // The same alpha carry-over is applied to the modified colour, independently of
                // Color1's alpha.
                var alpha = PcbHelper.GetAlpha(((PCBInterfaces.IPCB_SystemOptions2) Board.SystemOptions).GetState_ComparisonModifiedColor());
                ((PCBInterfaces.IPCB_SystemOptions2) Board.SystemOptions).SetState_ComparisonModifiedColor(PcbHelper.SetAlpha(value, alpha));
                Board.RefreshView();
        }
    }
}
