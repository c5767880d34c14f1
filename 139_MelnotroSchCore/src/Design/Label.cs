/*
 * A schematic text label that copies its orientation and mirroring from attached label data
 * whenever that data is set. It routes visitors to the label-specific Visit overload.
 */
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Sch.Core.Design;


public class Label : SchematicObject
{
    public new ISchDataLabel SchData => base.SchData as ISchDataLabel;

    public Label(Layer2Id id) : base(id)
    {
    }


    public Label(Label label) : base(label)
    {
    }

    public override void Accept(IObjectVisitor visitor)
    {
        (visitor as ISchObjectVisitor)?.Visit(this);
    }


    public override void SetSchData(ISchDataGraphicalObject schData)
    {
        base.SetSchData(schData);

        // The typed SchData is null when no data is set or the data is not label data; orientation
        // and mirroring are then left as they were.
        if (SchData != null)
        {
            Orientation = SchData.GetOrientation();
            IsMirrored = SchData.GetIsMirrored();
        }
    }
}
