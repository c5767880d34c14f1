/*
 * Finds the open constraint-manager schematic document of a project by scanning the documents of
 * the ConstraintsManager2 server module. Returns null when that module isn't loaded or no document
 * matches.
 */
using RT_ClientServerInterface;
using RT_Workspace;
using Rt_ConstraintsManager.Interfaces;
using System;

namespace Melnotro.WorkspaceManager.Core.RtlHelpers
{
    public static class RtConstraintManagerUtils
    {
        public static IServerDocument GetConstraintsServerSchDocument(IProject project)
        {
            var serverModule = DXP.GlobalVars.Client.GetServerModuleByName("ConstraintsManager2");
            if (serverModule == null) return null;

            for (int j = 0; j < serverModule.GetDocumentCount(); j++)
            {
                var doc = serverModule.GetDocuments(j);
                var serverDoc = doc as IConstraintsManagerServerDocumentBaseHelper;

                if (serverDoc == null) return null;
                // A match needs kind CstrSCH and an owner project path equal to the project's
                // path, ignoring case. The first match is returned.
                if (doc.GetKind() == "CstrSCH" &&
                    String.Equals(project.DM_ProjectFullPath(), serverDoc.GetOwnerProjectFullPath(), StringComparison.OrdinalIgnoreCase))
                {
                    return doc;
                }
            }

            return null;
        }
    }
}
