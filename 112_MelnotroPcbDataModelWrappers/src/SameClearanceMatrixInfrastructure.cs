/*
 * Supplies a variant of the clearance matrix wrapper whose native object comes from a separate
 * factory method. It inherits all of the matrix's public methods and reaches the parent through
 * its binding constructor, so no parent initialisation runs. Its own constructors create the
 * native object through the overridden CreateImplementation and initialise it, optionally with a
 * base rule.
 */
using System;
using RT_BaseTypes;
using RT_IBI;
using RT_XCS;
using RT_SWIGProxies;
using RT_ParameterList;
using RT_String;
using RT_TOptionSetProxy;
using RT_PCB;
using RT_Sch;
using RT_SchMatch;
using Melnotro.Pcb.DataModel.Wrappers;
using ClearanceMatrixInfrastructure_intf;
using ClearanceMatrixInfrastructureDefs;
namespace Melnotro.Pcb.DataModel.Wrappers
{
/// <summary>
/// Inherited matrix methods use the parent's Implementation property, which casts the same field to
/// the parent interface, not to the interface declared here.
/// </summary>
public class SameClearanceMatrixInfrastructure : ClearanceMatrixInfrastructure
{
    //---Public constructors---------------------------------------------------
    public SameClearanceMatrixInfrastructure(ClearanceGapByLayerConstraint aBaseRule) : base(false, false)
    {
        // Invoke base to create the C++ implementation for this wrapper
        InvokeCreateImplementation ();
        // A null aBaseRule passes null to the initialiser.
        Implementation. InitAfterCreation (aBaseRule ?.Implementation);
    }

    /// <summary>
    /// Creates the native object but, like the parent's parameterless constructor, calls no
    /// initialiser.
    /// </summary>
    public SameClearanceMatrixInfrastructure() : base(false, false)
    {
        // Invoke base to create the C++ implementation for this wrapper
        InvokeCreateImplementation ();
    }

    // For language binding only
    protected SameClearanceMatrixInfrastructure(bool dummy1, bool dummy2) : base(false, false)
    {
    }
    
    // ### RT_ExtensionPoint: Factory Methods for Static Extensions for SameClearanceMatrixInfrastructure
    
    internal static SameClearanceMatrixInfrastructure CreateDefault()
    {
        return new SameClearanceMatrixInfrastructure(false, false);
    }
    
    //---Public functions ------------------------------------------------------
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        implementation = NativeImplementationFactory.Instance.CreateSameClearanceMatrixInfrastructureImplementation(IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }

    //---Internal functions ----------------------------------------------------
    internal new ClearanceMatrixInfrastructure_intf.ISameClearanceMatrixInfrastructureImplementation Implementation
    {
        get
        {
            // Hides the parent's property with the same-clearance interface; an object lacking it
            // throws InvalidCastException.
            return (ClearanceMatrixInfrastructure_intf.ISameClearanceMatrixInfrastructureImplementation) implementation;
        }
    }
}

}
