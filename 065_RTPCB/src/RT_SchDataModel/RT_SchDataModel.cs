/*
 * Declares the COM contracts through which clients reach a schematic data model. A factory creates
 * the model and an object factory, and the model hands out iterators, serializers, a font manager
 * and library component readers. Every interface is IUnknown-based rather than IDispatch, so each
 * member's vtable slot follows its declaration order and clients bind by the fixed Guid. Strings
 * cross the boundary as BSTRs and booleans as one byte. The font manager receives a client
 * callback object in InitializeData, and iterators can consult a client-supplied filter object.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_SchDataModel
{
    /// <summary>
    /// Font table addressed by integer ids, with paired Get/Set translator methods that map one id
    /// to another. Because the interface is IUnknown-based, inserting, removing or reordering
    /// members shifts every later vtable slot and breaks compiled clients that use this Guid.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("AD277A8C-AC77-4585-A3AD-44940B78D6C9")]
    public interface ISchDataFontManager
    {
        int GetFontIDInTranslator(int argId);
        void SetFontIDInTranslator(int argId, int argValue);
        int GetFontIDOutTranslator(int argId);
        void SetFontIDOutTranslator(int argId, int argValue);
        int GetDefaultHorizontalSysFontId();
        int GetDefaultVerticalSysFontId();
        int GetFontCount();
        int GetRotation(int argId);
        int GetSize(int argId);
        /// <summary>
        /// UnmanagedType.I1 sends the bool as a single byte. Without it, interop would use its
        /// default, wider boolean representation, and callers expecting one byte would read the
        /// wrong value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetItalic(int argId);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetBold(int argId);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUnderLine(int argId);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetStrikeOut(int argId);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetSaveFlag(int argId);
        /// <summary>
        /// With no MarshalAs attribute, COM interop's default for a string return applies, which is
        /// also BSTR. It therefore matches GetFontProperties below.
        /// </summary>
        string GetFontName(int argId);
        /// <summary>
        /// nint is pointer-sized, so the returned value fits the handle width of a 32- or 64-bit
        /// process.
        /// </summary>
        nint GetFontFamily(int argId);
        rt_basic.TFontStyles GetFontStyles(int argId);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFontProperties(int argId);
        int GetFontIdFromDescription([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetFontIdFromFontProperties([In, MarshalAs(UnmanagedType.BStr)] string argValue, out int argFontID);
        int FlagedFontIdCount();
        void ResetSaveFlags();
        void SetSaveFlag(int argFontID);
        void SetupTranslatorTableForExportToFile();
        /// <summary>
        /// The font info object is marshaled as an interface pointer. The returned handle is
        /// pointer-sized like GetFontFamily's.
        /// </summary>
        nint GetFontHandle(int argnId, [In, MarshalAs(UnmanagedType.Interface)] ISchDataFontInfo argFontInfo, int argScreenSize);
        int GetFontID(int argSize, int argRotation, [MarshalAs(UnmanagedType.I1)] bool argUnderline, [MarshalAs(UnmanagedType.I1)] bool argItalic, [MarshalAs(UnmanagedType.I1)] bool argBold, [MarshalAs(UnmanagedType.I1)] bool argStrikeOut, [In, MarshalAs(UnmanagedType.BStr)] string argFontName);
        /// <summary>
        /// Every spec field is passed by ref, so C# callers must initialize all seven variables
        /// before the call. The callee may overwrite any of them, including replacing the BSTR.
        /// </summary>
        void GetFontSpec(int argFontID, ref int argSize, ref int argRotation, [MarshalAs(UnmanagedType.I1)] ref bool argUnderline, [MarshalAs(UnmanagedType.I1)] ref bool argItalic, [MarshalAs(UnmanagedType.I1)] ref bool argBold, [MarshalAs(UnmanagedType.I1)] ref bool argStrikeOut, [MarshalAs(UnmanagedType.BStr)] ref string argFontName);
        int GetFontSize(int argFontID);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFontVertical(int argFontID);
        void ResetFontIdTranslator();
        /// <summary>
        /// The handler passed here is the client object whose ISchDataFontManagerEventHandler
        /// methods the manager can call. FinalizeData is the matching call without arguments.
        /// </summary>
        void InitializeData([In, MarshalAs(UnmanagedType.Interface)] ISchDataFontManagerEventHandler argEventHandler);
        void FinalizeData();
    }

    /// <summary>
    /// Callbacks implemented by the client. Each creating method returns a pointer-sized value
    /// through an out parameter, and each has a destroying method that takes a value of that same
    /// kind.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("A39F3E9D-F9A3-4244-9A2A-03BD668EF234")]
    public interface ISchDataFontManagerEventHandler
    {
        void HandleFontCreating([In, MarshalAs(UnmanagedType.BStr)] string argName, out nint argGPFontFamily);
        void HandleFontDestroying(nint argGPFontFamily);
        void HandleIndirectFontCreating([In, MarshalAs(UnmanagedType.Interface)] ISchDataFontInfo argFontInfo, out nint argHandle);
        void HandleIndirectFontDestroying(nint argHandle);
        int HandleFontSizeNormalizing(int argSize);
    }

    /// <summary>
    /// Ordered list of BSTR values read by integer index. Assign takes another instance of the same
    /// interface as its source.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("55420845-6567-4EFC-9768-9F8E2890D1BF")]
    public interface ISchDataImplementationDesignatorList
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetValue(int argIndex);
        int GetCount();
        void Assign([In, MarshalAs(UnmanagedType.Interface)] ISchDataImplementationDesignatorList argSource);
        void Add([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void Clear();
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExportToString();
    }

    /// <summary>
    /// The three AddFilter overloads differ only in value type. COM has no overloading, so each
    /// still takes its own vtable slot in declaration order. Moving one changes which
    /// implementation a compiled client reaches.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("77A819E7-726E-478F-9B3D-6C187D4FAA0D")]
    public interface ISchDataIterator
    {
        void SetDepth(TLookupDepth argDepth);
        /// <summary>
        /// [In] ref passes the object set by reference and marks it as input to the call.
        /// </summary>
        void AddObjectIdFilter([In] ref Rt_Schematic.TObjectSet argObjectSet);
        void AddPartPrimitivesFilter(int argPartId, byte argDisplayMode);
        void AddCurrentPartPrimitivesFilter();
        void AddCurrentPartPrimitivesWithHiddenPinsFilter();
        void AddCurrentDisplayModePrimitivesFilter();
        void AddCurrentDisplayModePrimitivesHiddenParametersFilter();
        void AddAreaFilter(int argX1, int argY1, int argX2, int argY2);
        void ClearFilterList();
        void SetCustomFilter([In, MarshalAs(UnmanagedType.Interface)] ISchDataIteratorFilter argFilter);
        void AddFilter(Rt_Schematic.TObjectAttribute argnAttribute, [MarshalAs(UnmanagedType.I1)] bool argValue);
        void AddFilter(Rt_Schematic.TObjectAttribute argnAttribute, int argValue);
        void AddFilter(Rt_Schematic.TObjectAttribute argnAttribute, [MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// First takes the container to walk. Next takes no arguments, so it continues from state
        /// held inside the iterator object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Rt_Schematic.ISch_BasicContainer First([In, MarshalAs(UnmanagedType.Interface)] ISchDataObject argContainer);
        [return: MarshalAs(UnmanagedType.Interface)]
        Rt_Schematic.ISch_BasicContainer Next();
    }

    /// <summary>
    /// Single-method callback. The result returns to the iterator as a one-byte bool.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("1E17D180-0296-4849-B690-75CA63436AC6")]
    public interface ISchDataIteratorFilter
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool ObjectPassFilter([MarshalAs(UnmanagedType.Interface)] ISchDataObject argObject);
    }

    /// <summary>
    /// For an IUnknown interface, COM interop does not lay out inherited members in the derived
    /// vtable. For that reason, every ISchDataIterator member is redeclared with new, in the base
    /// order, before the two additional members. Dropping or reordering these redeclarations
    /// misaligns every slot after them.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("75245B7E-D16C-43D3-8E7E-188C6D94198C")]
    public interface ISchDataLibraryIterator : ISchDataIterator
    {
        new void SetDepth(TLookupDepth argDepth);
        new void AddObjectIdFilter([In] ref Rt_Schematic.TObjectSet argObjectSet);
        new void AddPartPrimitivesFilter(int argPartId, byte argDisplayMode);
        new void AddCurrentPartPrimitivesFilter();
        new void AddCurrentPartPrimitivesWithHiddenPinsFilter();
        new void AddCurrentDisplayModePrimitivesFilter();
        new void AddCurrentDisplayModePrimitivesHiddenParametersFilter();
        new void AddAreaFilter(int argX1, int argY1, int argX2, int argY2);
        new void ClearFilterList();
        new void SetCustomFilter([In, MarshalAs(UnmanagedType.Interface)] ISchDataIteratorFilter argFilter);
        new void AddFilter(Rt_Schematic.TObjectAttribute argnAttribute, [MarshalAs(UnmanagedType.I1)] bool argValue);
        new void AddFilter(Rt_Schematic.TObjectAttribute argnAttribute, int argValue);
        new void AddFilter(Rt_Schematic.TObjectAttribute argnAttribute, [MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new Rt_Schematic.ISch_BasicContainer First([In, MarshalAs(UnmanagedType.Interface)] ISchDataObject argContainer);
        [return: MarshalAs(UnmanagedType.Interface)]
        new Rt_Schematic.ISch_BasicContainer Next();
        /// <summary>
        /// Getter and setter pair standing in for a property, with the value crossing as a one-byte
        /// bool in both directions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetGatherCurrentLast();
        void SetGatherCurrentLast([MarshalAs(UnmanagedType.I1)] bool argValue);
    }

    /// <summary>
    /// Entry object returned by the factory. Every other service is obtained through its Get and
    /// Create methods.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("972BFF25-B343-4FC3-8077-482C8387033E")]
    public interface ISchDataModel
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDataIterator GetDataIterator();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDataLibraryIterator GetDataLibraryIterator();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDataSerializer GetSerializer(TSerializerType argType, [In, MarshalAs(UnmanagedType.BStr)] string argFileName, int argMode);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDataFontManager GetFontManager();
        [return: MarshalAs(UnmanagedType.Interface)]
        Rt_Schematic.ILibCompInfoReader GetComponentInfoReader([In, MarshalAs(UnmanagedType.BStr)] string argLibraryFilePath, int argMultiPartNamingMethod);
        [return: MarshalAs(UnmanagedType.Interface)]
        Rt_Schematic.ILibCompFullInfoReader GetComponentFullInfoReader([In, MarshalAs(UnmanagedType.BStr)] string argLibraryFilePath, int argMultiPartNamingMethod);
        void SetHelper([In, MarshalAs(UnmanagedType.Interface)] ISchDataModelHelper argHelper);
        void SetPrintedPageSize(int argx, int argy, int argw, int argh);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetImagePrintSizeAndPos(int argorgW, int argorgH, int argprintW, int argprintH, int argprintX, int argprintY, out int argx, out int argy, out int argw, out int argh);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_ClientServerInterface.IServerDocument CreateDocumentByKind([In, MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IServerModule argServerModule, [In, MarshalAs(UnmanagedType.BStr)] string argKind, [In, MarshalAs(UnmanagedType.BStr)] string argFileName);
    }

    /// <summary>
    /// Indexed list of datafile links. AddNew returns the created link instead of taking one, and
    /// Assign copies from another list of this interface.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("8773BAB8-3EB2-43BF-9DB0-7B738C9E3E78")]
    public interface ISchDataModelDatafileLinkList
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        Rt_Schematic.ISch_ModelDatafileLink GetItem(int argIndex);
        int GetCount();
        void Assign([In, MarshalAs(UnmanagedType.Interface)] ISchDataModelDatafileLinkList argSource);
        [return: MarshalAs(UnmanagedType.Interface)]
        Rt_Schematic.ISch_ModelDatafileLink AddNew();
        void Clear();
    }

    /// <summary>
    /// Factory at the top of the contract. Clients obtain the data model and object factory here.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("409DA18E-F3D4-4205-A06C-B841F370409E")]
    public interface ISchDataModelFactory
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDataModel CreateDataModel();
        [return: MarshalAs(UnmanagedType.Interface)]
        IObjectsFactory CreateObjectFactory();
        /// <summary>
        /// Declared as object but marshaled as an interface pointer. Callers must cast it, or query
        /// it for the interface they need.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object CreateSchematicUtils();
    }
}
