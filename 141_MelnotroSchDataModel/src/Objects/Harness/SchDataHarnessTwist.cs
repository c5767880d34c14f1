/*
 * Models a harness twist: a designator child object, an orientation, a lock flag for the
 * designator and the IDs of the wires twisted together. The wire list setter maps null to the
 * shared empty list, so IsConnectedToAnyWire and ConnectedObjectsUniqueIds can use the list
 * directly. When wires are gathered for a document, every other top-level twist whose designator
 * text matches this one, ignoring case, adds its wire IDs, so same-named twists are treated as one
 * group.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;
using RT_SchDataModel;
using rt_basic;

namespace Melnotro.Sch.DataModel.Objects.Harness;

public class SchDataHarnessTwist : SchDataHarnessLibraryConnectivity,
    ISchDataHarnessTwist
{
    private IReadOnlyList<string> connectedWiresUniqueIds = ListUtils.EmptyStringList;

    private ISchDataDesignator designator;

    public bool DesignatorLocked { get; set; }

    public TRotationBy90 Orientation { get; set; }

    public IReadOnlyList<string> ConnectedWiresUniqueIds
    {
        get => connectedWiresUniqueIds;
        set => connectedWiresUniqueIds = value ?? ListUtils.EmptyStringList;
    }


    public SchDataHarnessTwist(ISch_BasicContainer owner, TObjectId objectId)
        : base(owner, objectId)
    {
        // A new twist gets a designator with no owner and the placeholder text Twist?.
        designator = new SchDataDesignator(null, TObjectId.eDesignator);
        designator.SetName("Designator");
        designator.SetText("Twist?");
    }


    public bool IsConnectedToAnyWire() => ConnectedWiresUniqueIds.Count != 0;

    /// <summary>
    /// After the base copy, this copies the orientation, the wire list reference and the lock flag.
    /// The designator object is not handled here.
    /// </summary>
    public override void CopyFieldsTo(ISchDataObject dataObject)
    {
        base.CopyFieldsTo(dataObject);

        if (dataObject is ISchDataHarnessTwist twist)
        {
            twist.Orientation = Orientation;
            twist.ConnectedWiresUniqueIds = ConnectedWiresUniqueIds;
            twist.DesignatorLocked = DesignatorLocked;
        }
    }

    /// <summary>
    /// The line width and a fixed color value are set after the base defaults, so they take
    /// precedence over anything the base assigned.
    /// </summary>
    public override void SetDefault(TUnitSystem unit)
    {
        base.SetDefault(unit);

        Orientation = TRotationBy90.eRotate0;

        ConnectedWiresUniqueIds = ListUtils.EmptyStringList;

        SetLineWidth(TSize.eSmall);
        SetColor(0x3D340C);
    }

    public ISchDataDesignator GetDesignator()
    {
        return designator;
    }

    public void SetDesignator(ISchDataDesignator value)
    {
        designator = value;
    }

    public IEnumerable<string> ConnectedObjectsUniqueIds => ConnectedWiresUniqueIds;

    public override IEnumerable<ISchDataObject> GetFieldObjects()
    {
        foreach (var o in base.GetFieldObjects())
        {
            yield return o;
        }

        yield return designator;
    }

    /// <summary>
    /// Reports this twist's wire IDs first. It then reports those of every other eHarnessTwist
    /// object at the document's first level whose designator text is equal under OrdinalIgnoreCase,
    /// for example Twist1 and TWIST1. No deduplication happens, so a wire listed by two matching
    /// twists is reported twice.
    /// </summary>
    protected override void CollectAssociatedWiresUniqueIds(SchDataDocument document, Action<string> action)
    {
        ConnectedWiresUniqueIds.ForEach(action);

        var designatorText = designator.GetText();

        var iterator = new SchDataIterator(document);
        iterator.SetDepth(TLookupDepth.eLookupFirstLevel);
        iterator.AddObjectIdFilter(new TObjectSet(TObjectId.eHarnessTwist));

        foreach (var twist in iterator.GetObjects<SchDataHarnessTwist>())
        {
            // This twist is skipped because its own IDs were already reported before the loop.
            if (twist == this)
                continue;

            if (twist.designator.GetText().Equals(designatorText, StringComparison.OrdinalIgnoreCase))
            {
                twist.ConnectedWiresUniqueIds.ForEach(action);
            }
        }
    }
}
