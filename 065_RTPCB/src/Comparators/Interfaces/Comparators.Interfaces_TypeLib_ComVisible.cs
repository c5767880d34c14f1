/*
 * Declares the COM contracts, all IUnknown-based, through which native callers drive document
 * comparison: option objects, comparators, and lists of matched and unmatched objects. A
 * comparator is configured with a mapping method and exposes the lists it fills. The matched-pair
 * and unmatched-object lists are read by pairing each Get…Count with its indexed getter. Because
 * each interface derives from IUnknown, its methods fill vtable slots in the order they are
 * declared here. Reordering, inserting or removing a member shifts every later slot and breaks
 * callers built against the old layout.
 */
namespace Comparators.Interfaces;

using System.Runtime.InteropServices;

/// <summary>
/// Each int and bool setting has a getter and a setter. Bools are marshalled as a one-byte value
/// (I1), so a native implementation sees a single byte holding 0 or 1 rather than the four-byte
/// Win32 BOOL that is the default.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("ADF312D3-25EB-41EA-AF06-EC19BEDC9115")]
public interface IComparisonOption
{
    int GetMinMatchPercentage();

    int GetMinMatchCount();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetUseNameMatching();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetShowMatchDialog();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIncludeAllRules();

    RT_Workspace.TWorkspaceObjectId GetObjectKind();

    void SetMinMatchPercentage(int argValue);

    void SetMinMatchCount(int argValue);

