/*
 * Declares the BOM engine's COM interfaces as a chain. A factory or an owner document yields an
 * IBomManager; its schema gives the component list, each component gives a parameter dictionary,
 * and the dictionary gives an enumerator over named parameters. Every interface is IUnknown-only,
 * so callers bind by vtable slot in declaration order, and members must not be reordered or
 * inserted in the middle. Strings cross as BSTRs and booleans as single bytes.
 */
using System;
using System.Runtime.InteropServices;
using RT_Workspace;

namespace RT_BOM2
{
    // The host's BOM engine as 224 calls it and 011 (Proxy*) and 019 (BomManagerFactory) implement
    // it.

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBomManagerFactory
    {
        /// <summary>
        /// Project-level manager. The Pcb variants add a PCB document beside the project or
        /// document, and the Document variants start from a single document instead of a project.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBomManager GetManagerForProject([MarshalAs(UnmanagedType.Interface)] IProject project);
        [return: MarshalAs(UnmanagedType.Interface)]
        IBomManager GetManagerForProjectPcb([MarshalAs(UnmanagedType.Interface)] IProject project, [MarshalAs(UnmanagedType.Interface)] IDocument pcbDocument);
        [return: MarshalAs(UnmanagedType.Interface)]
        IBomManager GetManagerForDocument([MarshalAs(UnmanagedType.Interface)] IDocument document);
        [return: MarshalAs(UnmanagedType.Interface)]
        IBomManager GetManagerForDocumentPcb([MarshalAs(UnmanagedType.Interface)] IDocument document, [MarshalAs(UnmanagedType.Interface)] IDocument pcbDocument);
        /// <summary>
        /// In every compare call here the target comes first and the source second.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBomManager GetManagerForCompareDocuments([MarshalAs(UnmanagedType.Interface)] IDocument targetDocument, [MarshalAs(UnmanagedType.Interface)] IDocument sourceDocument);
        /// <summary>
        /// Compares two system BOM files given by name. The Ex overload adds an
        /// IBomCompareAdditionalOptions carrying the mode, variant, part-choice and output
        /// settings.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBomManager GetManagerForCompareSystemBoms([MarshalAs(UnmanagedType.BStr)] string targetSystemBomFileName, [MarshalAs(UnmanagedType.BStr)] string sourceSystemBomFileName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IBomManager GetManagerForCompareSystemBomsEx([MarshalAs(UnmanagedType.BStr)] string targetSystemBomFileName, [MarshalAs(UnmanagedType.BStr)] string sourceSystemBomFileName, [MarshalAs(UnmanagedType.Interface)] IBomCompareAdditionalOptions bomCompareAdditionalOptions);
    }

    /// <summary>
    /// A server document that owns a BOM manager (an ActiveBOM document), and builds the manager
    /// that compares its BOM with another's.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBomManagerOwner
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IBomManager GetBomManager();
        /// <summary>
        /// The argument is the manager of the BOM compared against, passed as the source.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBomManager GetBomManagerForCompare([MarshalAs(UnmanagedType.Interface)] IBomManager sourceBomManager);
    }

    /// <summary>
    /// The working BOM. Update rebuilds it, GetOptions and GetSchema read its settings and its
    /// result, and the two export calls write the schema out through an exporter chosen by name.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBomManager
    {
        /// <summary>
        /// Both flags cross as single bytes, so native callers pass 0 or 1 as a byte.
        /// </summary>
        void Update([MarshalAs(UnmanagedType.I1)] bool argForceUpdate, [MarshalAs(UnmanagedType.I1)] bool argWait);
        [return: MarshalAs(UnmanagedType.Interface)]
        IBomManagerOptions GetOptions();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBomSchema GetSchema();
        void UpdateSchema([MarshalAs(UnmanagedType.I1)] bool argDeferredUpdate);
        /// <summary>
        /// Takes the same arguments as ExportSchema plus a TBomExportEncoding. It sits in the slot
        /// before ExportSchema, so the two must keep their positions.
        /// </summary>
        void ExportSchemaEncoding([MarshalAs(UnmanagedType.BStr)] string argExporterName, [MarshalAs(UnmanagedType.BStr)] string argFileName, TBomExportEncoding argEncoding);
        void ExportSchema([MarshalAs(UnmanagedType.BStr)] string argExporterName, [MarshalAs(UnmanagedType.BStr)] string argFileName);
    }

    /// <summary>
    /// Declares setters only; none of these five values can be read back through this interface.
    /// The group order travels as one string.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBomManagerOptions
    {
        void SetAutoGroup([MarshalAs(UnmanagedType.I1)] bool value);
        void SetGroupOrder([MarshalAs(UnmanagedType.BStr)] string value);
        void SetMultiVariant([MarshalAs(UnmanagedType.I1)] bool value);
        void SetIncludeDbParameters([MarshalAs(UnmanagedType.I1)] bool value);
        void SetIncludePcbParameters([MarshalAs(UnmanagedType.I1)] bool value);
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBomSchema
    {
        /// <summary>
        /// The only way shown here from a schema to its components.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBomComponentList GetComponents();
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBomComponentList
    {
        /// <summary>
        /// This list is walked with GetCount and GetItem; it declares no enumerator.
        /// </summary>
        int GetCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBomComponent GetItem(int index);
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBomComponent
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IBomParameterDictionary GetParameters();
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBomParameterDictionary
    {
        /// <summary>
        /// The enumerator yields IBomParameter items, which carry only a name through
        /// IBomParameterDefinition. To get a value, pass that name to GetStrValue.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBomParameterEnumerator GetEnumerator();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetStrValue([MarshalAs(UnmanagedType.BStr)] string name);
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBomParameterEnumerator
    {
        /// <summary>
        /// Keeps the GetCurrent, MoveNext, Reset slot order shared by the other BOM enumerators in
        /// this namespace.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBomParameter GetCurrent();
        [return: MarshalAs(UnmanagedType.I1)]
        bool MoveNext();
        void Reset();
    }

    /// <summary>
    /// Supplies a parameter's name; IBomParameter adds nothing to it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBomParameterDefinition
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
    }

    /// <summary>
    /// The body is empty. A .NET COM interface's vtable holds only its own members after the
    /// IUnknown slots, so GetName is reached through IBomParameterDefinition, not through a slot of
    /// this interface.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBomParameter : IBomParameterDefinition
    {
    }
}
