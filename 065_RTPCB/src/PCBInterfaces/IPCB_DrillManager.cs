/*
 * Early-bound COM interface for drill-symbol display settings: flags and symbol size, a
 * TClassificationFieldSet of fields, and string key/value pairs that can be listed, read, set or
 * cleared. It also hands out hole-size classifiers, either the current one, a newly created one,
 * or one from a cached list.
 */
using System;
using System.Runtime.InteropServices;
using RT_PCB;

namespace PCBInterfaces
{
    [ComVisible(true), Guid("91ECD4B6-6798-4156-A5DC-1A904748A1E7"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_DrillManager
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AlwaysShowDrillSymbols();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_HoleSizeInsteadOfSymbol();
        int GetState_SymbolSize();
        void SetState_AlwaysShowDrillSymbols([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_HoleSizeInsteadOfSymbol([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_SymbolSize([In] int argValue);
        TClassificationFieldSet GetState_UseFields();
        void SetState_UseFields([In] TClassificationFieldSet argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_WideStrings GetHashKeys();
        /// <summary>
        /// Keys and values cross as BSTRs. HashKeysClear removes them all at once, and GetHashKeys
        /// returns them as an interface.
        /// </summary>
        string GetState_HashKey([In] string argKey);
        void SetState_HashKey([In] string argKey, [In] string argValue);
        void HashKeysClear();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_HoleSizeClassifier Classifier();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_HoleSizeClassifier CreateClassifier();
        /// <summary>
        /// This count sizes the cache that GetState_CachedClassifiers indexes and that
        /// AddCachedClassifier extends.
        /// </summary>
        int CachedClassifierCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_HoleSizeClassifier GetState_CachedClassifiers([In] int argIndex);
        void AddCachedClassifier([In, MarshalAs(UnmanagedType.Interface)] IPCB_HoleSizeClassifier argClassifier);
    }
}
