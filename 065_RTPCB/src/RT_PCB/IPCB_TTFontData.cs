/*
 * Declares three COM interfaces that managed code uses to call native PCB objects through their
 * vtables. The first covers a single TrueType font's data, the second a cache that adds, looks up
 * and enumerates such fonts for a board, and the third test point options that import and export
 * their settings as parameter text. Each uses IUnknown layout, so the member order here must match
 * the native vtable slot order. Reordering or inserting a member would send every later call to
 * the wrong slot.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The GUID identifies this interface to COM and must equal the native interface ID, or casting
    /// a native object to this type fails.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("3F8D19C9-4ED0-48BD-BB57-34D402D53E4B")]
    public interface IPCB_TTFontData
    {
        IntPtr I_ObjectAddress();

        /// <summary>
        /// The size is passed by reference, so the native side can write a length to go with the
        /// returned unmanaged pointer.
        /// </summary>
        IntPtr GetEmbeddedFontData(ref Int32 argDataSize);

        /// <summary>
        /// I1 overrides the default boolean marshaling so the return is a single byte, and the same
        /// attribute is used on every boolean in these interfaces.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEmbedded();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEmbeddedInDocument([In] IntPtr argBoard);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FontExists();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSame(string argFaceName, [MarshalAs(UnmanagedType.I1)] bool argBold, [MarshalAs(UnmanagedType.I1)] bool argItalic, byte argCharSet);

        string GetState_FontFullName();

        string GetState_FontFaceName();

        string GetState_FontStyleName();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Bold();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Italic();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CanEmbed();

        IntPtr GetState_EmbeddedFontHandle();

        byte GetState_CharSet();

        Int32 GetState_RefCount();

        Int32 AddRef();

        Int32 Release();
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("91EE3333-F5D4-46AE-B9CF-E8BFBD94BDD7")]
    public interface IPCB_TTFontsCache
    {
        IntPtr I_ObjectAddress();

        Int32 GetState_FontsCount();

        Int32 GetState_EmbeddedFontsCount([In] IPCB_Board argBoard);

        IPCB_TTFontData GetState_Font(Int32 argI);

        void AddFont(string argFaceName, [MarshalAs(UnmanagedType.I1)] bool argBold, [MarshalAs(UnmanagedType.I1)] bool argItalic, byte argCharSet, IPCB_Board argBoard);

        /// <summary>
        /// The font bytes travel as a raw pointer plus argDataLen, so the caller must keep that
        /// buffer alive for the call and pass its true length.
        /// </summary>
        void AddEmbeddedFont(string argFullFontName, string argFaceName, string argStyleName, [MarshalAs(UnmanagedType.I1)] bool argBold, [MarshalAs(UnmanagedType.I1)] bool argItalic,
            byte argCharSet, IntPtr argFontData, Int32 argDataLen, IPCB_Board argBoard);

        IPCB_TTFontData GetFont(string argFaceName, [MarshalAs(UnmanagedType.I1)] bool argBold, [MarshalAs(UnmanagedType.I1)] bool argItalic, byte argCharSet, IPCB_Board argBoard);

        /// <summary>
        /// argPos is passed by reference, so the callee can update it and one caller variable can
        /// be carried across successive calls.
        /// </summary>
        IPCB_TTFontData GetNextEmbeddedFont(ref Int32 argPos, [In] IPCB_Board argBoard);

        Int32 ExportFontsToList([In] IPCB_Board argBoard, [In] IPCB_WideStrings argFontsList);

        string GetLocalizedFontName(string argFontName, [MarshalAs(UnmanagedType.I1)] bool argBold, [MarshalAs(UnmanagedType.I1)] bool argItalic, byte argCharSet,
            [MarshalAs(UnmanagedType.I1)] bool argWarnIfMissing);

        string GetLocalizedFontName2(string argFontName, [MarshalAs(UnmanagedType.I1)] bool argBold, [MarshalAs(UnmanagedType.I1)] bool argItalic, byte argCharSet,
            [MarshalAs(UnmanagedType.I1)] bool argWarnIfMissing, [MarshalAs(UnmanagedType.I1)] bool argIsStrokeFont, [In] IPCB_WideStrings argbsentTTFonts);

        IPCB_FontInfoRec CreateFontInfoRec();

        void StoredFontInfoCacheAdd([In] IPCB_FontInfoRec argFontInfoRec);
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("E192CC8C-FA93-4407-92A6-41145C294E20")]
    public interface IPCB_TestPointOptions : IPCB_AbstractOptions
    {
        TOptionsObjectId GetState_ObjectID();
        void SetState_ObjectID(TOptionsObjectId argOId);
        /// <summary>
        /// A StringBuilder marshaled as LPWStr goes in and out as a wide-character buffer sized by
        /// its Capacity, so export calls need enough capacity reserved first.
        /// </summary>
        void Import_FromParameters(TUnit argDisplayUnit, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        /// <summary>
        /// The Version4 and Version3 pairs take the same arguments as the unversioned pair, so the
        /// caller picks the parameter format by which method it calls.
        /// </summary>
        void Import_FromParameters_Version4(TUnit argDisplayUnit, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void Export_ToParameters_Version4([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void Import_FromParameters_Version3(TUnit argDisplayUnit, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void Export_ToParameters_Version3([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        IntPtr I_ObjectAddress();
    }
}
