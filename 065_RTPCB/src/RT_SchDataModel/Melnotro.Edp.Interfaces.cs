/*
 * Declares two COM interfaces over schematic graphical objects: one resets and highlights the
 * objects connected to a source object, the other reports a sequence of found objects with their
 * document names.
 */
namespace RT_SchDataModel
{
    using Rt_Schematic;

    using RT_Workspace;

    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    /// <summary>
    /// Declared as IUnknown-only, so callers bind through the vtable, and reordering members would
    /// shift their slots.
    /// </summary>
    [ComVisible(true), Guid("5563086A-E76A-4EAC-B660-D1142959F7ED"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IConnectivityHighlighter
    {
        void Reset([In, MarshalAs(UnmanagedType.Interface)] ISch_GraphicalObject argSourceObject, THighlightMethodSet argHighlightMethods);

        /// <summary>
        /// I1 marshals the flag as a one-byte boolean, not the default four-byte one.
        /// </summary>
        void HighlightObjectsConnectedTo([In, MarshalAs(UnmanagedType.Interface)] ISch_GraphicalObject argSourceObject, THighlightMethodSet argHighlightMethods, THighlightMode argHighlightMode, [In, MarshalAs(UnmanagedType.I1)] bool argIgnoreFirstItem, [In, MarshalAs(UnmanagedType.Interface)] IDocument argScrapDocument);
    }

    [ComVisible(true), Guid("44DB4766-559C-4ED8-92F9-42D2ED8E2D9E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFoundObjects
    {
        void Next();

        [return: MarshalAs(UnmanagedType.I1)]
        bool EoF();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_GraphicalObject GraphicalObject();

        /// <summary>
        /// The name crosses the boundary as a COM BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string PhysicalDocumentName();
    }
}
