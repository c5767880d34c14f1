/*
 * Builds two lists of integrated library paths from the integrated library manager: those
 * installed through the Components panel, and the other available ones, which are treated as
 * project libraries. Each list is loaded on first access and cached for the object's lifetime.
 * Reading ProjectLibraries also loads InstalledLibraries, since installed paths are left out of
 * the project list.
 */
using System;
using System.Collections.Generic;

namespace SimModel.DataModels
{
    /// <summary>
    /// Used to collect integrated libraries.
    /// </summary>
    public class LibrariesCollector
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LibrariesCollector"/>
        /// </summary>
        /// <param name="addSGCLibraryLast">Specifies whether Simulation Generic Components library should be listed last.</param>
        public LibrariesCollector(bool addSGCLibraryLast)
        {
            this.addSGCLibraryLast = addSGCLibraryLast;
        }

        /// <summary>
        /// Integrated libraries opened in current workspace.
        /// </summary>
        public List<string> ProjectLibraries
        {
            get
            {
                // Computed once; because an empty list is cached too, a missing library manager is
                // not retried later.
                projectLibraries ??= GetProjectLibraries();
                return projectLibraries;
            }
        }

        /// <summary>
        /// All integrated libraries installed using Components panel.
        /// </summary>
        public List<string> InstalledLibraries
        {
            get
            {
                installedLibraries ??= GetInstalledLibraries();
                return installedLibraries;
            }
        }

        private List<string> GetProjectLibraries()
        {
            List<string> projectLibraries = new List<string>();
            // Without a library manager the result is an empty list, not null.
            var dxpLibraryMgr = EDP.Utils.LoadIntegratedLibraryManager();
            if (dxpLibraryMgr is null)
            {
                return projectLibraries;
            }

            var libCount = dxpLibraryMgr.AvailableLibraryCount();
            for (var i = 0; i < libCount; i++)
            {
                var libPath = dxpLibraryMgr.AvailableLibraryPath(i);
                // Leaves out any path already in the installed list, so no library appears in
                // both; the check is case-sensitive.
                if (!InstalledLibraries.Contains(libPath))
                {
                    projectLibraries.Add(libPath);
                }
            }

            return projectLibraries;
        }

        private List<string> GetInstalledLibraries()
        {
            List<string> installedLibraries = new List<string>();
            var dxpLibraryMgr = EDP.Utils.LoadIntegratedLibraryManager();
            if (dxpLibraryMgr is null)
            {
                return installedLibraries;
            }

            var libCount = dxpLibraryMgr.InstalledLibraryCount();
            for (var i = 0; i < libCount; i++)
            {
                var libPath = dxpLibraryMgr.InstalledLibraryPath(i);
                installedLibraries.Add(libPath);
            }

            // Simulation Generic Components library should always be last.
            if (addSGCLibraryLast)
            {
                // Finds the first path ending in this file name, ignoring case, and moves it to
                // the end of the list; the others keep their order. With [Generic, A, B] the
                // result is [A, B, Generic].
                var genericLibrary = installedLibraries.Find(x => x.EndsWith(@"Simulation Generic Components.IntLib", StringComparison.OrdinalIgnoreCase));
                if (genericLibrary != null)
                {
                    installedLibraries.Remove(genericLibrary);
                    installedLibraries.Add(genericLibrary);
                }
            }

            return installedLibraries;
        }

        /// <summary>
        /// Fixed in the constructor; it only affects the first load of InstalledLibraries.
        /// </summary>
        private readonly bool addSGCLibraryLast;
        /// <summary>
        /// Null until first read; afterwards the same list instance is returned each time.
        /// </summary>
        private List<string> projectLibraries;
        private List<string> installedLibraries;
    }
}
