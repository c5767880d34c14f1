/*
 * Declares a COM-visible set of options for updating a part from a library, made of Boolean flags,
 * replacement strings and two interface references (a device sheet and a library part). Every
 * setting has a Set method that takes the value and a matching Get method that returns it, and
 * SetState_Default comes last. Native callers reach these methods through an IUnknown-based
 * vtable, so the order of the declarations fixes the slot of each method.
 */
using rt_basic;
using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
 /// <summary>
 /// These attributes expose the interface to COM as a plain IUnknown interface identified by this
 /// GUID. Native code asks for the interface by that GUID through QueryInterface, so changing it
 /// breaks existing callers.
 /// </summary>
 [ComVisible(true)]
 [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
 [Guid("5687C5C7-F2B1-4564-8F90-076301E0B9A7")]

 public interface ILibraryUpdatePartOptions
    {
        /// <summary>
        /// All setters come first and the getters follow in the same member order. Inserting or
        /// moving a member shifts every later vtable slot that native code calls. Bool arguments
        /// cross as one-byte I1 values, where zero means false.
        /// </summary>
        void SetCreatedModelChanges([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetCreatedParamChanges([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetDeviceSheet([In, MarshalAs(UnmanagedType.Interface)] ISheetSymbol argValue);
        void SetDoGraphics([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetDoModels([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetDoParameters([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetDoUpdate([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetFullReplace([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Interface-typed values pass as COM interface pointers. Strings pass as BSTRs, so a null
        /// string reaches native code as a null BSTR and an empty string as a zero-length one.
        /// </summary>
        void SetLibraryPart([In, MarshalAs(UnmanagedType.Interface)] IPart argValue);
        void SetNewDesignItemID([In, MarshalAs(UnmanagedType.BStr)] String argValue);
        void SetNewFootprint([In, MarshalAs(UnmanagedType.BStr)] String argValue);
        void SetNewLibFullIdentifier([In, MarshalAs(UnmanagedType.BStr)] String argValue);
        void SetNewLifeCycleState([In, MarshalAs(UnmanagedType.BStr)] String argValue);
        void SetNewSymbolLibraryPath([In, MarshalAs(UnmanagedType.BStr)] String argValue);
        void SetNewSymbolReference([In, MarshalAs(UnmanagedType.BStr)] String argValue);
        void SetPreserveParameterLocations([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetPreserveParameterVisibility([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetUpdateDesignatorLock([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetUpdatePartIDLock([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Each return attribute mirrors the argument attribute of its setter, so a value read back
        /// crosses the boundary in the same form it was written in.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetCreatedModelChanges();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetCreatedParamChanges();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISheetSymbol GetDeviceSheet();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetDoGraphics();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetDoModels();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetDoParameters();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetDoUpdate();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetFullReplace();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPart GetLibraryPart();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetNewDesignItemID();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetNewFootprint();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetNewLibFullIdentifier();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetNewLifeCycleState();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetNewSymbolLibraryPath();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetNewSymbolReference();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPreserveParameterLocations();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPreserveParameterVisibility();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUpdateDesignatorLock();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUpdatePartIDLock();

        /// <summary>
        /// Takes no arguments and returns nothing, and sits in the final vtable slot. New members
        /// added after it leave every existing slot unchanged.
        /// </summary>
        void SetState_Default();

    }


}
