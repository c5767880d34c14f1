/*
 * Declares a COM interface through which callers read, compare, edit and copy attribute values of
 * an object held in an IBasicContainer, naming each attribute with a Rt_Schematic.TObjectAttribute
 * value. Values can be read as display text, plain or server strings, floats and ordinals, and
 * most of these have a matching setter. The grid editor members export an attribute's current
 * state in one call and import it back as a bool, an int or text. Because the interface derives
 * only from IUnknown, COM callers bind by vtable position, so the declaration order of members is
 * part of the contract.
 */
using System;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// This Guid is the interface ID that COM clients pass to QueryInterface, so changing it stops
    /// existing clients from finding the interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("EF2AA89C-69B5-45A5-8779-8034BF7656AA")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IExploreObjects
    {
        /// <summary>
        /// I1 marshals the bool as a single byte instead of the default four-byte Win32 BOOL, so
        /// both sides of the call must use the one-byte form.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AttributeSupportsJumping([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer, Rt_Schematic.TObjectAttribute argttribute);

        [return: MarshalAs(UnmanagedType.I1)]
        bool CanEditAttribute([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer, Rt_Schematic.TObjectAttribute argttribute, [MarshalAs(UnmanagedType.I1)] bool argMultipleObjects);

        int CompareAttributeValues([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer, Rt_Schematic.TObjectAttribute argttribute, [In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainerToCompare, [MarshalAs(UnmanagedType.I1)] bool argSkipServerParameters);

        /// <summary>
        /// The string is returned as a BSTR that the callee allocates with the COM allocator and
        /// the caller frees.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAttributeDisplayText([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer, Rt_Schematic.TObjectAttribute argttribute);

        double GetFloatAttribute([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer, Rt_Schematic.TObjectAttribute argttribute);

        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer GetJumpTarget([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer, Rt_Schematic.TObjectAttribute argttribute);

        int GetOrdinalAttribute([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer, Rt_Schematic.TObjectAttribute argttribute);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetServerStringAttribute([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer, Rt_Schematic.TObjectAttribute argttribute);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetStringAttribute([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer, Rt_Schematic.TObjectAttribute argttribute);

        [return: MarshalAs(UnmanagedType.I1)]
        bool RunEditAttributeDialog([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer, Rt_Schematic.TObjectAttribute argttribute);

        void CopyAttributeTo([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argSource, [In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argDestination, Rt_Schematic.TObjectAttribute argttribute);

        /// <summary>
        /// Every value here comes back through an out parameter, so a managed implementation must
        /// assign all five before returning; the three strings cross as BSTRs that the callee
        /// allocates and the caller frees.
        /// </summary>
        void ExportAttribute_ToGridEditor([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer, Rt_Schematic.TObjectAttribute argttribute, [MarshalAs(UnmanagedType.I1)] bool argUseControlStrings, [MarshalAs(UnmanagedType.BStr)] out string argItems, [MarshalAs(UnmanagedType.BStr)] out string argText, out int argIndex, [MarshalAs(UnmanagedType.I1)] out bool argEnabled, [MarshalAs(UnmanagedType.BStr)] out string argItemsEnabled);

        /// <summary>
        /// The three import methods differ only in the type of argValue, and each method takes its
        /// own vtable slot.
        /// </summary>
        void ImportAttributeBool_FromGridEditor([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer, Rt_Schematic.TObjectAttribute argttribute, [MarshalAs(UnmanagedType.I1)] bool argUseControlStrings, [MarshalAs(UnmanagedType.I1)] bool argValue);

        void ImportAttributeInt_FromGridEditor([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer, Rt_Schematic.TObjectAttribute argttribute, [MarshalAs(UnmanagedType.I1)] bool argUseControlStrings, int argValue);

        void ImportAttributeText_FromGridEditor([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer, Rt_Schematic.TObjectAttribute argttribute, [MarshalAs(UnmanagedType.I1)] bool argUseControlStrings, [In] [MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetFloatAttribute([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer, Rt_Schematic.TObjectAttribute argttribute, double argValue);

        void SetOrdinalAttribute([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer, Rt_Schematic.TObjectAttribute argttribute, int argValue);

        void SetStringAttribute([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer, Rt_Schematic.TObjectAttribute argttribute, [In] [MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// This is the last vtable slot, so a member added after it leaves the position of every
        /// existing member unchanged.
        /// </summary>
        void SetCoordAttributeFromString([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer, Rt_Schematic.TObjectAttribute argttribute, [In] [MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
