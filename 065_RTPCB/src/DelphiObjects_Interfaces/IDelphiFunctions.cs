using System;
using System.Runtime.InteropServices;

namespace DelphiObjects_Interfaces
{
    /// <summary>
    /// Helper functions of the host the workspace manager calls: relative paths and string hashes.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDelphiFunctions
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExtractRelativePath([MarshalAs(UnmanagedType.BStr)] string argBaseName, [MarshalAs(UnmanagedType.BStr)] string argDestName);
        [return: MarshalAs(UnmanagedType.BStr)]
        string ColorToHRString(uint argColor);
        long HashLineInt([MarshalAs(UnmanagedType.BStr)] string argLine, [MarshalAs(UnmanagedType.I1)] bool argIgnoreCase, [MarshalAs(UnmanagedType.I1)] bool argIgnoreBlanks);

        // Evaluates a parameter formula for a design object (of the workspace's data model), within the
        // given project variant and its variations.
        [return: MarshalAs(UnmanagedType.BStr)]
        string CalculateFormula([MarshalAs(UnmanagedType.Interface)] RT_Workspace.IDMObject argDMObject, [MarshalAs(UnmanagedType.BStr)] string argFormula, [MarshalAs(UnmanagedType.I1)] bool argForComponentVariation, [MarshalAs(UnmanagedType.Interface)] RT_Workspace.IProjectVariant argProjectVariant, [MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argVariations);
        [return: MarshalAs(UnmanagedType.BStr)]
        string CalculateFormula([MarshalAs(UnmanagedType.BStr)] string argFormula, [MarshalAs(UnmanagedType.IUnknown)] object argObject, [MarshalAs(UnmanagedType.I1)] bool argHasOwnerDocument);
    }
}
