using System;

namespace Melnotro.Pcb.DataModel.Wrappers;

/// <summary>
/// JEDEC standard compliant wire-loop descriptor.
/// </summary>
public class WireLoopJedec : WireLoop
{
    /// <summary>
    /// Initializes a new instance of the class and assigns default wireloop standard - Jedec.
    /// </summary>
    public WireLoopJedec()
        : base(false, false)
    {
        // Fixes the standard to Jedec; the other constructors accept any standard value.
        InvokeCreateImplementation();
        Implementation.InitAfterCreation_IWireLoopJedecImplementation(RT_PCB.TWirebondStandard.eWRLStandard_Jedec);
    }

    /// <summary>
    /// Initializes a new instance of the class and assights WireLoop to new JEDEC standard
    /// </summary>
    /// <param name="aWirebondStandard"> The wirebond standard </param>
    /// <param name="startAngle"> Start angle </param>
    /// <param name="endAngle"> End angle </param>
    /// <param name="aHeight"> A height </param>
    public WireLoopJedec(RT_PCB.TWirebondStandard aWirebondStandard, double startAngle,
                         double endAngle, int aHeight)
        : base(false, false)
    {
        // Angles and height are passed unchanged; no range checks happen here.
        InvokeCreateImplementation();
        Implementation.InitAfterCreation_IWireLoopJedecImplementation(aWirebondStandard, startAngle, endAngle, aHeight);
    }

    /// <summary>
    /// Initializes a new instance of the class and assigns WireLoop according to new wirebond standard
    /// </summary>
    /// <param name="aWirebondStandard"> aWirebondStandard is a TWirebondStandard type </param>
    public WireLoopJedec(RT_PCB.TWirebondStandard aWirebondStandard)
        : base(false, false)
    {
        // Uses the generic loop initialiser, so start angle, end angle and height are left to the
        // implementation's defaults.
        InvokeCreateImplementation();
        Implementation.InitAfterCreation_IWireLoopImplementation(aWirebondStandard);
    }

    /// <summary>
    /// Skips the base constructors that would create an implementation, avoiding a second one.
    /// </summary>
    protected WireLoopJedec(bool dummy1, bool dummy2)
        : base(false, false) { }

    internal static WireLoopJedec CreateDefault()
        => new WireLoopJedec(false, false);

    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        // Creating the Jedec implementation here is what makes the base Implementation cast and
        // the Jedec-specific cast both succeed.
        implementation = NativeImplementationFactory.Instance.CreateWireLoopJedecImplementation(IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }

    internal new WireLoopJedec_intf.IWireLoopJedecImplementation Implementation => (WireLoopJedec_intf.IWireLoopJedecImplementation)implementation;

    /// <summary>
    /// returns the start angle of the wirebond/wireloop (JEDEC standard wirebond only).
    /// </summary>
    /// return Result is a Double 
    /// <returns> 
    /// returns Result
    /// </returns> 
    public double GetProperty_StartAngle()
        => Implementation.GetProperty_StartAngle();

    /// <summary>
    /// returns the end angle of the wirebond/wireloop (JEDEC standard wirebond only).
    /// </summary>
    /// return Result is a Double 
    /// <returns> 
    /// returns Result
    /// </returns> 
    public double GetProperty_EndAngle()
        => Implementation.GetProperty_EndAngle();

    /// <summary>
    /// returns the height of the wirebond/wireloop
    /// </summary>
    /// return Result is an Integer 
    /// <returns> 
    /// returns Result
    /// </returns> 
    public int GetProperty_Height()
        => Implementation.GetProperty_Height();

    /// <summary>
    /// returns the start angle of the wirebond/wireloop (JEDEC standard wirebond only).
    /// </summary>
    /// <returns> 
    /// returns Result
    /// </returns> 
    public double StartAngle
        => GetProperty_StartAngle();

    /// <summary>
    /// returns the end angle of the wirebond/wireloop (JEDEC standard wirebond only).
    /// </summary>
    /// <returns> 
    /// returns Result
    /// </returns> 
    public double EndAngle
        => GetProperty_EndAngle();

    /// <summary>
    /// returns the height of the wirebond/wireloop
    /// </summary>
    /// <returns> 
    /// returns Result
    /// </returns> 
    public int Height
        => GetProperty_Height();

}
