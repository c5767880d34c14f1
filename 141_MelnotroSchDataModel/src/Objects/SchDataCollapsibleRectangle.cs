/*
 * Adds a collapsed flag to the rectangle data object, which CopyFieldsTo carries over and
 * SetDefault clears.
 */
using System.Drawing.Drawing2D;
using Rt_Schematic;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Objects;

public class SchDataCollapsibleRectangle : SchDataRectangle, ISchDataCollapsibleRectangle
{
    private bool collapsed;

    public SchDataCollapsibleRectangle(ISch_BasicContainer owner, TObjectId objectId) : base(owner, objectId)
    {

    }

    public bool GetCollapsed()
    {
        return this.collapsed;
    }


    public void SetCollapsed(bool argValue)
    {
        this.collapsed = argValue;
    }





    public override void CopyFieldsTo(ISchDataObject argDataObject)
    {
        base.CopyFieldsTo(argDataObject);
        var vTarget = argDataObject as ISchDataCollapsibleRectangle;
        // A target that is not a collapsible rectangle still receives the base rectangle fields
        // copied above; only the flag is skipped.
        if (vTarget == null)
            return;
        vTarget.SetCollapsed(collapsed);

    }

    public override void SetDefault(TUnitSystem argUnit)
    {
        base.SetDefault(argUnit);
        // Base defaults run first, then the flag is cleared.
        this.collapsed = false;

    }

}
