/*
 * Hands out the project-level service objects through COM. Each call builds a new instance bound
 * to the given project, except the navigation history, which takes no project.
 */
using System.Runtime.InteropServices;
using ProjectServices.Interfaces;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.ProjectServices
{
    /// <summary>
    /// ClassInterfaceType.None exposes no generated class interface, so COM clients reach this
    /// object only through IProjectServiceFactory.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class Entry : IProjectServiceFactory
    {
        /// <summary>
        /// The factory the workspace manager's entry (169) registers.
        /// </summary>
        public static Entry Instance { get; } = new Entry();

        /// <summary>
        /// A new ProjectECO per call, so its nesting counter and deferred-modified flag are never
        /// shared between callers.
        /// </summary>
        public IECO CreateProjectECO([In, MarshalAs(UnmanagedType.Interface)] IProject argProject)
        {
            return new ProjectECO(argProject);
        }

        public INavigationCrossProber CreateProjectNavigationCrossprober([In, MarshalAs(UnmanagedType.Interface)] IProject argProject)
        {
            return new NavigationCrossProber(argProject);
        }

        public INavigationHighlighter CreateProjectNavigationHighlighter([In, MarshalAs(UnmanagedType.Interface)] IProject argProject)
        {
            return new NavigationHighlighter(argProject);
        }

        public INavigationHistory CreateProjectNavigationHistory()
        {
            return new NavigationHistory();
        }
    }
}
