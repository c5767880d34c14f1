/*
 * Reaches a document's unified data model through its project, and splits object handles into a
 * document id and an object id.
 */
using System;
using System.Linq;

using RT_Workspace;
using Rt_UnifiedDataModel;
using System.IO;

namespace Melnotro.WorkspaceManager.Core
{
    public static class UDMUtils
    {
        public static IUnifiedDataModel GetDocumentDataModel(IDocument aDocument)
        {
            if (aDocument == null) return null;
            if (aDocument.DM_Project() == null) return null;
            return aDocument.DM_Project().DM_DataModel();
        }

        // decode from handle
        public static bool DecodeHandle(string handle, ref string documentID, ref string id)
        {
            // The handle splits like a path: "D1\O7" gives documentID "D1" and id "O7". "O7" alone
            // leaves documentID empty and returns false. Both ref values are set either way.
            id = Path.GetFileName(handle);
            documentID = Path.GetDirectoryName(handle);
            return !String.IsNullOrEmpty(id) && !String.IsNullOrEmpty(documentID);
        }
    }
}
