using System;

namespace Melnotro.Pcb.DataModel.Wrappers;

/// <summary>
/// Provides wrapper for the NonIntrusiveGroup class that is a native-based IPCB_NonIntrusiveGroup implementation.
/// </summary>
public class NonIntrusiveGroup : Group {
    /// <summary>
    /// Initializes a new instance of the <see cref="NonIntrusiveGroup"/> class.
    /// </summary>
    public NonIntrusiveGroup() : base(false, false) {
        // The implementation must exist before it can be initialised through Implementation.
        InvokeCreateImplementation();

        Implementation.InitAfterCreation_INonIntrusiveGroupImplementation();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="NonIntrusiveGroup"/> class
    /// that wraps a source instance of Primitive.
    /// </summary>
    public NonIntrusiveGroup(Primitive aSource) : base(false, false) {
        InvokeCreateImplementation();

        // A null source is forwarded as a null implementation to the native initialiser.
        Implementation.InitAfterCreation_INonIntrusiveGroupImplementation(aSource?.Implementation);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="NonIntrusiveGroup"/> class
    /// that wraps the specified PCBDM primitive instance created by the native code.
    /// </summary>
    public NonIntrusiveGroup(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false) {
        InvokeCreateImplementation();

        // Attaches an existing native data-model primitive rather than initialising a new group.
        Implementation.InitAfterCreation(aDMPrimitive);
    }

    /// <summary>
    /// Prevents a default instance of the <see cref="NonIntrusiveGroup"/> class from being created.
    /// </summary>
    protected NonIntrusiveGroup(bool dummy1, bool dummy2) : base(false, false) {
    }

    /// <summary>
    /// Builds a wrapper with no implementation, because that constructor does not call
    /// InvokeCreateImplementation.
    /// </summary>
    internal static NonIntrusiveGroup CreateDefault() {
        return new NonIntrusiveGroup(false, false);
    }

    /// <summary>
    /// Gets the source primitive of type Primitive represents the master instance of the Non-Intrusive Group.
    /// </summary>
    public Primitive Source { 
        get { return GetProperty_Source(); }
    }

    private Primitive GetProperty_Source() { 
        // There is no setter, so the source is fixed by whichever constructor initialised the
        // group.
        return GetManagedWrapper<Primitive>(Implementation.GetProperty_Source());
    }

    /// <summary>
    /// Create an implementation for this wrapper object.
    /// </summary>
    /// <remarks>
    /// Overrides the base method.
    /// Called by InvokeCreateImplementation in base class constructor.
    /// </remarks>
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation() {
        // Registering the wrapper lets native results be mapped back to this object by
        // GetManagedWrapper.
        implementation = NativeImplementationFactory.Instance.CreateNonIntrusiveGroupImplementation(System.IntPtr.Zero);
        implementation.SetManagedWrapper(this);

        return implementation;
    }

    internal NonIntrusiveGroupObj_intf.INonIntrusiveGroupImplementation Implementation { 
        get {
            // Throws on a mismatched implementation type and returns null for default instances.
            return (NonIntrusiveGroupObj_intf.INonIntrusiveGroupImplementation)implementation;
        }
    }
}
