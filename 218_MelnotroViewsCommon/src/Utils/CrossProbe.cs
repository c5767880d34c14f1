/*
 * Navigates the UI to schematic objects or documents by name. For objects, inputs are grouped by
 * owning document, each document's selection is replaced with its objects, views are notified, and
 * the document is shown.
 */
using System.Collections.Generic;

namespace Melnotro.Views.Common.Utils
{
    public static class CrossProbe
    {
        private const int ViewCrossProbeCode = 4;

        public static void CrossProbeToObject(SCHInterfaces.IGraphicalObject objectToNavigate)
        {
            CrossProbeToObject(new List<SCHInterfaces.IGraphicalObject> { objectToNavigate });
        }
        public static void CrossProbeToDocument(string documentsToNavigate)
        {
            CrossProbeToDocument(new List<string> { documentsToNavigate });
        }

        public static void CrossProbeToDocument(IReadOnlyList<string> documentsToNavigate)
        {
            foreach (var item in documentsToNavigate)
            {
                var doc = EDP.Utils.GetDocumentByName(item);

                // Names with no matching document, or documents lacking a server document, are
                // skipped silently.
                if (doc?.DM_ServerDocument() != null)
                    DXP.GlobalVars.Client?.ShowDocument(doc.DM_ServerDocument());
            }
        }

        public static void CrossProbeToObject(IReadOnlyList<SCHInterfaces.IGraphicalObject> objectsToNavigate)
        {
            if (objectsToNavigate == null || objectsToNavigate.Count == 0)
                return;

            // Grouping per document lets each selection be rebuilt once; the HashSet drops
            // duplicate objects, so three inputs on document A and one on B give two passes.
            var documentObjects = new Dictionary<SCHInterfaces.ISchDocument, HashSet<SCHInterfaces.IGraphicalObject>>();

            foreach (var objectToNavigate in objectsToNavigate)
            {
                // Null entries and objects without an owning document are ignored.
                var oDocument = objectToNavigate?.GetOwnerDocumentExt();
                if (oDocument != null)
                {
                    HashSet<SCHInterfaces.IGraphicalObject> objects;
                    if (!documentObjects.TryGetValue(oDocument, out objects))
                    {
                        objects = new HashSet<SCHInterfaces.IGraphicalObject>();
                        documentObjects.Add(oDocument, objects);
                    }
                    objects.Add(objectToNavigate);
                }
            }

            foreach (var item in documentObjects)
            {
                var pSelectedObjects = item.Key.GetState_SelectedObjects();
                var pSelectionFilter = item.Key.GetState_SelectionFilter();
                // The filter's current state is saved so it can be restored after the selection is
                // rebuilt.
                bool Enabled = pSelectionFilter.GetState_Enabled();

                pSelectedObjects.BeginUpdate();
                pSelectionFilter.SetState_Enabled(false);
                // The finally re-enables the filter to its saved state and closes the update
                // bracket even if clearing or adding throws.
                try
                {
                    pSelectedObjects.Clear();
                    foreach (var obj in item.Value)
                        pSelectedObjects.Add(obj);
                }
                finally
                {
                    pSelectionFilter.SetState_Enabled(Enabled);
                    pSelectedObjects.EndUpdate();
                }

                // Sent after EndUpdate so listeners see the finished selection.
                pSelectedObjects.ForceSelectionChangedNotify();

                var serverDoc = item.Key.ServerDocument() as RT_ClientServerInterface.IServerDocument;
                // Documents whose server document isn't of this interface keep the new selection
                // but aren't notified or shown.
                if(serverDoc != null)
                {
                    serverDoc.NotifyViews(new DXP.ViewNotification(ViewCrossProbeCode));
                    DXP.GlobalVars.Client?.ShowDocument(serverDoc);
                }
            }
        }
    }
}
