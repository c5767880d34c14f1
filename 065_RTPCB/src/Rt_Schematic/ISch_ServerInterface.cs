/*
 * Declares the COM contract of the native schematic server, the point from which managed code
 * obtains the other objects of this namespace. It covers object and library factories with
 * matching destroy members, document lookup, loading and saving, component loading, painters, and
 * the font, robot and preference managers. The destroy members take their object by ref, so the
 * native side can write back the caller's variable. Slots follow declaration order, and a failing
 * HRESULT from any call is thrown as an exception.
 */
using System;
using System.Runtime.InteropServices;
using RT_Workspace;

namespace Rt_Schematic
{
    /// <summary>
    /// Schematic server: creates and destroys schematic objects, opens, loads and saves schematic documents and libraries, and gives out its font manager, robot manager and preferences.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_ServerInterface
    {
        /// <summary>
        /// The C# compiler inserts the default eCreate_Default at each call site that omits the
        /// argument. The native method therefore always receives an explicit creation mode, and
        /// changing the default affects only callers compiled afterwards.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_BasicContainer SchObjectFactory(TObjectId argObjectId, TObjectCreationMode argCreationMode = TObjectCreationMode.eCreate_Default);
        /// <summary>
        /// These two members carry no MarshalAs attribute. For an interface-typed return in a COM
        /// interface the runtime already passes an interface pointer, so they marshal like the
        /// attributed members.
        /// </summary>
        ISch_BasicContainer SchObjectFactoryBySettings(TObjectId argObjectId, TUnitSystem argUnitSystem);
        ISch_Lib CreateSchLibrary();

        /// <summary>
        /// The object is passed by ref, so the caller's variable can be rewritten by the native
        /// side during destruction.
        /// </summary>
        void DestroySchObject([MarshalAs(UnmanagedType.Interface)] ref ISch_BasicContainer argObject);

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Document GetCurrentSchDocument();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Document GetSchDocumentByPath([In, MarshalAs(UnmanagedType.BStr)] string argPath);

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Document GetSchDocumentByPathWrapped([In, MarshalAs(UnmanagedType.BStr)] string argPath);

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Document LoadSchDocumentByPath([In, MarshalAs(UnmanagedType.BStr)] string argPath);

        void SaveSchDocument([MarshalAs(UnmanagedType.Interface)] ISch_Document argDocument, [In, MarshalAs(UnmanagedType.BStr)] string argFileName, [In, MarshalAs(UnmanagedType.BStr)] string argFileFormat);

        void ExportSchObject([MarshalAs(UnmanagedType.Interface)] ISch_Document argDocument, [In, MarshalAs(UnmanagedType.BStr)] string argParameters);

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Lib CreateSchLibraryWrapped();

        void DestroySchLibrary([MarshalAs(UnmanagedType.Interface)] ref ISch_Lib argLibrary);

        /// <summary>
        /// All three identifiers cross as input-only BSTRs. The kind argument tells the native side
        /// how to read the library identifier.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Component LoadComponent(RT_Library.TLibIdentifierKind argLibIdentifierKind, [In, MarshalAs(UnmanagedType.BStr)] string argLibraryIdentifier, [In, MarshalAs(UnmanagedType.BStr)] string argDesignItemId);

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Component LoadComponentFromLibrary([In, MarshalAs(UnmanagedType.BStr)] string argLibReference, [In, MarshalAs(UnmanagedType.BStr)] string argLibraryPath);

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Component LoadComponentFromDatabaseLibrary([In, MarshalAs(UnmanagedType.BStr)] string argDbLibPath, [In, MarshalAs(UnmanagedType.BStr)] string argTableName, [In, MarshalAs(UnmanagedType.BStr)] string argDesignItemId);

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Component LoadComponentFromLibraryWrapped([In, MarshalAs(UnmanagedType.BStr)] string argLibReference, [In, MarshalAs(UnmanagedType.BStr)] string argLibraryPath);

        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentPainterView CreateComponentPainter();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_FontManager GetState_FontManager();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_RobotManager GetState_RobotManager();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Preferences GetState_SchPreferences();

        /// <summary>
        /// These two return object, which arrives as a plain COM pointer. A caller must cast it to
        /// the interface it needs; that cast performs a QueryInterface and throws
        /// InvalidCastException when the native object does not support the interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetDMHarnessObjectHelper();

        [return: MarshalAs(UnmanagedType.Interface)]
        object GetHarnessUtils();

        void SetOriginalHarnessProject([In, MarshalAs(UnmanagedType.BStr)] string argProjectFilePath, [MarshalAs(UnmanagedType.Interface)] IProject argOriginalProject);

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_DocumentPainterView CreateDocumentPainter();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_JunctionConvertSettings GetState_JunctionConvertSettings();
        /// <summary>
        /// The number of differences between two schematic containers (their texts written to the
        /// builder), as the workspace manager's comparators (165) count them.
        /// </summary>
        int ReportSchObjectsDifferences([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argSourceContainer, [MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argReferenceContainer, [MarshalAs(UnmanagedType.I1)] bool argIgnoreLocation, [MarshalAs(UnmanagedType.Interface)] System.Text.StringBuilder argReport);

        // The schematic server's dialogs, the compiled harness project of a project file, and the wire
        // harness the user picks from the given list (its designator; empty when cancelled).
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_DialogManager GetDialogManager();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Workspace.IDDMHarnessProject GetDDMHarnessProject([In, MarshalAs(UnmanagedType.BStr)] string argProjectFilePath);
        [return: MarshalAs(UnmanagedType.BStr)]
        string SelectWireHarness([In, MarshalAs(UnmanagedType.BStr)] string argHarnessList);

        // A component written to, and read back from, a memory-mapped file (the system designer's stored placed
        // components, 044).
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_CommonInterfaces.IMemoryMappedFile SaveComponentToMemoryFile([MarshalAs(UnmanagedType.Interface)] ISch_Component argComponent);
        /// <summary>
        /// The argument is the file object that SaveComponentToMemoryFile returns, so the pair
        /// moves a component through that object rather than through a library path.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Component LoadComponentFromMemoryFile([MarshalAs(UnmanagedType.Interface)] RT_CommonInterfaces.IMemoryMappedFile argFile);
    }
}
