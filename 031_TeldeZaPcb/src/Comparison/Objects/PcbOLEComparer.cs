/*
 * Compares OLE objects as primitives on placement, size and embedded content. Location, rotation,
 * height and width each use the parent's matching comparer and converter, with display text built
 * by DiffHelper from coordinates or degrees. The content data is registered with defaults only.
 */
using System.Drawing;
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Objects;

internal class PcbOLEComparer<TObj> : PcbPrimitiveComparer<TObj> where TObj : IPCB_OLEMetadata
{
    public PcbOLEComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
    {
    }

    protected override string GetKind(TObj obj)
    {
        return "OLEMetadata";
    }

    protected override string GetDisplayKind(TObj obj)
    {
        return "OLE";
    }

    public override void RegisterProperties()
    {
        base.RegisterProperties();
        // X and Y are packed into one Point, so both coordinates are compared and reported as a
        // single location value.
        RegisterProperty("Location", obj => new Point(obj.GetState_LocationX(), obj.GetState_LocationY()), Parent.CoordPointComparer, Parent.CoordPointConverter, obj => DiffHelper.GetLocationStrFromCoord(obj.GetState_LocationX(), obj.GetState_LocationY()));
        RegisterProperty("Rotation", obj => obj.GetState_Rotation(), Parent.AngleComparer, Parent.AngleConverter, obj => DiffHelper.GetAngleStrFromDeg(obj.GetState_Rotation()));
        RegisterProperty("Height", obj => obj.GetState_Height(), Parent.SizeComparer, Parent.SizeConverter, obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Height()));
        RegisterProperty("Width", obj => obj.GetState_Width(), Parent.SizeComparer, Parent.SizeConverter, obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Width()));
        // The raw content data passes no comparer or converter, unlike the geometric properties
        // above it.
        RegisterProperty("DataBLOB", obj => obj.GetState_ContentData());
    }
}
