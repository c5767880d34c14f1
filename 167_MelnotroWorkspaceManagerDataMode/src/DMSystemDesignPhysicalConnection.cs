/*
 * Models one physical connection inside a schematic connection. It holds its position index, a net
 * name, the designator and id of its parent connection, and an owned list of pins. Assign replaces
 * the pin list from the source object. Equals compares the identifying texts and then the pins one
 * by one in list order. The tree and short descriptors share a single label that falls back to the
 * position index and "No net" when names are missing.
 */
using DXP;
using EDP;
using RT_System;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class DMSystemDesignPhysicalConnection : DMSystemDesignObject
{
    public int ItemIndex { get; set; }
    public ConnectiveList Pins { get; private set; }
    public string ParentConnectionDesignator { get; set; }
    public string ParentConnectionId { get; set; }
    public string NetName { get; set; }

    public DMSystemDesignPhysicalConnection(Connective aDocument) : base(aDocument)
    {
        ObjectKind = TWorkspaceObjectId.eIdSLDiagramPhysicalConnection;
        // Pins are ordered by the pin comparer, and duplicates are accepted.
        Pins = new ConnectiveList(aDocument, SystemDesignUtils.CompareSdPins, DXP.Types.TDuplicates.dupAccept, 10, 10);
    }

    protected override WS_Interfaces.IAdapter DoCreateAdapter()
    {
        return new SystemDesignPhysicalConnectionAdapter(this);
    }

    protected override DMSystemDesignObject CreateInstance(Connective aOwnerDocument)
    {
        return new DMSystemDesignPhysicalConnection(aOwnerDocument);
    }

    /// <summary>
    /// Copies the net name, the parent id and the parent designator. ItemIndex is not copied here,
    /// so a replicated connection keeps the default index of its new instance.
    /// </summary>
    public override void Assign(AbstractObject aObject)
    {
        base.Assign(aObject);
        if (aObject != null && aObject is DMSystemDesignPhysicalConnection)
        {
            DMSystemDesignPhysicalConnection source = (DMSystemDesignPhysicalConnection)aObject;
            NetName = source.NetName;
            ParentConnectionId = source.ParentConnectionId;
            ParentConnectionDesignator = source.ParentConnectionDesignator;
            // The target list is cleared first, so pins from earlier contents do not remain
            // alongside the copied ones.
            Pins.Clear();
            Pins.CopyContentsFromAnotherList(source.Pins);
        }
    }

    public override bool Equals(object aObject)
    {
        if (aObject == null)
        {
            return false;
        }
        DMSystemDesignPhysicalConnection target;
        if (aObject is DMSystemDesignPhysicalConnection)
        {
            target = (DMSystemDesignPhysicalConnection)aObject;
        }
        else
        {
            return false;
        }
        if (object.ReferenceEquals(target, this))
        {
            return true;
        }
        // First checks the three texts and the pin count with a cheap comparison.
        // ParentConnectionId and ItemIndex do not take part in equality.
        bool result = target.Designator.SameText(Designator) && target.NetName.SameText(NetName) && target.ParentConnectionDesignator.SameText(ParentConnectionDesignator) && target.Pins.Count == Pins.Count;
        if (!result)
        {
            return result;
        }
        // Pins are paired by position, so lists holding the same pins in a different order are
        // unequal. Each pair must match on pin name (SameText) and on PartId.
        for (int i = 0, lCount = Pins.Count; i < lCount; i++)
        {
            Pin pin1 = (Pin)Pins[i];
            Pin pin2 = (Pin)target.Pins[i];
            if (!pin1.PinName.SameText(pin2.PinName) || pin1.PartId != pin2.PartId)
            {
                return false;
            }
        }
        return result;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    /// <summary>
    /// The label uses the designator when one is set, otherwise ItemIndex+1. For example, parent
    /// "W1", no designator, ItemIndex 0 and no net give "Physical Connection W1-1 (No net)".
    /// </summary>
    public override string GetState_TreeDescriptorString()
    {
        string connectionId;
        if (!string.IsNullOrEmpty(this.Designator))
        {
            connectionId = Designator;
        }
        else
        {
            connectionId = (ItemIndex + 1).ToString();
        }

        string net;
        if (!string.IsNullOrEmpty(this.NetName))
        {
            net = NetName;
        }
        else
        {
            net = "No net";
        }
        return $"Physical Connection {ParentConnectionDesignator}-{connectionId} ({net})";
    }

    public override string GetState_ShortDescriptorString()
    {
        return GetState_TreeDescriptorString();
    }
}
