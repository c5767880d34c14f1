using System.Runtime.InteropServices;

namespace RT_SchConstraintsManager
{
    /// <summary>
    ///  Interface to access a Constraint as an object.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("4F0DE3A6-18CB-4897-B7E7-121AC9502BFE")]
    public interface ISchConstraint
    {
        // Returns the ID of the constraint.
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUniqueId();

        // Returns the basic Kind of constraint.
        int GetKind();

        // Returns the Name of the constraint. May not be unique.
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();

        // Returns the comment on the constraint.
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetComment();

        // Returns the description of the constraint.
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription();

        // Returns the "Scope 1" expression string.
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetScope1Expression();

        // Returns the "Scope 2" expression string.
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetScope2Expression();

        // Returns an arbitrary attribute of the constraint by index.
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAttribute(int argIndex);

        // Returns a the number of arbitrary attributes of the constraint.
        int GetAttributeCount();

        // Returns a string containing all the attributes of the SchConstraint.
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAttributesString();
    }

    /// <summary>
    /// Describes the Clearances Matrix Constraint.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("65825588-4C36-499C-8C58-8B31BCD3AAB8")]
    public interface ISchConstraintClearancesMatrixConstraint : ISchConstraint
    {
        // Members of ISchConstraint, repeated to keep the COM vtable layout.
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetUniqueId();

        /// <summary>
        /// Each member sits in the same slot as in ISchConstraint, because COM maps interface
        /// methods to vtable slots purely by declaration order; moving or dropping one shifts every
        /// later slot.
        /// </summary>
        new int GetKind();

        /// <summary>
        /// The BStr return marshalling has to match the base declaration, or native callers see a
        /// different string type in this slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetName();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetComment();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetDescription();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetScope1Expression();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetScope2Expression();

        /// <summary>
        /// Index goes straight to the native side; valid values are expected to lie from zero up to
        /// GetAttributeCount() minus one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetAttribute(int argIndex);

        /// <summary>
        /// Caps the valid index range of GetAttribute; zero means no attributes exist, so no index
        /// is valid.
        /// </summary>
        new int GetAttributeCount();

        /// <summary>
        /// This shadows the base member with the same signature so both interfaces share one vtable
        /// layout; the body is supplied by the implementing class.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetAttributesString();

        // The "type" of Layer this constraint applies to.
        int GetLayerType();

        // The ID of the Layer this constraint applies to.
        uint GetLayerId();

        // String containing all the "overridden" From-To pairs.
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOverrideClearancePairs();
    }

    /// <summary>
    /// Describes a set of Clearances from all the objects in a Scope -> to All the objects in another Scope.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("E97AFBC7-93D9-4C3F-8C2C-0A4674DAE6F5")]
    public interface ISchConstraintClearancesMatrix
    {
        // Number of ISchConstraintClearancesMatrixFromScope objects.
        int GetClearancesMatrixFromScopeCount();

        // Returns an ISchConstraintClearancesMatrixFromScope.
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintClearancesMatrixFromScope GetClearancesMatrixFromScope(int argIndex);

        // Creates a new Scope.
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintClearancesMatrixFromScope AddClearancesMatrixFromScope([In, MarshalAs(UnmanagedType.Interface)] ISchConstraintObject argConstraintObject);

        // Removes a Scope.
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveClearancesMatrixFromScope([In, MarshalAs(UnmanagedType.Interface)] ISchConstraintClearancesMatrixFromScope argFromScope);
    }
}
