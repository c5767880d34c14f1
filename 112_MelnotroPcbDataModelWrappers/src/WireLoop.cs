
namespace Melnotro.Pcb.DataModel.Wrappers;
/// <summary>
/// Descriptor for  wirelooping.
/// </summary>
public abstract class WireLoop: PCBDataModelWrapper
{
    /// <summary>
    /// Initializes a new instance of the class and assigns WireLoop according to new wirebond standard
    /// </summary>
    /// <param name="aWirebondStandard"> The wirebond standard </param>
    public WireLoop(RT_PCB.TWirebondStandard aWirebondStandard)
        : base(false, false)
    {
        // The class is abstract, so this runs only from a subclass, and a subclass must override
        // CreateImplementation for the call to produce one.
        InvokeCreateImplementation();
        Implementation.InitAfterCreation_IWireLoopImplementation(aWirebondStandard);
    }

    /// <summary>
    /// Initializes a new instance of the class
    /// </summary>
    public WireLoop()
        : base(false, false)
    {
        // Same requirement as above: the subclass's CreateImplementation decides the concrete
        // implementation.
        InvokeCreateImplementation();
        Implementation.InitAfterCreation();
    }

    /// <summary>
    /// Lets subclasses skip this class's implementation creation and build their own.
    /// </summary>
    protected WireLoop(bool dummy1, bool dummy2)
        : base(false, false) { }

    /// <summary>
    /// Subclasses hide this with their own narrower Implementation property; this cast is the
    /// common base view.
    /// </summary>
    internal new WireLoop_intf.IWireLoopImplementation Implementation => (WireLoop_intf.IWireLoopImplementation)implementation;

    /// <summary>
    /// DM Descriptor object of wireloop
    /// </summary> 
    public PCBDataModel.Interfaces.Wirebond.IPCBDM_WireLoop GetState_DMWireLoop()
        => Implementation.GetState_DMWireLoop();

    /// <summary>
    /// DesciptorString that exposes the wire loop properties of the wirebond.
    /// </summary> 
    public string GetState_DescriptorString()
        => Implementation.GetState_DescriptorString();

    /// <summary>
    /// GetState_Count returns the number of nodes used to create the wirebond shape, based on the wireloop descriptor.
    /// </summary>
    /// return Result is an Integer
    /// <returns> 
    /// returns Result
    /// </returns> 
    public int GetState_Count()
        => Implementation.GetState_Count();

    /// <summary>
    /// GetState_Point returns the point at aIndex, calculated from the wireloop descriptor.
    /// </summary>
    /// <param name="aStartHeight"> A start height </param>
    /// <param name="aEndHeight"> A end height </param>
    /// <param name="aLength"> A wire length </param>
    /// <param name="aIndex"> A index </param>
    /// return Result is a TCoordPointWrapper 
    /// <returns> 
    /// returns Result
    /// </returns> 
    public RT_PCB.TCoordPointWrapper GetState_Point(
        int aStartHeight,
        int aEndHeight,
        int aLength,
        int aIndex)
        => Implementation.GetState_Point(aStartHeight, aEndHeight, aLength, aIndex);

    /// <summary>
    /// GetProperty_Standard returns the wirebond standard - Aitkins (original) or Jedec.
    /// </summary>
    /// return Result is a TWirebondStandard 
    /// <returns> 
    /// returns Result
    /// </returns> 
    public RT_PCB.TWirebondStandard GetProperty_Standard()
        => Implementation.GetProperty_Standard();

    /// <summary>
    /// returns the wirebond standard - Aitkins (original) or Jedec.
    /// </summary>
    /// return Result is a TWirebondStandard 
    /// <returns> 
    /// returns Result
    /// </returns> 
    public RT_PCB.TWirebondStandard Standard
        => GetProperty_Standard();

    /// <summary>
    /// DesciptorString that exposes the wire loop properties of the wirebond.
    /// </summary> 
    public string DescriptorString
        => GetState_DescriptorString();

    /// <summary>
    /// returns the number of nodes used to create the wirebond shape, based on the wireloop descriptor.
    /// </summary>
    /// return Result is an Integer
    /// <returns> 
    /// returns Result
    /// </returns> 
    public int Count
        => GetState_Count();

    /// <summary>
    /// Returns the raw data model loop, so edits made through it are not seen by this wrapper.
    /// </summary>
    public PCBDataModel.Interfaces.Wirebond.IPCBDM_WireLoop DMWireLoop
        => GetState_DMWireLoop();
}
