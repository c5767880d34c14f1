/*
 * Declares the IUnknown-based COM contract for numbered selection memories, where each method
 * taking an argument names its memory by integer index.
 */
namespace SCHInterfaces
{
    using RT_Workspace;
    using System;
    using System.Runtime.InteropServices;

    [Guid("7AECD3C2-190F-48BC-AFA2-38EAB6950007"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(true)]
    public interface ISelectionMemories
    {
        /// <summary>
        /// Each DoNotUse_ name ends with its zero-based position among the declared methods,
        /// keeping positions 0 to 3 and 5 filled so that ObjectCount stays at position 4.
        /// </summary>
        void DoNotUse_Export_ToIniFile_LockedMemories_0();
        void DoNotUse_Import_FromIniFile_LockedMemories_1();
        void DoNotUse_GetLocked_2();
        void DoNotUse_SetLocked_3();
        int ObjectCount(int argMemoryIndex);
        void DoNotUse_MemoryStatusString_5();
        void ClearMemory(int argMemoryIndex);
        void Import_FromSelection(int argMemoryIndex);
        void Import_FromSelectionPlus(int argMemoryIndex);
        void Export_ToSelection(int argMemoryIndex);
        void Export_ToSelectionPlus(int argMemoryIndex);
        void DoHighlight(int argMemoryIndex, THighlightMethodSet argHighlightMethods, [MarshalAs(UnmanagedType.I1)] bool argClearExisting);
    }
}
