/*
 * Declares the COM entry point that creates comparison objects: option objects, component list
 * pairs, matched pairs and document comparators for various document kinds. Every comparator
 * factory takes an IDifferenceManager interface pointer. They return the comparator interfaces
 * declared in Comparators.Interfaces: IDocumentComparator, or IDocumentComparator_ComponentLinker
 * for the component linker. Declaration order fixes each method's vtable slot, so a new factory
 * must go at the end.
 */
namespace ComparisonManager.Interfaces;

using System.Runtime.InteropServices;

/// <summary>
/// BeginComparison and EndComparison take no arguments and return nothing. The silent-compare flag
/// crosses as a one-byte bool (I1).
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("10D658C9-B34E-48D7-886C-8E9BAA91E07B")]
public interface IComparisonManager
{
    void BeginComparison();

    void EndComparison();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetSilentCompareMode();

    void SetSilentCompareMode([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The object kind passed here uses the same RT_Workspace.TWorkspaceObjectId type as
    /// IComparisonOption.GetObjectKind and SetObjectKind.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Comparators.Interfaces.IComparisonOption CreateComparisonOption(RT_Workspace.TWorkspaceObjectId argnObjectKind);

    /// <summary>
    /// The argument order is target first, then reference. CreateMatchedPair takes the reference
    /// first, so a caller creating both must not copy the argument order from one call to the
    /// other.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Comparators.Interfaces.IListPair_Components CreateListPair_Components(
        [In] [MarshalAs(UnmanagedType.Interface)] RT_Workspace.IDocument argTargetDocument,
        [In] [MarshalAs(UnmanagedType.Interface)] RT_Workspace.IDocument argReferenceDocument);

    [return: MarshalAs(UnmanagedType.Interface)]
    Comparators.Interfaces.IDocumentComparator_ComponentLinker CreateDocumentComparator_ComponentLinker(
        [In] [MarshalAs(UnmanagedType.Interface)] Differences.Interfaces.IDifferenceManager argDifferenceManager);

    /// <summary>
    /// The reference object comes first, then the target, then the score as an eight-byte double
    /// passed by value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_Workspace.IMatchedPair CreateMatchedPair([In] [MarshalAs(UnmanagedType.Interface)] RT_Workspace.IDMObject argReferenceObject,
        [In] [MarshalAs(UnmanagedType.Interface)] RT_Workspace.IDMObject argTargetObject, double argMatchingScore);

    /// <summary>
    /// This factory and the next five share one signature: a difference manager in, an
    /// IDocumentComparator out.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Comparators.Interfaces.IDocumentComparator CreateDocumentComparator_PhysicalSchematics(
        [In] [MarshalAs(UnmanagedType.Interface)] Differences.Interfaces.IDifferenceManager argDifferenceManager);

    [return: MarshalAs(UnmanagedType.Interface)]
    Comparators.Interfaces.IDocumentComparator CreateDocumentComparator_PhysicalPcb(
        [In] [MarshalAs(UnmanagedType.Interface)] Differences.Interfaces.IDifferenceManager argDifferenceManager);

    [return: MarshalAs(UnmanagedType.Interface)]
    Comparators.Interfaces.IDocumentComparator CreateDocumentComparator_PhysicalSchLib(
        [In] [MarshalAs(UnmanagedType.Interface)] Differences.Interfaces.IDifferenceManager argDifferenceManager);

    [return: MarshalAs(UnmanagedType.Interface)]
    Comparators.Interfaces.IDocumentComparator CreateDocumentComparator_PhysicalPCBLib(
        [In] [MarshalAs(UnmanagedType.Interface)] Differences.Interfaces.IDifferenceManager argDifferenceManager);

    [return: MarshalAs(UnmanagedType.Interface)]
    Comparators.Interfaces.IDocumentComparator CreateDocumentComparator_BOMSynchronizer(
        [In] [MarshalAs(UnmanagedType.Interface)] Differences.Interfaces.IDifferenceManager argDifferenceManager);

    [return: MarshalAs(UnmanagedType.Interface)]
    Comparators.Interfaces.IDocumentComparator CreateDocumentComparator_Synchronizer(
        [In] [MarshalAs(UnmanagedType.Interface)] Differences.Interfaces.IDifferenceManager argDifferenceManager);

    [return: MarshalAs(UnmanagedType.Interface)]
    Comparators.Interfaces.IDocumentComparator CreateDocumentComparator_ElectronicsSystemDesign(
        [In] [MarshalAs(UnmanagedType.Interface)] Differences.Interfaces.IDifferenceManager argDifferenceManager);

    /// <summary>
    /// Three factories take a second [In] BSTR argument: this one, the system-design source
    /// synchronizer and the wiring-diagram synchronizer. The caller keeps ownership of that string.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Comparators.Interfaces.IDocumentComparator CreateDocumentComparator_MBAPCBSynchronizer(
        [In] [MarshalAs(UnmanagedType.Interface)] Differences.Interfaces.IDifferenceManager argDifferenceManager,
        [In] [MarshalAs(UnmanagedType.BStr)] string argSuperAssID);

    [return: MarshalAs(UnmanagedType.Interface)]
    Comparators.Interfaces.IDocumentComparator CreateDocumentComparator_SystemDesignSourceSynchronizer(
        [In] [MarshalAs(UnmanagedType.Interface)] Differences.Interfaces.IDifferenceManager argDifferenceManager,
        [In] [MarshalAs(UnmanagedType.BStr)] string argParameters);

    [return: MarshalAs(UnmanagedType.Interface)]
    Comparators.Interfaces.IDocumentComparator CreateDocumentComparator_SystemDesignDocumentSynchronizer(
        [In] [MarshalAs(UnmanagedType.Interface)] Differences.Interfaces.IDifferenceManager argDifferenceManager);

    [return: MarshalAs(UnmanagedType.Interface)]
    Comparators.Interfaces.IDocumentComparator CreateDocumentComparator_ComponentSynchronizer(
        [In] [MarshalAs(UnmanagedType.Interface)] Differences.Interfaces.IDifferenceManager argDifferenceManager);

    [return: MarshalAs(UnmanagedType.Interface)]
    Comparators.Interfaces.IDocumentComparator CreateDocumentComparator_WiringDiagramDocumentSynchronizer(
        [In] [MarshalAs(UnmanagedType.Interface)] Differences.Interfaces.IDifferenceManager argDifferenceManager,
        [In] [MarshalAs(UnmanagedType.BStr)] string argHarnessDesignator);
}
