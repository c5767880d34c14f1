/*
 * Declares the COM contract of a differential pair. It has getters and setters for the positive
 * and negative nets, each passed as an ISchConstraintNet interface pointer, plus a rename that
 * reports its outcome.
 */
using System.Runtime.InteropServices;

namespace RT_SchConstraintsManager
{
    /// <summary>
    /// A differential pair of the schematic's constraints: its positive and negative nets.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchConstraintDifferentialPair : ISchConstraintObject
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintNet GetPositiveConstraintNet();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintNet GetNegativeConstraintNet();
        void SetPositiveConstraintNet([MarshalAs(UnmanagedType.Interface)] ISchConstraintNet argNet);
        void SetNegativeConstraintNet([MarshalAs(UnmanagedType.Interface)] ISchConstraintNet argNet);
        /// <summary>
        /// The new name crosses as a BSTR and the outcome as a one-byte bool, where zero means
        /// false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetName([MarshalAs(UnmanagedType.BStr)] string argNewName);
    }
}
