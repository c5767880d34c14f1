/*
 * Keeps one PdnaProject per workspace project for the whole process. Entries are created lazily
 * and are never removed.
 */
using PDNAnalyzer.SimulationData;
using System.Collections.Generic;
using EDP;
using PCB;
using PDNAnalyzer.Acceleration;
using PDNAnalyzer.UserControls;
using PDNAnalyzer.BasicData;
using PDNAnalyzer.NetTools;
using PDNAnalyzer.Data.Settings;
using PCB_MECH;
using PDNAnalyzer.PolyReduction;
using PDNAnalyzer.UserControls.Common;
using System.Windows.Media.Media3D;
using PDNA.Common;

namespace PDNAnalyzer.Source_Code
{
    public static class GlobalPdnaProjects
    {
        private static Dictionary<RT_Workspace.IProject, PdnaProject> pdnaProjects = new Dictionary<IProject,PdnaProject>(); 

        /// <summary>
        /// On the first request for a project, this creates and stores its PdnaProject. Later calls
        /// for the same project return that same instance.
        /// </summary>
        public static PdnaProject GetPdnaProject(IProject project)
        {
            var key = project;
            if (!pdnaProjects.ContainsKey(key))
            {
                pdnaProjects[key] = new PdnaProject(project);
            }
            return pdnaProjects[key];
        }
    }
}
