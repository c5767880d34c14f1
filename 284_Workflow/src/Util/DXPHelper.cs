/*
 * Static helpers over the host design workspace. They convert host string lists, locate the
 * focused or parent project, read required command parameters and show an error dialog when one is
 * missing, add or update project parameters, resolve the default project folder, and query version
 * control. Workspace-based methods cast the global workspace and return null when it is not an
 * IWorkspace, so callers must handle null. Two projects count as the same when their full project
 * paths are equal.
 */
using System.Collections.Generic;
using System.IO;
using DXP;
using Workflow.Log;
using EDP;
using IClientHelper = DXP.IClientHelper;

namespace Workflow.Util
{
    public static class DXPHelper
    {
        /// <summary>
        /// Copies the host list into a new List in index order; an empty host list gives an empty
        /// result.
        /// </summary>
        public static IList<string> Convert(IStrings strings)
        {
            IList<string> result = new List<string>();
            int count = strings.GetCount();
            for(int i=0;i<count;i++)
            {
                string item = strings.GetItem(i);
                result.Add(item);
            }
            return result;
        }

        // Returns project containing IProject as owned project
        public static IProject GetParentProject(IProject project)
        {
            IWorkspace workspace = GlobalVars.DXPWorkSpace as IWorkspace;
            if (workspace == null)
            {
                return null;
            }
            // Checks each top-level project other than the given one and returns the first whose
            // directly owned projects include it by path. Ownership deeper than one level is not
            // searched, and null means no parent was found.
            int count = workspace.DM_ProjectCount();
            for (int i = 0; i < count; i++)
            {
                IProject curPrj = workspace.DM_Projects(i);
                if (!SameProjects(project, curPrj))
                {
                    int ownedCount = curPrj.DM_OwnedProjectCount();
                    for (int j = 0; j < ownedCount; j++)
                    {
                        IProject ownedPrj = curPrj.DM_OwnedProjects(j);
                        if (SameProjects(project, ownedPrj))
                        {
                            return curPrj;
                        }
                    }
                }
            }
            return null;
        }

        private static bool SameProjects(IProject p1, IProject p2)
        {
            // string.Equals is ordinal and case-sensitive, so paths that differ only in letter
            // case are treated as different projects.
            return string.Equals(p1.DM_ProjectFullPath(), p2.DM_ProjectFullPath());
        }

        /// <summary>
        /// When the parameter is absent, shows an error dialog naming it and returns false with
        /// value left empty.
        /// </summary>
        public static bool GetRequiredStringParameter(string argParameters, string paramName, out string value)
        {
            value = string.Empty;
            if (!DXP.Utils.GetParamterValue(argParameters, paramName, ref value))
            {
                DXP.Utils.ShowError(string.Format("Please provide '{0}' parameter", paramName), "");
                return false;
            }
            return true;
        }

        public static bool GetRequiredIntParameter(string argParameters, string paramName, out int value)
        {
            // If the parameter is missing, value stays int.MinValue. If it is present but not an
            // integer, for example "abc", int.TryParse overwrites value with 0 and an error is
            // shown.
            value = int.MinValue;
            string strValue;
            if (!GetRequiredStringParameter(argParameters, paramName, out strValue))
            {
                return false;
            }

            if (!int.TryParse(strValue, out value))
            {
                DXP.Utils.ShowError(string.Format("{0} has to be integer", paramName), "");
                return false;
            }

            return true;
        }

        public static IProject GetFocusedProject()
        {
            IWorkspace workspace = GlobalVars.DXPWorkSpace as IWorkspace;
            if (workspace == null)
            {
                return null;
            }
            return workspace.DM_FocusedProject();
        }

        internal static void AddOrSetParameter(IProject project, string name, string value)
        {
            // Searches by exact, case-sensitive name and updates the first match, then returns.
            // Only when no parameter has that name is a new one added, so an existing name is
            // never duplicated.
            for (int i = 0; i < project.DM_ParameterCount(); i++)
            {
                IParameter curParam = project.DM_Parameters(i);
                if (curParam.DM_Name() == name)
                {
                    curParam.DM_SetValue(value);
                    return;
                }
            }
            project.DM_AddParameter(name, value);
        }

        public static string GetDefaultProjectLocation(bool createIfNotExists)
        {
            var workspace = GlobalVars.DXPWorkSpace as IWorkspace;
            if (workspace == null)
            {
                return null;
            }
            // Ensures a trailing separator so callers can append a file name directly; for
            // example, C:\Docs becomes C:\Docs\.
            var path = workspace.DM_Preferences().GetDefaultDocumentPath();
            if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                path += Path.DirectorySeparatorChar;
            }
            // The folder is created only when asked; Directory.CreateDirectory also creates any
            // missing parent folders.
            if (createIfNotExists && !Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        /// <summary>
        /// Returns null when there is no client, no module named VersionControl, or the module is
        /// not an IVcsManager.
        /// </summary>
        public static IVcsManager GetVcsManager()
        {
            if (GlobalVars.Client != null)
            {
                object vcs = IClientHelper.GetServerModuleByName(GlobalVars.Client, "VersionControl");
                if (vcs != null)
                {
                    return vcs as IVcsManager;
                }
            }
            return null;
        }

        /// <summary>
        /// A project counts as under version control only if it has a VCS project and its own
        /// project file has a repository location.
        /// </summary>
        public static bool IsProjectUnderVCS(IProject project)
        {
            IVcsProject vcsProject = project.DM_GetVCSProject() as IVcsProject;
            return vcsProject != null && DocumentIsUnderVCS(vcsProject, project.DM_ProjectFullPath());
        }

        public static bool DocumentIsUnderVCS(IVcsProject vcsProject, string docFullPath)
        {
            // A null or empty repository location means the document is not tracked.
            return !string.IsNullOrEmpty(GetVcsManager().GetLocationInRepository(vcsProject, docFullPath));
        }

        /// <summary>
        /// Evaluated on every access through the host feature gate, using the flag name given in
        /// the string.
        /// </summary>
        public static bool AllowedToUseManagedFlows => EDP.Utils.IsFeatureAllowed("Melnotro_Vault_Managed_Flows");
    }
}
