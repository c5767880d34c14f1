/*
 * Captures the handle, identifier, union index, bounding rectangle, object id and layer of a PCB
 * primitive, and whether it is a library component, so these values can be read later without
 * asking the primitive again. Replicate creates an empty instance and fills it through the virtual
 * Assign, so a subclass that overrides both methods also copies its own fields. Only the handle
 * and union index can be changed after construction.
 */
using RT_PCB;
using Melnotro.DxpPrimitives;
using RT_Workspace;
using Basic;

namespace Melnotro.WorkspaceManager.DataModel;

internal class PCBEntity : WS_Interfaces.IWSM_PcbEntity
{
    public string Handle { get; set; }

    public string Identifier { get; private set; }

    public TCoordRect BoundingRectangle { get; private set; }

    public TObjectId ObjectID { get; private set; }

    public TV6_Layer Layer { get; private set; }

    public bool IsLibComponent { get; private set; }

    public int UnionIndex { get; private set; }
     public PCBEntity(IPCB_Primitive aPCBObject)
    {
        // A null primitive leaves every property at its default. Replicate depends on this to get
        // a blank instance before Assign fills it.
        if (aPCBObject == null)
        {
            return;
        }
        Handle = aPCBObject.GetState_Handle();     
        Identifier = aPCBObject.GetState_Identifier();     
        UnionIndex = aPCBObject.GetState_UnionIndex();     
        BoundingRectangle = aPCBObject.BoundingRectangle();     
        ObjectID = aPCBObject.GetState_ObjectID();     
        Layer = aPCBObject.GetState_Layer();     
        IsLibComponent = aPCBObject is IPCB_LibComponent;
    }

    /// <summary>
    /// Copies every captured value from aSource, which must not be null. Overrides call this first
    /// and then copy their own fields.
    /// </summary>
    public virtual void Assign(PCBEntity aSource)
    {
        Handle = aSource.Handle;
        Identifier = aSource.Identifier;
        UnionIndex = aSource.UnionIndex;
        BoundingRectangle = aSource.BoundingRectangle;
        ObjectID = aSource.ObjectID;
        Layer = aSource.Layer;
        IsLibComponent = aSource.IsLibComponent;
    }

    public string Description()
    {
        // Starts from the text for the object id and adds the identifier only when it is
        // non-empty. For example, identifier "R1" gives "<object id text> R1", and an empty
        // identifier gives the object id text alone.
        string ret = EDP.RtPcbUtils.GetStateString_PcbObjectId(ObjectID);
        if (!string.IsNullOrEmpty(Identifier))
        {
            ret += " " + Identifier;
        }
        return ret;
    }

    public TObjectId GetObjectId()
    {
        return ObjectID;
    }
    
    public string GetIdentifier()
    {
        return Identifier;
    }
    
    public TV6_Layer GetLayer()
    {
        return Layer;
    }
    
    public bool GetIsLibComponent()
    {
        return IsLibComponent;
    }

    public int GetUnionIndex()
    {
        return UnionIndex;
    }
    
    public string GetHandle()
    {
        return Handle;
    }
    
    public TCoordRect GetBoundingRectangle()
    {
        return BoundingRectangle;
    }
    
    public void SetUnionIndex(int argValue)
    {
        UnionIndex = argValue;
    } 
    
    public void SetHandle(string argValue)
    {
        Handle = argValue;
    } 

    public virtual WS_Interfaces.IWSM_PcbEntity Replicate()
    {
        // Passing null skips reading any primitive, so the copy's values come only from Assign.
        PCBEntity pcbEntity = new PCBEntity(null);
        pcbEntity.Assign(this);
        return pcbEntity;
    }
}
