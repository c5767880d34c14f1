using RT_PCB;

namespace Melnotro.WorkspaceManager.DataModel;

/// <summary>
/// PCB snapshot of a pin that also keeps the pad's swapped name and whether it had a net.
/// </summary>
internal class PinPCBEntity : PCBEntity
{
    public string SwappedPadName { get; set; }
    public bool HasPCBNet { get; set; }

    public PinPCBEntity(IPCB_Primitive aPCBObject) : base(aPCBObject)
    {
        if (aPCBObject == null)
        {
            return;
        }
        (aPCBObject as IPCB_Pad)?.IfTrue(pcbPad =>
        {
            SwappedPadName = pcbPad.GetState_SwappedPadName();
            HasPCBNet = pcbPad.GetState_Net() != null;
        });
    }

    public override WS_Interfaces.IWSM_PcbEntity Replicate()
    {
        PinPCBEntity pcbEntity = new PinPCBEntity(null);
        pcbEntity.Assign(this);
        return pcbEntity;
    }
 
    ///<summary>
    /// Assignment copies all attributes and values of the PCB entity being assigned to this,
    /// including the pad data when the source is a pin entity.
    /// </summary>
    public override void Assign(PCBEntity aSource)
    {
        base.Assign(aSource);
        // A plain PCBEntity source copies only the base fields and leaves the pad fields as they
        // were.
        if (aSource is PinPCBEntity)
        {
            PinPCBEntity pcbPin = (PinPCBEntity)(aSource);
            SwappedPadName = pcbPin.SwappedPadName;
            HasPCBNet = pcbPin.HasPCBNet;
        }
    }
}
