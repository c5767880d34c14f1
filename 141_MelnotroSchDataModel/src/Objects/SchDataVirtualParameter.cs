/*
 * Combines a label, a rounded-rectangle background and a snap line into one graphical object,
 * identified by a fresh GUID. Position changes go through MoveByXY, which shifts this object and
 * passes the same offset on to an owning SchVirtualParameter.
 */
using Melnotro.Sch.DataModel.EngineObjects.VirtualParameters;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using Rt_Schematic;
using rt_basic;
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.DataModel.Objects;

public class SchDataVirtualParameter : SchDataGraphicalObject, ISchDataVirtualParameter, ISchDataGraphicalObject, ISchDataContainer, ISchDataObject
{
    private ISchDataLabel text;
    private ISchDataRoundRectangle background;
    private ISchDataPolyline snapLine;
    private bool isHidden;

    public SchDataVirtualParameter(ISch_BasicContainer owner, TObjectId objectId) : base(owner, objectId)
    {
        text = new SchDataLabel((ISch_BasicContainer)null, TObjectId.eLabel);
        background = new SchDataRoundRectangle(null, TObjectId.eRoundRectangle);
        snapLine = new SchDataPolyline(null, TObjectId.ePolyline);
        // Each new instance gets its own GUID string as unique id.
        SetUniqueId(Guid.NewGuid().ToString());
    }

    public ISchDataLabel GetText() => text;
    public void SetText(ISchDataLabel value) => text = value;

    public ISchDataRoundRectangle GetBackground() => background;
    public void SetBackground(ISchDataRoundRectangle value) => background = value;

    public ISchDataPolyline GetSnapLine() => snapLine;
    public void SetSnapLine(ISchDataPolyline value) => snapLine = value;

    public bool GetIsHidden() => isHidden;
    public void SetIsHidden(bool value) => isHidden = value;

    public override IEnumerable<ISchDataObject> GetFieldObjects()
    {
        var emptyEnum = base.GetFieldObjects().GetEnumerator();
        while (emptyEnum.MoveNext())
        {
            yield return emptyEnum.Current;
        }

        // The children follow the base fields in the order background, label, snap line.
        yield return background;
        yield return text;
        yield return snapLine;
    }

    public override bool HandleNeeded() => false;

    /// <summary>
    /// Turns an absolute position into an offset: from (100,50), SetLocation to (130,40) calls
    /// MoveByXY(30,-10).
    /// </summary>
    public override void SetLocation(TLocation value)
    {
        TLocation location = this.GetLocation();
        this.MoveByXY(value.X - location.X, value.Y - location.Y);
    }

    public override void MoveByXY(int x, int y)
    {
        TLocation location = this.GetLocation();
        location.X += x;
        location.Y += y;
        // base.SetLocation is needed because this class's SetLocation override calls MoveByXY,
        // which would recurse.
        base.SetLocation(location);
        // Owners of any other type are not moved.
        SchVirtualParameter vp = this.Owner as SchVirtualParameter;
        if (vp != null)
        {
            vp.MoveByXY(x, y);
        }
    }
}
