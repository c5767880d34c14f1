using System.Runtime.InteropServices;

namespace RT_SchConstraintsManager
{
    /// <summary>
    /// Interface for accessing Matrix Constraint - a set of Clearances - as an object.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("084A00B8-7C59-4836-AB4F-4E2E128DD8F8")]
    public interface ISchConstraintClearancesMatrixFromScope : ISchConstraintClearancesMatrixScope
    {
        // Returns the Constraint these Scopes belong to.
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintObject GetConstraintObject();

        // Number of ISchConstraintClearancesMatrixToScope objects in the ISchConstraintClearancesMatrixFromScope.
        int GetClearancesMatrixToScopeCount();

        // Returns a ISchConstraintClearancesMatrixToScope.
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintClearancesMatrixToScope GetClearancesMatrixToScope(int argIndex);

        // Creates a new ISchConstraintClearancesMatrixToScope.
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintClearancesMatrixToScope AddClearancesMatrixToScope([In, MarshalAs(UnmanagedType.Interface)] ISchConstraintObject argConstraintObject);

        // Removes an ISchConstraintClearancesMatrixToScope.
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveClearancesMatrixToScope([In, MarshalAs(UnmanagedType.Interface)] ISchConstraintClearancesMatrixToScope argToScope);
    }
}
