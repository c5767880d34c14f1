/*
 * Keeps each schematic component's matching-subcircuit count current and marks the component for
 * redraw. The constructor subscribes to document-activation messages and Dispose unsubscribes, so
 * an instance keeps reacting until it is disposed. The activation handler, Update and
 * UpdateComponent do nothing while smart component placement is off;
 * UpdateComponentInCurrentDocument skips that check. Counts come from the subcircuit manager. They
 * are either fetched per component from its own GUIDs, or fetched once for a given GUID triple and
 * applied to each matching component on the active sheet.
 */
using Melnotro.Sch.Core.Subcircuit.Project;
using Melnotro.Sch.Base.MessageBus;
using Melnotro.Sch.Base.MessageBus.Messages;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Base.Utils.Client;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.Interfaces.SchematicInterfaces;
using NLog;
using RT_ProductFeatureInterfaces;
using RT_ClientServerInterface;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;
using System;
using System.Linq;

namespace Melnotro.Sch.Core.Subcircuit
{
    public class SubcircuitStatusUpdater : IDisposable
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly ISubcircuitManager subcircuitManager;

        public SubcircuitStatusUpdater(ISubcircuitManager subcircuitManager)
        {
            this.subcircuitManager = subcircuitManager;
            MessageBus<DocumentActivated>.Instance.MessageReceived += DocumentActivated;
        }

        /// <summary>
        /// Follows the workspace's focused document to its full path and looks that path up on the
        /// client. Returns null when there is no workspace, no focused document or no client, or
        /// when the document is not a schematic document interface.
        /// </summary>
        private static ISchDocument? GetActiveDocument()
        {
            RT_Workspace.IDocument? doc = IoCProvider.ResolveOptional<RT_Workspace.IWorkspace>()?.DM_FocusedDocument();
            if (doc == null)
                return null;
            var filepath = doc.DM_FullPath();
            var sdoc = IoCProvider.ResolveOptional<IClient>()?.GetDocumentByPath(filepath);
            return (sdoc as ISCH_DocumentInterface)?.GetIData();
        }

        /// <summary>
        /// Detaches the handler added in the constructor. Without this, the shared message bus
        /// instance keeps a delegate to this object and goes on calling it.
        /// </summary>
        public void Dispose()
        {
            MessageBus<DocumentActivated>.Instance.MessageReceived -= DocumentActivated;
        }

        /// <summary>
        /// Reloads the activated document by its full path and recounts every component on it. A
        /// document that is not an ISchDocument ends the handler before anything is logged.
        /// </summary>
        private void DocumentActivated(object? sender, DocumentActivated documentActivatedMsg)
        {
            // Subcircuit placement is disabled in this Melnotro version
            if (!IoCProvider.Resolve<ISchematicFeatures>().EnableSmartComponentPlacement())
            {
                return;
            }
            
            ISchDocument? targetDoc = IoCProvider.Resolve<ISch_ServerInterface>().LoadSchDocumentByPath(documentActivatedMsg.DocumentFullPath) as ISchDocument;
            if (targetDoc == null)
                return;
            Logger.Debug($"SubcircuitStatusUpdater.DocumentActivated() - path: {documentActivatedMsg.DocumentFullPath}");
            UpdateSubcircuitStatusForComponents(targetDoc);
        }

        public void Update()
        {
            if (!IoCProvider.Resolve<ISchematicFeatures>().EnableSmartComponentPlacement())
            {
                return;
            }
            var doc = GetActiveDocument();
            UpdateSubcircuitStatusForComponents(doc);
        }

        /// <summary>
        /// Works on the active document without the feature check. Only components whose three
        /// GUIDs match the given triple are changed.
        /// </summary>
        public void UpdateComponentInCurrentDocument(string? componentVaultGuid, string? componentItemGuid, string? componentRevisionGuid)
        {
            var doc = GetActiveDocument();
            UpdateSubcircuitStatusForComponents(doc, componentVaultGuid, componentItemGuid, componentRevisionGuid);
        }

