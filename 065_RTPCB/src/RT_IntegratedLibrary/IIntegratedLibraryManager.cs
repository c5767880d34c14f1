/*
 * Declares a COM service over two library sets, available and installed, each addressed by index
 * against a count. Path-keyed calls read a library's components and their parameters by index. The
 * Find calls resolve an identifier of a given TLibIdentifierKind to files or paths, and the Browse
 * calls return the user's pick through ref parameters. Being IUnknown-only, the interface is
 * called by slot, so the order below must stay as it is, including the Ex overloads placed after
 * their base calls.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_IntegratedLibrary
{
    /// <summary>
    /// Manages the installed and available libraries: installing them, reading their components and parameters, finding the files of models and data file entities, and packaging integrated libraries.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IIntegratedLibraryManager
    {
        /// <summary>
        /// Available libraries: read the count, then the path and type by index. AddRemoveLibraries
        /// sits between the count and the path in slot order.
        /// </summary>
        int AvailableLibraryCount();
        void AddRemoveLibraries();
        [return: MarshalAs(UnmanagedType.BStr)]
        string AvailableLibraryPath(int argIndex);
        TLibraryType AvailableLibraryType(int argIndex);
        /// <summary>
        /// Installed libraries form a separate indexed set that gives paths only, with no type.
        /// </summary>
        int InstalledLibraryCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string InstalledLibraryPath(int argIndex);
        /// <summary>
        /// Install, uninstall and cache refresh all key on the library path, marked In.
        /// </summary>
        void InstallLibrary([In, MarshalAs(UnmanagedType.BStr)] string argLibraryPath);
        void UninstallLibrary([In, MarshalAs(UnmanagedType.BStr)] string argLibraryPath);
        void UpdateCachedFileIfNecessary([In, MarshalAs(UnmanagedType.BStr)] string argLibraryPath);
        /// <summary>
        /// A component is addressed by library path plus an index within GetComponentCount. A
        /// parameter adds an index within GetParameterCount for that same path and component.
        /// </summary>
        int GetComponentCount([In, MarshalAs(UnmanagedType.BStr)] string argLibraryPath);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetComponentName([In, MarshalAs(UnmanagedType.BStr)] string argLibraryPath, int argComponentIndex);
        int GetParameterCount([In, MarshalAs(UnmanagedType.BStr)] string argLibraryPath, int argComponentIndex);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParameterName([In, MarshalAs(UnmanagedType.BStr)] string argLibraryPath, int argComponentIndex, int argParameterIndex);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParameterValue([In, MarshalAs(UnmanagedType.BStr)] string argLibraryPath, int argComponentIndex, int argParameterIndex);
        /// <summary>
        /// Models are keyed instead by component name, library path and a model type string.
        /// ModelName is indexed against ModelCount for the same three values.
        /// </summary>
        int ModelCount([In, MarshalAs(UnmanagedType.BStr)] string argComponentName, [In, MarshalAs(UnmanagedType.BStr)] string argLibraryPath, [In, MarshalAs(UnmanagedType.BStr)] string argModelType);
        [return: MarshalAs(UnmanagedType.BStr)]
        string ModelName([In, MarshalAs(UnmanagedType.BStr)] string argComponentName, [In, MarshalAs(UnmanagedType.BStr)] string argLibraryPath, [In, MarshalAs(UnmanagedType.BStr)] string argModelType, int argIndex);
        /// <summary>
        /// Each Find call names the identifier by a TLibIdentifierKind and the identifier string,
        /// then the item sought.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string FindModelLibraryPath(RT_Library.TLibIdentifierKind argLibIdentifierKind, [In, MarshalAs(UnmanagedType.BStr)] string argLibraryIdentifier, [In, MarshalAs(UnmanagedType.BStr)] string argComponentName, [In, MarshalAs(UnmanagedType.BStr)] string argModelName, [In, MarshalAs(UnmanagedType.BStr)] string argModelType);
        /// <summary>
        /// The two data file calls separate the data file path from the source data file path;
        /// argUseIntAndDBLibraries is a one-byte flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string FindDatafileEntityDatafilePath(RT_Library.TLibIdentifierKind argLibIdentifierKind, [In, MarshalAs(UnmanagedType.BStr)] string argLibraryIdentifier, [In, MarshalAs(UnmanagedType.BStr)] string argEntityName, [In, MarshalAs(UnmanagedType.BStr)] string argDatafileKind, [MarshalAs(UnmanagedType.I1)] bool argUseIntAndDBLibraries);
        [return: MarshalAs(UnmanagedType.BStr)]
        string FindDatafileEntitySourceDatafilePath(RT_Library.TLibIdentifierKind argLibIdentifierKind, [In, MarshalAs(UnmanagedType.BStr)] string argLibraryIdentifier, [In, MarshalAs(UnmanagedType.BStr)] string argEntityName, [In, MarshalAs(UnmanagedType.BStr)] string argDatafileKind, [MarshalAs(UnmanagedType.I1)] bool argUseIntAndDBLibraries);
        /// <summary>
        /// The Ex forms add argIgnoreNotLoadedLibraries as a second one-byte flag and otherwise
        /// match their base calls.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string FindDatafileEntityDatafilePathEx(RT_Library.TLibIdentifierKind argLibIdentifierKind, [In, MarshalAs(UnmanagedType.BStr)] string argLibraryIdentifier, [In, MarshalAs(UnmanagedType.BStr)] string argEntityName, [In, MarshalAs(UnmanagedType.BStr)] string argDatafileKind, [MarshalAs(UnmanagedType.I1)] bool argUseIntAndDBLibraries, [MarshalAs(UnmanagedType.I1)] bool argIgnoreNotLoadedLibraries);
        [return: MarshalAs(UnmanagedType.BStr)]
        string FindDatafileEntitySourceDatafilePathEx(RT_Library.TLibIdentifierKind argLibIdentifierKind, [In, MarshalAs(UnmanagedType.BStr)] string argLibraryIdentifier, [In, MarshalAs(UnmanagedType.BStr)] string argEntityName, [In, MarshalAs(UnmanagedType.BStr)] string argDatafileKind, [MarshalAs(UnmanagedType.I1)] bool argUseIntAndDBLibraries, [MarshalAs(UnmanagedType.I1)] bool argIgnoreNotLoadedLibraries);
        /// <summary>
        /// Returns true, with the document path and library path in the two out BSTRs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FindLibraryInformation(RT_Library.TLibIdentifierKind argLibIdentifierKind, [In, MarshalAs(UnmanagedType.BStr)] string argLibraryIdentifier, [In, MarshalAs(UnmanagedType.BStr)] string argComponentName, [MarshalAs(UnmanagedType.BStr)] out string argDocumentPath, [MarshalAs(UnmanagedType.BStr)] out string argLibraryPath);
        /// <summary>
        /// Returns an IDatabaseLibDocument for an available library path.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDatabaseLibDocument GetAvailableDBLibDocAtPath([In, MarshalAs(UnmanagedType.BStr)] string argLibraryPath);
        /// <summary>
        /// argOpenOutputs crosses as one byte; the project and output path are In.
        /// </summary>
        void CreateIntegratedLibrary([In, MarshalAs(UnmanagedType.Interface)] RT_Workspace.IProject argProject, [In, MarshalAs(UnmanagedType.BStr)] string argOutputPath, [MarshalAs(UnmanagedType.I1)] bool argOpenOutputs);
        /// <summary>
        /// Unlike the data file calls above, these two take no flags and return library paths
        /// rather than data file paths.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string FindDatafileEntityLibraryPath(RT_Library.TLibIdentifierKind argLibIdentifierKind, [In, MarshalAs(UnmanagedType.BStr)] string argLibraryIdentifier, [In, MarshalAs(UnmanagedType.BStr)] string argEntityName, [In, MarshalAs(UnmanagedType.BStr)] string argDatafileKind);
        [return: MarshalAs(UnmanagedType.BStr)]
        string FindDatafileEntitySourceLibraryPath(RT_Library.TLibIdentifierKind argLibIdentifierKind, [In, MarshalAs(UnmanagedType.BStr)] string argLibraryIdentifier, [In, MarshalAs(UnmanagedType.BStr)] string argEntityName, [In, MarshalAs(UnmanagedType.BStr)] string argDatafileKind);
        /// <summary>
        /// The parameters travel as a single BSTR, not as a list.
        /// </summary>
        void PlaceLibraryComponent([In, MarshalAs(UnmanagedType.BStr)] string argLibReference, [In, MarshalAs(UnmanagedType.BStr)] string argLibraryPath, [In, MarshalAs(UnmanagedType.BStr)] string argParameters);
        /// <summary>
        /// Returns a string and also writes argFoundLocation, which is ref, so the caller passes in
        /// an initial value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetComponentLocation([In, MarshalAs(UnmanagedType.BStr)] string argLibraryPath, [In, MarshalAs(UnmanagedType.BStr)] string argComponentName, [MarshalAs(UnmanagedType.BStr)] ref string argFoundLocation);
        /// <summary>
        /// All seven arguments are ref: the caller passes current values in and reads the choice
        /// back out. argSelectedOption is the only int among them.
        /// </summary>
        void BrowseForComponentAndPart([MarshalAs(UnmanagedType.BStr)] ref string argLibReference, [MarshalAs(UnmanagedType.BStr)] ref string argLibraryRelationPath, [MarshalAs(UnmanagedType.BStr)] ref string argFootprintName,
            [MarshalAs(UnmanagedType.BStr)] ref string argSymbolReferenceLocation, [MarshalAs(UnmanagedType.BStr)] ref string argLibraryPath, [MarshalAs(UnmanagedType.BStr)] ref string argFootprintReferenceLocation, ref int argSelectedOption);
        /// <summary>Lets the user pick a model of a simulation library file (311): true with its name and type when one was picked.</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool BrowseSimModelFromFile([In, MarshalAs(UnmanagedType.BStr)] string argFilePath, [MarshalAs(UnmanagedType.BStr)] ref string argModelName, ref int argModelType, [In, MarshalAs(UnmanagedType.BStr)] string argDataFileTypes);
    }
}
