/*
 * Exposes a native board-regions manager to managed code. Every member forwards to an
 * implementation object built by the native factory, and native object results are mapped back to
 * managed wrappers through GetManagedWrapper. Regions can be read by index, by name, by
 * enumeration or through First, and changed through Add, Remove, CleanAll, Rebuild and related
 * calls. The public constructor must create the implementation before InitAfterCreation runs,
 * because the Implementation property only casts the field that CreateImplementation assigns.
 */
using System;
using System.Collections.Generic;

using PCBDataModel.Interfaces;


using PCBDataModelInterfaces = PCBDataModel.Interfaces;

namespace Melnotro.Pcb.DataModel.Wrappers
{
/// <summary>
/// Implements its own two nested interfaces so that Items and BoardRegionByName can return this
/// object as an indexable view.
/// </summary>
public class BoardRegionsManager : PCBDataModelWrapper, BoardRegionsManager._Items, BoardRegionsManager._BoardRegionByName
{
    #region Constructors

    public BoardRegionsManager() : base(false, false) {
        InvokeCreateImplementation();
        
        Implementation.InitAfterCreation();
    }

    /// <summary>
    /// Both flags are ignored, and this overload calls neither InvokeCreateImplementation nor
    /// InitAfterCreation; CreateDefault is the internal route to it.
    /// </summary>
    protected BoardRegionsManager(bool dummy1, bool dummy2) : base(false, false) {}

    internal static BoardRegionsManager CreateDefault()
    {
        return new BoardRegionsManager(false, false);
    }

    /// <summary>
    /// Gets a new implementation from the factory with IntPtr.Zero, links it back to this wrapper,
    /// and stores it in the inherited field that Implementation casts.
    /// </summary>
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        implementation = NativeImplementationFactory.Instance.CreateBoardRegionsManagerImplementation(System.IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }
    #endregion


    #region Properties

    private PCBDataModelInterfaces.BoardRegionsManager.IPCBDM_BoardRegionsManager GetProperty_DMBoardRegionsManager()
    {
            return Implementation.GetProperty_DMBoardRegionsManager();
    }
    private Primitive GetProperty_Board()
    {
            return GetManagedWrapper<Primitive>(Implementation.GetProperty_Board());
    }
    private BoardRegion GetProperty_Items(int aIndex)
    {
            return GetManagedWrapper<BoardRegion>(Implementation.GetProperty_Items(aIndex));
    }
    private BoardRegion GetProperty_BoardRegionByName(string aName)
    {
            return GetManagedWrapper<BoardRegion>(Implementation.GetProperty_BoardRegionByName(aName));
    }


    public PCBDataModelInterfaces.BoardRegionsManager.IPCBDM_BoardRegionsManager DMBoardRegionsManager
    {
        get {return GetProperty_DMBoardRegionsManager();}
    }

    public Primitive Board
    {
        get {return GetProperty_Board();}
    }

    public interface _Items
    {
        BoardRegion this[int aIndex] {get;}

    }
    public _Items Items
    {
        get {return this;}
    }

    /// <summary>
    /// Explicit member, so manager.Items[i] resolves here and manager[i] uses the public indexer
    /// below; both end in GetProperty_Items.
    /// </summary>
    BoardRegion _Items.this[int aIndex] {get {return GetProperty_Items(aIndex);}}
    public BoardRegion this[int aIndex]
    {
        get {return GetProperty_Items(aIndex);}
    }

    public interface _BoardRegionByName
    {
        BoardRegion this[string aName] {get;}

    }
    public _BoardRegionByName BoardRegionByName
    {
        get {return this;}
    }

    /// <summary>
    /// The name lookup exists only as this explicit member, so it is reached as
    /// BoardRegionByName[name] and not on the manager itself.
    /// </summary>
    BoardRegion _BoardRegionByName.this[string aName] {get {return GetProperty_BoardRegionByName(aName);}}

    #endregion

    #region Methods
    /// <summary>
    /// No IEnumerable is declared, but foreach binds to this public method by pattern; the adapter
    /// wraps each native item as a BoardRegion.
    /// </summary>
    public System.Collections.Generic.IEnumerator<BoardRegion> GetEnumerator()
    {

        return BoardRegionImplementationEnumerator.Create(Implementation.GetEnumerator());
    }
    public int Count()
    {
        return Implementation.Count();
    }
    public BoardRegion First()
    {
        return GetManagedWrapper<BoardRegion>(Implementation.First());
    }
    /// <summary>
    /// A null region reaches the implementation as null because of the ?. operator; Remove and
    /// IndexOf behave the same way.
    /// </summary>
    public int Add(BoardRegion aBoardRegion)
    {
        return Implementation.Add(aBoardRegion?.Implementation);
    }
    public void Remove(BoardRegion aBoardRegion)
    {
        Implementation.Remove(aBoardRegion?.Implementation);
    }
    public int IndexOf(BoardRegion aBoardRegion)
    {
        return Implementation.IndexOf(aBoardRegion?.Implementation);
    }
    public void CleanAll()
    {
        Implementation.CleanAll();
    }
    public void MoveRegionsByXY(int aX, int aY)
    {
        Implementation.MoveRegionsByXY(aX, aY);
    }
    /// <summary>
    /// Default argument values are compiled into each caller, so changing them here has no effect
    /// on callers until those callers are recompiled.
    /// </summary>
    public void Rebuild(RT_PCB.TBoardRegionsRebuildOption aOption = RT_PCB.TBoardRegionsRebuildOption.eRebuild_RestorePoints, bool aIsSilent = true, bool aOldBehavior = false, bool aKeepBendingLinePositions = false)
    {
        Implementation.Rebuild(aOption, aIsSilent, aOldBehavior, aKeepBendingLinePositions);
    }
    public string GenerateBoardRegionName()
    {
        return Implementation.GenerateBoardRegionName();
    }
    public void FixDuplicateRegionNames()
    {
        Implementation.FixDuplicateRegionNames();
    }
    public void UpdateBoardRegion()
    {
        Implementation.UpdateBoardRegion();
    }
    public BoardRegion GetFirstValidBoardRegionInSingleLayerMode()
    {
        return GetManagedWrapper<BoardRegion>(Implementation.GetFirstValidBoardRegionInSingleLayerMode());
    }

    #endregion

    internal BoardRegionsManager_intf.IBoardRegionsManagerImplementation Implementation { get { return (BoardRegionsManager_intf.IBoardRegionsManagerImplementation)implementation; } }

}
}