        /// <summary>
        /// Updates one component after the feature check, from that component's own GUIDs.
        /// </summary>
        public void UpdateComponent(ISchComponent? component)
        {
            if (!IoCProvider.Resolve<ISchematicFeatures>().EnableSmartComponentPlacement())
            {
                return;
            }

            UpdateSubcircuitStatusForComponent(component);
        }

        private void UpdateSubcircuitStatusForComponents(ISchDocument? schDoc)
        {
            // Only documents that are also sheets are processed; a null document or any other kind
            // returns with nothing changed.
            ISheet? sheet = schDoc as ISheet;
            if (sheet == null)
                return;
            var components = SchIterator.GetObjects<ISchComponent>(sheet, TLookupDepth.eLookupSheet, TObjectId.eSchComponent);
            // Each component is updated from its own GUIDs, using the default queryIfNeeded of
            // true.
            foreach (var component in components)
            {
              UpdateSubcircuitStatusForComponent(component);
            }
        }

        private void UpdateSubcircuitStatusForComponents(ISchDocument? schDoc, 
            string? componentVaultGuid, string? componentItemGuid, string? componentRevisionGuid)
        {
            ISheet? sheet = schDoc as ISheet;
            if (sheet == null)
                return;
            var components = SchIterator.GetObjects<ISchComponent>(sheet.GetSchDataObject(), 
                TLookupDepth.eLookupSheet, TObjectId.eSchComponent);
            // An empty sheet returns before the manager is asked for a count.
            if (components.Count() == 0)
                return;
            // The count is fetched once, with queryIfNeeded false, and shared. For example, three
            // components carrying the same triple all receive that single value.
            var count = subcircuitManager.GetSubcircuitsCount(componentVaultGuid, componentItemGuid, componentRevisionGuid, false);
            foreach (var component in components)
            {
                var vaultGuid = component.GetState_VaultGUID();
                var itemGuid = component.GetState_ItemGUID();
                var revGuid = component.GetState_RevisionGUID();
                // A component whose GUIDs are null or do not match is skipped.
                if (!string.Equals(vaultGuid, componentVaultGuid, StringComparison.OrdinalIgnoreCase) ||
                    !string.Equals(itemGuid, componentItemGuid, StringComparison.OrdinalIgnoreCase) ||
                    !string.Equals(revGuid, componentRevisionGuid, StringComparison.OrdinalIgnoreCase))
                    continue;
                // Each matching component gets the shared count and is invalidated so it is
                // redrawn.
                component.SetState_MatchingSubcircuitsCount(count);
                component.GraphicallyInvalidate();
            }
        }

        /// <summary>
        /// Reads the component's vault, item and revision GUIDs and returns early if any is null or
        /// empty. Otherwise it stores the manager's count, passing queryIfNeeded through,
        /// invalidates the component and logs the count.
        /// </summary>
        private void UpdateSubcircuitStatusForComponent(ISchComponent? comp, bool queryIfNeeded = true)
        {
            var vaultGuid = comp!.GetState_VaultGUID();
            var itemGuid = comp!.GetState_ItemGUID();
            var revGuid = comp!.GetState_RevisionGUID();
            if (string.IsNullOrEmpty(vaultGuid) || string.IsNullOrEmpty(itemGuid) || string.IsNullOrEmpty(revGuid))
            {
              return;
            }
            var count = subcircuitManager.GetSubcircuitsCount(vaultGuid, itemGuid, revGuid, queryIfNeeded);
            comp.SetState_MatchingSubcircuitsCount(count);
            comp?.GraphicallyInvalidate();
            Logger.Debug($"SubcircuitStatusUpdater.UpdateSubcircuitStatusForComponent({vaultGuid}, {itemGuid}, {revGuid}, {queryIfNeeded}) - count = {count}");
        }
    }
}
