/*
 * A placed directive that holds suppression settings: a list of TErrorKind values, a
 * connection-pairs string and a suppress-all flag. All three are fixed at construction and
 * returned by getters. Orientation is taken from attached ISchDataNoERC data. Mirroring lets the
 * base class act first and then mirrors the orientation.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Rt_Schematic;
using RT_Workspace;

namespace Melnotro.Sch.Core.Design;

public class NoErc : DirectiveObject
{
    public new ISchDataNoERC SchData => base.SchData as ISchDataNoERC;
    
    private readonly List<TErrorKind> errorKindSetToSuppress;
    private readonly string connectionPairsToSuppress;
    private readonly bool suppressAll;
    
    public NoErc(Layer2Id id,
                 Point location,
                IEnumerable<TErrorKind>  errorKindToSuppress,
        string connectionPairsToSuppress,
        bool suppressAll) : base(id, location)
    {
        // Copies the incoming sequence, so later changes to the caller's collection do not reach
        // this directive.
        errorKindSetToSuppress = new List<TErrorKind>(errorKindToSuppress);
        this.connectionPairsToSuppress = connectionPairsToSuppress;
        this.suppressAll = suppressAll;
    }


    public NoErc(NoErc noErc) : base(noErc)
    {
        // The copy shares the same list instance as the source, so a change made through
        // GetErrorKindSetToSuppress on either object shows on both.
        errorKindSetToSuppress = noErc.errorKindSetToSuppress;
        connectionPairsToSuppress = noErc.connectionPairsToSuppress;
        suppressAll = noErc.suppressAll;
    }


    public List<TErrorKind> GetErrorKindSetToSuppress()
    {
        return errorKindSetToSuppress;
    }


    public string GetConnectionPairsToSuppress()
    {
        return connectionPairsToSuppress;
    }


    public bool GetSuppressAll()
    {
        return suppressAll;
    }

    public override TObjectId GetDirectiveType()
    {
        return TObjectId.eNoERC;
    }

    public override void Accept(IObjectVisitor visitor)
    {
        (visitor as ISchObjectVisitor)?.Visit(this);
    }


    public override void SetSchData(ISchDataGraphicalObject schData)
    {
        base.SetSchData(schData);

        if (SchData != null)
        {
            Orientation = SchData.GetOrientation();
        }
    }


    public override void Mirror(Point axis)
    {
        base.Mirror(axis);
        // The base Mirror handles the location; the orientation has to be mirrored separately
        // here.
        Orientation = CommandUtils.MirrorOrientation(Orientation);
    }
}
