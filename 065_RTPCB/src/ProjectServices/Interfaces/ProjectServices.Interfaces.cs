/*
 * COM-visible interfaces for project navigation: a highlighter that highlights one workspace
 * object or a list of them, reports its highlight state and resets highlighted nets, and a factory
 * that builds the ECO, highlighter, cross-prober and history services.
 */
using RT_InterfaceListAdapter;
using RT_Workspace;
using System.Runtime.InteropServices;

namespace ProjectServices.Interfaces;

[Guid("A13291EF-6A42-4B89-9653-F1A5F200213D")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface INavigationHighlighter
{
    void HighlightObject([MarshalAs(UnmanagedType.Interface)] [In] IDMObject argDMObject);

    void HighlightGroup([MarshalAs(UnmanagedType.Interface)] [In] IInterfaceListAdapter argObjectsList);

    THighlightMethodSet GetState_HighlightMethodSet();

    TWorkspaceObjectIdSet GetState_ObjectsToDisplay();

    void ResetHighlightedNets();
}

[Guid("3CC4D355-7F7A-4E2D-945F-3F78A0F8E14E")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IProjectServiceFactory
{
    [return: MarshalAs(UnmanagedType.Interface)]
    IECO CreateProjectECO([MarshalAs(UnmanagedType.Interface)] [In] IProject argProject);

    [return: MarshalAs(UnmanagedType.Interface)]
    INavigationHighlighter CreateProjectNavigationHighlighter([MarshalAs(UnmanagedType.Interface)] [In] IProject argProject);

    [return: MarshalAs(UnmanagedType.Interface)]
    INavigationCrossProber CreateProjectNavigationCrossprober([MarshalAs(UnmanagedType.Interface)] [In] IProject argProject);

    /// <summary>
    /// Unlike the other three factory methods, this one takes no project argument.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    INavigationHistory CreateProjectNavigationHistory();
}
