/*
 * Models, through COM, a boolean table indexed by pairs of TConnectionCode values, with single and
 * bulk setting, counting, comparison, and round-tripping through strings. CreateNew and Replicate
 * each return an interface pointer of this same type, while Assign takes one the caller already
 * holds as its source.
 */
using rt_basic;
using System;
using System.Runtime.InteropServices;

namespace RT_SchDataModel
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("F1F6CD3D-F06C-4D9B-BB48-9DAF30361E72")]
    public interface ISchDataConnectionPairArray
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDataConnectionPairArray CreateNew();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetValue(
            RT_Workspace.TConnectionCode argIndex1,
            RT_Workspace.TConnectionCode argIndex2);

        void SetValue(
            RT_Workspace.TConnectionCode argIndex1,
            RT_Workspace.TConnectionCode argIndex2,
            [MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetValueToAll([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Assign([In, MarshalAs(UnmanagedType.Interface)] ISchDataConnectionPairArray argSource);

        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDataConnectionPairArray Replicate();

        /// <summary>
        /// This Equals takes the interface type, so it overloads rather than overrides
        /// object.Equals. Calls whose argument is typed as object do not reach it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Equals([In, MarshalAs(UnmanagedType.Interface)] ISchDataConnectionPairArray argArray);

        void ImportValueFromString(
            [In, MarshalAs(UnmanagedType.BStr)] string argData,
            [MarshalAs(UnmanagedType.I1)] bool argValue);

        void ImportFromString([In, MarshalAs(UnmanagedType.BStr)] string argData);

        [return: MarshalAs(UnmanagedType.BStr)]
        string ExportToString();

        int ConnectedCount();
    }
}
