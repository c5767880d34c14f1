/*
 * Gives workspace code access to the schematic server's harness services through
 * RT_Workspace.IHarnessCoreAccess. GetHarnessCoreAccess creates one shared instance on first use.
 * Each member first asks the client to start the SCH server, and returns null or does nothing when
 * that fails.
 */
using DXP;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class HarnessCoreAccess : RT_Workspace.IHarnessCoreAccess
    {
        private static RT_Workspace.IHarnessCoreAccess harnessCoreAccess;

        public static RT_Workspace.IHarnessCoreAccess GetHarnessCoreAccess()
        {
            if (harnessCoreAccess == null)
                harnessCoreAccess = new HarnessCoreAccess();
            return harnessCoreAccess;
        }

        /// <summary>
        /// Called by every member, so the server start is attempted again on each request; returns
        /// null when StartServer fails.
        /// </summary>
        private Rt_Schematic.ISch_ServerInterface? GetSchematicServer()
        {
            if (!GlobalVars.Client.StartServer("SCH"))
                return null;

            return SCH.GlobalVars.SchServer;
        }

        public RT_Workspace.IDDMHarnessProject? GetDDMProject(string argProjectFilePath)
        {
            Rt_Schematic.ISch_ServerInterface? schematicServer = GetSchematicServer();
            return schematicServer?.GetDDMHarnessProject(argProjectFilePath);
        }

        public object? GetDMObjectHelper()
        {
            Rt_Schematic.ISch_ServerInterface? schematicServer = GetSchematicServer();
            return schematicServer?.GetDMHarnessObjectHelper();
        }

        public object? GetHarnessUtils()
        {
            Rt_Schematic.ISch_ServerInterface? schematicServer = GetSchematicServer();
            return schematicServer?.GetHarnessUtils();
        }

        /// <summary>
        /// Does nothing when the server cannot be started.
        /// </summary>
        public void SetOriginalProject(string argProjectFilePath, RT_Workspace.IProject argOriginalProject)
        {
            Rt_Schematic.ISch_ServerInterface? schematicServer = GetSchematicServer();
            schematicServer?.SetOriginalHarnessProject(argProjectFilePath, argOriginalProject);
        }
    }
}
