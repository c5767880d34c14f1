/*
 * Stores the state of one connection point on a schematic: its location, how many objects meet
 * there, the junction size, and two flags for manual junctions and pin connections. The
 * one-argument constructor starts a point with a single object and zero size. The full constructor
 * restores every field at once. After that, all state is read and written through the plain
 * GetState_/SetState_ accessors.
 */
using Rt_Schematic;
using rt_basic;

namespace Melnotro.Sch.DataModel.EngineObjects.BaseObjects;

public class Connection : IConnection
{
    private int objectsCount;
    private TSize size;
    private TLocation location;
    private bool isManualJunction;
    private bool isPinConnection;

    /// <summary>
    /// Used when the first object lands on a location; both flags stay false.
    /// </summary>
    public Connection(TLocation location)
    {
        this.location = location;
        objectsCount = 1;
        size = TSize.eZeroSize;
    }
    
    public Connection(TLocation location, int objectsCount, TSize size, bool isManualJunction, bool isPinConnection)
    {
        this.location = location;
        this.objectsCount = objectsCount;
        this.size = size;
        this.isManualJunction = isManualJunction;
        this.isPinConnection = isPinConnection;
    }

    #region IConnection interface

    public TLocation GetState_Location() => location;

    public int GetState_ObjectsCount() => objectsCount;

    public bool GetState_IsManualJunction() => isManualJunction;

    public bool GetState_IsPinConnection() => isPinConnection;

    public void SetState_Location(TLocation value) => location = value;

    public void SetState_ObjectsCount(int value) => objectsCount = value;

    public void SetState_IsManualJunction(bool value) => isManualJunction = value;

    public void SetState_IsPinConnection(bool value) => isPinConnection = value;

    #endregion

    #region IConnectionExt interface
    public TSize GetState_Size() => size;

    public void SetState_Size(TSize argValue) => size = argValue;
    #endregion
}
