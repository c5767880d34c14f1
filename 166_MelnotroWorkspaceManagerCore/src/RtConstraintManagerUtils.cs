/*
 * Finds the constraints document of kind "CstrSCH" that belongs to a given project. It scans the
 * documents of the "ConstraintsManager2" server module and compares each owner project path with
 * the project's full path, ignoring case. It returns null when the module is absent or no document
 * matches.
 */
using System;
using DXP;

namespace Melnotro.WorkspaceManager.Core
{
    public static class RtConstraintManagerUtils
    {
        public static RT_ClientServerInterface.IServerDocument GetConstraintsServerSchDocument(RT_Workspace.IProject project)
        {
            var server_module = DXP.GlobalVars.Client.GetServerModuleByName("ConstraintsManager2");
            if (server_module == null)
            {
                return null;
            }

            for (var i = 0; i < server_module.GetDocumentCount(); ++i)
            {
                var doc = server_module.GetDocuments(i);
                var doc_helper = doc as Rt_ConstraintsManager.Interfaces.IConstraintsManagerServerDocumentBaseHelper;
                // The scan ends with null at the first document that lacks the helper interface,
                // even if a later document would have matched.
                if (doc_helper == null)
                {
                    return null;
                }

                if (doc.GetKind() == "CstrSCH" && string.Equals(project.DM_ProjectFullPath(), doc_helper.GetOwnerProjectFullPath(), StringComparison.OrdinalIgnoreCase))
                {
                    return doc;
                }
            }

            return null;
        }
    }
}
