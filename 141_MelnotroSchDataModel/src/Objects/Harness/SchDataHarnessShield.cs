/*
 * Models a harness shield on a schematic sheet. It keeps a designator and a comment as child
 * parameter objects, along with a style, an orientation, a component kind and two lists of unique
 * IDs for connected wires and pin wires. Both wire lists are never null, because their setters
 * turn null into the shared empty list, so the IsConnected checks and ConnectedObjectsUniqueIds
 * read them directly. CopyFieldsTo and SetDefault call the base versions first and then handle the
 * fields declared here. When wires are collected for a document, every other top-level shield
 * whose designator text matches this one, ignoring case, adds its wires too, so same-named shields
 * act as one group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Interfaces.Shape;
using Melnotro.Sch.Utilities;
using Rt_Schematic;
using RT_SchDataModel;
using rt_basic;
using RT_Workspace;

namespace Melnotro.Sch.DataModel.Objects.Harness;

public class SchDataHarnessShield : SchDataHarnessLibraryConnectivity, ISchDataHarnessShield, ISchDataHarnessAreaObject
{
    private ISchDataDesignator designator;
    private ISchDataParameter comment;

    private TComponentKind componentKind;

    /// <summary>
    /// Both lists start as the shared empty list rather than null, and the setters below keep that
    /// rule.
    /// </summary>
    private IReadOnlyList<string> connectedWiresUniqueIds = ListUtils.EmptyStringList;
    private IReadOnlyList<string> connectedPinWiresUniqueIds = ListUtils.EmptyStringList;

    public bool DesignatorLocked { get; set; }
    public THarnessShieldStyle Style { get; set; }
    public TRotationBy90 Orientation { get; set; }

    public IReadOnlyList<string> ConnectedWiresUniqueIds
    {
        get => connectedWiresUniqueIds;
        set => connectedWiresUniqueIds = value ?? ListUtils.EmptyStringList;
    }

    public IReadOnlyList<string> ConnectedPinWiresUniqueIds
    {
        get => connectedPinWiresUniqueIds;
        set => connectedPinWiresUniqueIds = value ?? ListUtils.EmptyStringList;
    }

    /// <summary>
    /// Reads and writes go through whichever comment parameter object is current, so replacing it
    /// with SetComment changes what this property returns. A null value is stored as an empty
    /// string.
    /// </summary>
    public string Comment
    {
        get => comment.GetText();
        set => comment.SetText(value ?? string.Empty);
    }

    public SchDataHarnessShield(ISch_BasicContainer owner, TObjectId objectId)
        : base(owner, objectId)
    {
        // The designator is created with no owner and the placeholder text SH?. The comment
        // parameter gets only its name, so a new shield's comment text is whatever a fresh
        // parameter holds.
        designator = new SchDataDesignator(null, TObjectId.eDesignator);
        designator.SetName("Designator");
        designator.SetText("SH?");

        comment = new SchDataParameter(null, TObjectId.eParameter);
        comment.SetName("Comment");
    }

    /// <summary>
    /// Returns the midpoint of one edge of the box from GetLocation to GetCorner, and Orientation
    /// picks the edge. For example, location (0,0) and corner (100,40) give width 100 and height
    /// 40. From those, eRotate0 yields (50,0), eRotate90 yields (100,20), eRotate180 yields (50,40)
    /// and eRotate270 yields (0,20).
    /// </summary>
    public TLocation GetShieldPinLocation()
    {
        var location = GetLocation();
        var corner = GetCorner();

        var width = corner.X - location.X;
        var height = corner.Y - location.Y;

        switch (Orientation)
        {
            case TRotationBy90.eRotate0:
                return new TLocation
                {
                    X = location.X + width / 2,
                    Y = location.Y
                };
            case TRotationBy90.eRotate90:
                return new TLocation
                {
                    X = location.X + width,
                    Y = location.Y + height / 2
                };
            case TRotationBy90.eRotate180:
                return new TLocation
                {
                    X = location.X + width / 2,
                    Y = location.Y + height
                };
            case TRotationBy90.eRotate270:
                return new TLocation
                {
                    X = location.X,
                    Y = location.Y + height / 2
                };
            // Any value outside the four rotations throws instead of returning a location.
            default:
#pragma warning disable CA2208
                throw new ArgumentOutOfRangeException(nameof(TRotationBy90));
#pragma warning restore CA2208
        }
    }

    public bool IsConnectedToAnyWire() => ConnectedWiresUniqueIds.Count != 0;

    public bool IsConnectedToAnyPinWire() => ConnectedPinWiresUniqueIds.Count != 0;

    /// <summary>
    /// Fields are copied only when the target is an ISchDataHarnessShield, after the base copy. The
    /// wire lists are handed over as references and are not duplicated here. This method does not
    /// touch the designator and comment objects.
    /// </summary>
    public override void CopyFieldsTo(ISchDataObject dataObject)
    {
        base.CopyFieldsTo(dataObject);

        if (dataObject is ISchDataHarnessShield shield)
        {
            shield.Style = Style;
            shield.Orientation = Orientation;
            shield.ConnectedWiresUniqueIds = ConnectedWiresUniqueIds;
            shield.ConnectedPinWiresUniqueIds = ConnectedPinWiresUniqueIds;
            shield.DesignatorLocked = DesignatorLocked;
            shield.SetComponentKind(GetComponentKind());
        }
    }

    public override void SetDefault(TUnitSystem unit)
    {
        base.SetDefault(unit);

        Style = THarnessShieldStyle.eUnrounded;
        Orientation = TRotationBy90.eRotate0;

        ConnectedWiresUniqueIds = ListUtils.EmptyStringList;
        ConnectedPinWiresUniqueIds = ListUtils.EmptyStringList;

        componentKind = TComponentKind.eComponentKind_Standard;

        SetLineWidth(TSize.eSmall);
        SetColor(0x633707);
    }

    public ISchDataDesignator GetDesignator()
    {
        return designator;
    }

    public void SetDesignator(ISchDataDesignator value)
    {
        designator = value;
    }

    /// <summary>
    /// The sequence is lazy and bound to the two list instances held when the property is read.
    /// Wire IDs come before pin-wire IDs.
    /// </summary>
    public IEnumerable<string> ConnectedObjectsUniqueIds =>
        ConnectedWiresUniqueIds.Concat(ConnectedPinWiresUniqueIds);

    /// <summary>
    /// Base field objects come first, then the designator, then the comment.
    /// </summary>
    public override IEnumerable<ISchDataObject> GetFieldObjects()
    {
        foreach (var o in base.GetFieldObjects())
        {
            yield return o;
        }

        yield return designator;
        yield return comment;
    }

    /// <summary>
    /// Reports this shield's wire and pin-wire IDs to action first. It then scans top-level objects
    /// of document with this object's ID and reports the lists of every other shield whose
    /// designator text matches case-insensitively, for example SH1 and sh1. IDs are passed on as
    /// found, so an ID held by two matching shields reaches action twice.
    /// </summary>
    protected override void CollectAssociatedWiresUniqueIds(SchDataDocument document, Action<string> action)
    {
        ConnectedWiresUniqueIds.ForEach(action);
        ConnectedPinWiresUniqueIds.ForEach(action);

        var designatorText = designator.GetText();

        var iterator = new SchDataIterator(document);
        iterator.SetDepth(TLookupDepth.eLookupFirstLevel);
        iterator.AddObjectIdFilter(new TObjectSet(GetObjectID()));

        foreach (var shield in iterator.GetObjects<SchDataHarnessShield>())
        {
            // This shield is skipped because its own lists were already reported before the loop.
            if (shield == this)
                continue;

            if (shield.designator.GetText().Equals(designatorText, StringComparison.OrdinalIgnoreCase))
            {
                shield.ConnectedWiresUniqueIds.ForEach(action);
                shield.ConnectedPinWiresUniqueIds.ForEach(action);
            }
        }
    }

    public ISchDataParameter GetComment() => comment;

    public void SetComment(ISchDataParameter value) => comment = value;

    public TComponentKind GetComponentKind() => componentKind;
    public void SetComponentKind(TComponentKind value) => componentKind = value;
}
