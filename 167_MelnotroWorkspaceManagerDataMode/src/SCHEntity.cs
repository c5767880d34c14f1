/*
 * Stores a schematic object's handle, object id, identifier, bounds, colour and compilation mask
 * in a reference-counted data block. Entities joined by Assign or ReplicateThis share that block.
 * Each property setter first compares the new value with the current one. If they differ, it calls
 * UniqueSharedData, which gives this entity a private copy when the block is shared, and then
 * writes. When the entity's own count drops to zero, InternalDispose releases its block.
 * Subclasses supply their data type through CreateSharedData and their instance type through
 * CreateThis.
 */
using System;
using rt_basic;
using Rt_Schematic;
using System.Linq;
using Basic;

namespace Melnotro.WorkspaceManager.DataModel;

internal class SCHEntity : RefCountedObject, WS_Interfaces.IWSM_SchEntity
{
    public SCHEntity(ISch_BasicContainer aSchObject, bool elaborated = true)
    {
        // A null object creates no data block, so getters fail until Assign provides one.
        // ReplicateThis uses this path.
        if (aSchObject == null)
        {
            return;
        }
        FSharedData = CreateSharedData();
        // The entity holds one reference to its new block, so writes made before any sharing
        // change it in place.
        FSharedData.AddRef();
        Handle = aSchObject.GetState_Handle();
        ObjectId = aSchObject.GetState_ObjectId();
        // An entity that is not elaborated keeps only the handle and object id, and its other
        // values stay at their defaults.
        if (!elaborated)
        {
            return;
        }
        IdentifierString = aSchObject.GetState_IdentifierString();
        (aSchObject as ISch_GraphicalObject)?.IfTrue(schGraphicalObject =>
        {
            BoundingRectangle = schGraphicalObject.BoundingRectangle();
            Color = schGraphicalObject.GetState_Color();
            CompilationMasked = schGraphicalObject.GetState_CompilationMasked();
        });

    }

    protected override void InternalDispose()
    {
        if (FSharedData != null)
        {
            FSharedData.Release();
            FSharedData = null;
        }
        base.InternalDispose();
    }

    protected virtual SCHEntitySharedData CreateSharedData()
    {
        return new SCHEntitySharedData();
    }

    /// <summary>
    /// Shares the source's block instead of copying it: this entity's current block is released and
    /// the source block's count goes up by one, for example from 1 to 2. Self-assignment returns
    /// early because releasing first would clear the very block that is about to be shared.
    /// </summary>
    public void Assign(SCHEntity aSource)
    {
        if (aSource == this)
        {
            return;
        }
        if (FSharedData != null)
        {
            FSharedData.Release();
            FSharedData = null;
        }
        SCHEntitySharedData sourceSharedData = aSource.FSharedData;
        sourceSharedData.AddRef();
        FSharedData = sourceSharedData;
    }

    public string Handle
    {
        get => FSharedData.Handle;
        set
        {
            // An equal value returns early, so assigning an unchanged value never forces a private
            // copy.
            if (String.Equals(value, this.Handle))
            {
                return;
            }
            UniqueSharedData();
            FSharedData.Handle = value;
        }
    }

    public TObjectId ObjectId
    {
        get => FSharedData.ObjectId;
        set
        {
            if (value == this.ObjectId)
            {
                return;
            }
            UniqueSharedData();
            FSharedData.ObjectId = value;
        }
    }

    public string IdentifierString
    {
        get => FSharedData.IdentifierString;
        set
        {
            if (String.Equals(value, this.IdentifierString))
            {
                return;
            }
            UniqueSharedData();
            FSharedData.IdentifierString = value;
        }
    }

    public TCoordRect BoundingRectangle
    {
        get => FSharedData.BoundingRectangle;
        set {
            if (value.Equals(BoundingRectangle))
            {
                return;
            }
            UniqueSharedData();
            FSharedData.BoundingRectangle = value;
        }
    }
    public uint Color
    {
        get => FSharedData.Color;
        set
        {
            if (value == this.Color)
            {
                return;
            }
            UniqueSharedData();
            FSharedData.Color = value;
        }
    }
    public bool CompilationMasked
    {
        get => FSharedData.CompilationMasked;
        set
        {
            if (value == this.CompilationMasked)
            {
                return;
            }
            UniqueSharedData();
            FSharedData.CompilationMasked = value;
        }
    }
    /// <summary>
    /// A count below 2 means the block is already private, so it is written in place. Otherwise a
    /// new block of the subclass's type is filled from the shared one and swapped in. Releasing the
    /// old block lowers its count, for example from 2 to 1, which leaves the other holder as its
    /// only owner.
    /// </summary>
    public void UniqueSharedData()
    {
        if (FSharedData == null || FSharedData.RefCount < 2)
        {
            return;
        }
        SCHEntitySharedData newSharedData = CreateSharedData();
        newSharedData.AddRef();
        newSharedData.AssignFrom(FSharedData);
        FSharedData.Release();
        FSharedData = newSharedData;
    }

    protected SCHEntitySharedData FSharedData { get; private set; }

    /// <summary>
    /// Subclasses override this so that ReplicateThis produces their own type.
    /// </summary>
    protected virtual SCHEntity CreateThis(ISch_BasicContainer aSchObject)
    {
        return new SCHEntity(aSchObject);
    }

    public SCHEntity ReplicateThis()
    {
        // The replica starts with no data and then shares this entity's block. No data is copied
        // until one of them is modified.
        SCHEntity replicateThis = CreateThis(null);
        replicateThis.Assign(this);
        return replicateThis;
    }

    public TObjectId GetObjectId()
    {
        return this.ObjectId;
    }

    public string GetIdentifierString()
    {
        return this.IdentifierString;
    }

    public string GetHandle()
    {
        return Handle;
    }

    public TCoordRect GetBoundingRectangle()
    {
        return this.BoundingRectangle;
    }
    public void SetBoundingRectangle(TCoordRect argValue)
    {
        this.BoundingRectangle = argValue;
    }


    public bool IsGraphicalObject()
    {
        // The classification depends only on whether the object id appears in the constant array.
        return Rt_Schematic.Consts.SpatialObjectsArray.Contains(ObjectId);
    }

    public bool IsPolygonObject()
    {
        return Rt_Schematic.Consts.PolygonObjectsArray.Contains(ObjectId);
    }

    public string Description()
    {
        // Adds the object id text in front unless the identifier already contains it. For example,
        // "R1" gives "<id text> R1". IdentifierString must be set, because calling Contains on
        // null throws.
        string schObjectId = EDP.RtSchUtils.GetStateString_ObjectId(ObjectId);
        string identifierString = IdentifierString;
        if (!IdentifierString.Contains(schObjectId))
        {
            identifierString = schObjectId + " " + identifierString;
        }
        return identifierString;
    }

    public WS_Interfaces.IWSM_SchEntity Replicate()
    {
        return ReplicateThis();
    }

}