    void SetUseNameMatching([MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetShowMatchDialog([MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetIncludeAllRules([MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetObjectKind(RT_Workspace.TWorkspaceObjectId argValue);

    /// <summary>
    /// The string crosses as a BSTR; a returned BSTR belongs to the caller, and the interop
    /// marshaler frees it after converting it to a managed string.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string ExportToParameterString();

    void ImportFromParameterString([In] [MarshalAs(UnmanagedType.BStr)] string argParams);
}

/// <summary>
/// The mapping method crosses as TComponentMappingMethod, whose byte base type makes it a one-byte
/// value on the native side.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("41B28293-4E6B-4048-81E4-B63336D51F90")]
public interface IDocumentComparator : IComparator
{
    [return: MarshalAs(UnmanagedType.I1)]
    bool RunExt();

    void ReleaseResources();

    TComponentMappingMethod GetComponentMappingMethod();

    void SetComponentMappingMethod(TComponentMappingMethod argValue);
}

/// <summary>
/// The first four methods repeat IDocumentComparator's because a COM-imported interface's vtable
/// holds only the members it declares itself; the repeats keep those slots ahead of the three new
/// methods.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("EDEFCA8E-C4C9-43BD-AF9C-DF89357E9019")]
public interface IDocumentComparator_ComponentLinker : IDocumentComparator, IComparator
{
    [return: MarshalAs(UnmanagedType.I1)]
    bool RunExt();

    void ReleaseResources();

    TComponentMappingMethod GetComponentMappingMethod();

    void SetComponentMappingMethod(TComponentMappingMethod argValue);

    /// <summary>
    /// Returns an interface pointer to a reuse-block list, typed by IListPair_ReuseBlock below.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IListPair_ReuseBlock GetListPair_ReuseBlock();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_Workspace.IListPair GetListPairs_Components();

    [return: MarshalAs(UnmanagedType.I1)]
    bool RunAskUserMatchByDesignators();
}

/// <summary>
/// Holds three collections: matched pairs, unmatched reference objects and unmatched target
/// objects. Each collection has a count, an indexed getter, an add method and a clear method.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("80B5CAA6-64C8-41D0-A5DA-3936F4392C60")]
public interface IListPair_Components : RT_Workspace.IListPair
{
    void Clear();

    [return: MarshalAs(UnmanagedType.I1)]
    bool RunExt();

    int GetMatchedPairCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_Workspace.IMatchedPair GetMatchedPair(int argIndex);

    void AddMatchedPair([In] [MarshalAs(UnmanagedType.Interface)] RT_Workspace.IMatchedPair argMatchedPair);

    void ClearMatchedPairs();

    int GetUnMatchedReferenceObjectCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_Workspace.IDMObject GetUnMatchedReferenceObject(int argIndex);

    void AddUnMatchedReferenceObject([In] [MarshalAs(UnmanagedType.Interface)] RT_Workspace.IDMObject argObject);

    void ClearUnMatchedReferenceObjects();

    int GetUnMatchedTargetObjectCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_Workspace.IDMObject GetUnMatchedTargetObject(int argIndex);

    void AddUnMatchedTargetObject([In] [MarshalAs(UnmanagedType.Interface)] RT_Workspace.IDMObject argObject);

    void ClearUnMatchedTargetObjects();

    void RunMapByUniqueId_UseSearchLists();

    /// <summary>
    /// Besides the bool result, the implementation writes both counts through out parameters, so
    /// callers read the failed and total component counts after the call returns.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool RunTestUnmatchedLinksFound(out int argFailedComponentCount, out int argTotalComponentCount);
}

/// <summary>
/// Has the same list members, in the same slot order, as IListPair_Components, plus two lookups
/// that return the reuse block holding a given component, one for the target side and one for the
/// reference side.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("DEAA0726-8643-4087-8E59-BF9CFDD2515B")]
public interface IListPair_ReuseBlock : RT_Workspace.IListPair
{
    void Clear();

    [return: MarshalAs(UnmanagedType.I1)]
    bool RunExt();

    int GetMatchedPairCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_Workspace.IMatchedPair GetMatchedPair(int argIndex);

    void AddMatchedPair([In] [MarshalAs(UnmanagedType.Interface)] RT_Workspace.IMatchedPair argMatchedPair);

    void ClearMatchedPairs();

    int GetUnMatchedReferenceObjectCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_Workspace.IDMObject GetUnMatchedReferenceObject(int argIndex);

    void AddUnMatchedReferenceObject([In] [MarshalAs(UnmanagedType.Interface)] RT_Workspace.IDMObject argObject);

    void ClearUnMatchedReferenceObjects();

    int GetUnMatchedTargetObjectCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_Workspace.IDMObject GetUnMatchedTargetObject(int argIndex);

    void AddUnMatchedTargetObject([In] [MarshalAs(UnmanagedType.Interface)] RT_Workspace.IDMObject argObject);

    void ClearUnMatchedTargetObjects();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_Workspace.IReuseBlock FindTargetReuseBlockByComponent([In] [MarshalAs(UnmanagedType.Interface)] RT_Workspace.IComponent argComponent);

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_Workspace.IReuseBlock FindReferenceReuseBlockByComponent(
        [In] [MarshalAs(UnmanagedType.Interface)] RT_Workspace.IComponent argComponent);
}

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("1BA8E53E-5201-4673-80A9-23C40C0CB30C")]
public interface IUsedFlagManager
{
    void SetUsed([In] [MarshalAs(UnmanagedType.Interface)] RT_Workspace.IDMObject argnObject, [MarshalAs(UnmanagedType.I1)] bool argFlag);
}

/// <summary>
/// The byte base type gives the values eMapByDesignator = 0 through
/// SEARCH_BY_PCB_HANDLE_THEN_DM_UNIQUE_ID = 4.
/// </summary>
public enum TComponentMappingMethod : byte
{
    eMapByDesignator,
    eMapByUniqueId,
    eMapByAny,
    // The comparators' (165) other mapping methods.
    DEC_MAP_NONE,
    SEARCH_BY_PCB_HANDLE_THEN_DM_UNIQUE_ID,
}

/// <summary>
/// First and Last bound the full range 0 to 4, so a loop from First to Last visits all five
/// members. A member added after the current last one is outside that range until Last is updated.
/// </summary>
public static class TComponentMappingMethodConsts
{
    public const TComponentMappingMethod First = TComponentMappingMethod.eMapByDesignator;
    public const TComponentMappingMethod Last = TComponentMappingMethod.SEARCH_BY_PCB_HANDLE_THEN_DM_UNIQUE_ID;
}
