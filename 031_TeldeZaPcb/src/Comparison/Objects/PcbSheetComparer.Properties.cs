/*
 * Registers the sheet values compared after the base properties. The origin X and Y and the width
 * and height use the parent's size comparer and converter, with size strings as metadata. Two
 * flags follow.
 */
namespace TeldeZa.Pcb.Comparison.Objects;

using TeldeZa.Contracts;
using TeldeZa.Helpers;

using RT_PCB;

internal partial class PcbSheetComparer<TObj>
    where TObj : IPCB_Sheet
{
    public override void RegisterProperties()
    {
        base.RegisterProperties();

        RegisterProperty(
            "SheetX",
            obj => obj.GetState_SheetX(),
            Parent.SizeComparer,
            Parent.SizeConverter,
            obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_SheetX()));

        RegisterProperty(
            "SheetY",
            obj => obj.GetState_SheetY(),
            Parent.SizeComparer,
            Parent.SizeConverter,
            obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_SheetY()));

        RegisterProperty(
            "Width",
            obj => obj.GetState_SheetWidth(),
            Parent.SizeComparer,
            Parent.SizeConverter,
            obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_SheetWidth()));

        RegisterProperty(
            "Height",
            obj => obj.GetState_SheetHeight(),
            Parent.SizeComparer,
            Parent.SizeConverter,
            obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_SheetHeight()));

        // The entry labelled SizeFromSheetLayer reads the lock-sheet state. Like ShowSheet, it
        // passes only a getter, with no comparer, converter or metadata function.
        RegisterProperty(
            "SizeFromSheetLayer",
            obj => obj.GetState_LockSheet());

        RegisterProperty(
            "ShowSheet",
            obj => obj.GetState_ShowSheet());
    }
}
