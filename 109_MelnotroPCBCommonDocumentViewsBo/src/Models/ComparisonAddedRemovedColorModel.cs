/*
 * Colour-list entry for the comparison colours of added objects (Color1) and removed objects
 * (Color2). Both are read and written through the IPCB_SystemOptions2 interface of the board's
 * SystemOptions. Each setter carries over the stored colour's alpha, writes the result and
 * refreshes the view.
 */
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;


namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;

public class ComparisonAddedRemovedColorModel : SystemColorModel
{
    private const string ComparisonAddedRemovedColorName = "Added / Removed Comparison Colors";


    public ComparisonAddedRemovedColorModel(BoardModel boardModel) : base(boardModel, 
            ComparisonAddedRemovedColorName) { }

    public override uint Color1
    {
            get
            {
                    // The explicit cast throws InvalidCastException if SystemOptions does not
                    // implement IPCB_SystemOptions2; the same holds for every access below.
                    return ((PCBInterfaces.IPCB_SystemOptions2) Board.SystemOptions).GetState_ComparisonAddedColor();
            }
        set
        {
                // The stored colour's alpha is read first and applied to the incoming value with
                // PcbHelper.SetAlpha. The colour written therefore carries the existing alpha
                // rather than whatever alpha the caller supplied.
                var alpha = PcbHelper.GetAlpha(((PCBInterfaces.IPCB_SystemOptions2) Board.SystemOptions).GetState_ComparisonAddedColor());
                ((PCBInterfaces.IPCB_SystemOptions2) Board.SystemOptions).SetState_ComparisonAddedColor(PcbHelper.SetAlpha(value, alpha));
                Board.RefreshView();
        }
    }

    public override bool HasColor1 { get { return true; } }

    public override uint Color2
    {
            get
            {
                    return ((PCBInterfaces.IPCB_SystemOptions2) Board.SystemOptions).GetState_ComparisonRemovedColor();
            }
        set
        {
                var alpha = PcbHelper.GetAlpha(((PCBInterfaces.IPCB_SystemOptions2) Board.SystemOptions).GetState_ComparisonRemovedColor());
                ((PCBInterfaces.IPCB_SystemOptions2) Board.SystemOptions).SetState_ComparisonRemovedColor(PcbHelper.SetAlpha(value, alpha));
                Board.RefreshView();
        }
    }
}
