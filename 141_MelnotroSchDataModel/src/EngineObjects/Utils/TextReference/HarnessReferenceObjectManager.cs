/*
 * Lists the objects in a project's harness documents that text can refer to, grouped by reference
 * object type, for the caching base class. The base class asks for one type at a time. The switch
 * picks which document kind to scan and which collection to read, and the shared collector
 * compiles each matching harness document before walking it. Most types get handles made of the
 * document ID, a backslash and the object handle, while parts carry the bare handle. After a
 * compile of the project, the override marks reference items for graphical invalidation on every
 * harness document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Interfaces.SchematicInterfaces.ReferenceObjects;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.Interfaces.Design;
using RT_Workspace;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.TextReference
{
    public partial class HarnessReferenceObjectManager : ReferenceObjectManagerBase
    {
        public HarnessReferenceObjectManager(IDDMProjectBaseExt ddmProject) : base(ddmProject)
        {
            // These are the same twelve types the switch below handles; a type outside the switch
            // yields an empty list.
            AvailableObjectTypes = new[]
            {
                ReferenceObjectType.Part,
                ReferenceObjectType.ConnNet,
                ReferenceObjectType.ConnNetLayout,
                ReferenceObjectType.HarnessLayoutCovering,
                ReferenceObjectType.NetCable,
                ReferenceObjectType.Splice,
                ReferenceObjectType.InlineSplice,
                ReferenceObjectType.LayoutLabel,
                ReferenceObjectType.NosConnectHarness,
                ReferenceObjectType.ConnectionPoint,
                ReferenceObjectType.Shield,
                ReferenceObjectType.Twist
            };
        }

        protected override IList<ReferenceObject> InitCacheForObjectTypeInt(ReferenceObjectType referenceObjectType)
        {
            // This runs on the first request for a type after the cache was cleared. Wiring
            // diagrams supply nets, cables, splices, inline splices, no-connects, shields, twists
            // and parts; layout drawings supply layout nets, coverings, labels and connection
            // points.
            switch (referenceObjectType)
            {
                case ReferenceObjectType.Part:
                    return CollectParts();
                case ReferenceObjectType.ConnNet:
                    return CollectsNets(RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessWiringDiagram);
                case ReferenceObjectType.ConnNetLayout:
                    return CollectsNets(RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessLayoutDrawing);
                case ReferenceObjectType.NetCable:
                    // Each lambda reads one collection of a compiled document through
                    // ListUtils.GetObjects, passing the matching count call with it.
                    return CollectReferenceObjects(referenceObjectType, RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessWiringDiagram, harnessDoc => ListUtils.GetObjects<ICable>(harnessDoc.DM_CableCount(), harnessDoc.DM_Cables));
                case ReferenceObjectType.Splice:
                    return CollectReferenceObjects(referenceObjectType, RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessWiringDiagram, harnessDoc => ListUtils.GetObjects<ISplice>(harnessDoc.DM_SpliceCount(), harnessDoc.DM_Splices));
                case ReferenceObjectType.InlineSplice:
                    return CollectReferenceObjects(referenceObjectType, RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessWiringDiagram, harnessDoc => ListUtils.GetObjects<IInlineSplice>(harnessDoc.DM_InlineSpliceCount(), harnessDoc.DM_InlineSplices));
                case ReferenceObjectType.HarnessLayoutCovering:
                    return CollectReferenceObjects(referenceObjectType, RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessLayoutDrawing, harnessDoc => ListUtils.GetObjects<ILayoutCovering>(harnessDoc.DM_LayoutCoveringCount(), harnessDoc.DM_LayoutCoverings));
                case ReferenceObjectType.LayoutLabel:
                    return CollectReferenceObjects(referenceObjectType, RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessLayoutDrawing, harnessDoc => ListUtils.GetObjects<ILayoutLabel>(harnessDoc.DM_LayoutLabelCount(), harnessDoc.DM_LayoutLabels));
                case ReferenceObjectType.NosConnectHarness:
                    return CollectReferenceObjects(referenceObjectType, RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessWiringDiagram, harnessDoc => ListUtils.GetObjects<INoConnect>(harnessDoc.DM_NoConnectCount(), harnessDoc.DM_NoConnects));
                case ReferenceObjectType.ConnectionPoint:
                    return CollectReferenceObjects(referenceObjectType, RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessLayoutDrawing, harnessDoc => ListUtils.GetObjects<IConnectionPoint>(harnessDoc.DM_ConnectionPointCount(), harnessDoc.DM_ConnectionPoints));
                case ReferenceObjectType.Shield:
                    return CollectReferenceObjects(referenceObjectType, RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessWiringDiagram, harnessDoc => ListUtils.GetObjects<IShield>(harnessDoc.DM_ShieldCount(), harnessDoc.DM_Shields));
                case ReferenceObjectType.Twist:
                    return CollectReferenceObjects(referenceObjectType, RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessWiringDiagram, harnessDoc => ListUtils.GetObjects<ITwist>(harnessDoc.DM_TwistCount(), harnessDoc.DM_Twists));
                default:
                    // The base class caches this empty list like any other result.
                    return new List<ReferenceObject>();
            }
        }
        /// <summary>
        /// This is a lazy iterator: a document is compiled only when the caller's loop reaches it,
        /// just before its objects are read. Each type's first request compiles the matching
        /// documents again.
        /// </summary>
        private IEnumerable<IHarnessDocument> GetHarnessDocumentsOfKind(RT_Workspace.TWorkspaceObjectId documentKind)
        {
            // Documents are filtered by object kind first, and only those that also implement
            // IHarnessDocument are yielded.
            var documents = DDMProject.GetDocuments().Where(document => ((IDocument)document).DM_ObjectKind() == documentKind);

            foreach (var document in documents.OfType<IHarnessDocument>())
            {
                document.DM_Compile();
                yield return document;
            }
        }

        private IList<ReferenceObject> CollectReferenceObjects<T>(ReferenceObjectType objectType,
            RT_Workspace.TWorkspaceObjectId documentKind,
            Func<IHarnessDocument, IEnumerable<T>> allObjects)
            where T : IDMObject
        {
            var objects = new List<ReferenceObject>();

            foreach (var document in GetHarnessDocumentsOfKind(documentKind))
            {
                // Handles are deduplicated within one document and then prefixed with that
                // document's ID and a backslash. For example, ID D1 and handle H7 give D1\H7, so
                // equal handles in two documents stay separate entries.
                objects.AddRange(allObjects(document).Select(item => ((IReferenceObjectInfo)item).SchHandle).Distinct()
                    .Select(uniqueId => new ReferenceObject(objectType, document.DM_DocumentID() + "\\" + uniqueId)));
            }

            return objects;
        }

        /// <summary>
        /// The nets of the harness documents of the kind: wiring diagram nets are ConnNet references,
        /// layout drawing nets ConnNetLayout ones.
        /// </summary>
        private IList<ReferenceObject> CollectsNets(RT_Workspace.TWorkspaceObjectId documentKind)
        {
            var objectType = documentKind == RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessLayoutDrawing
                ? ReferenceObjectType.ConnNetLayout
                : ReferenceObjectType.ConnNet;
            return CollectReferenceObjects(objectType, documentKind, harnessDoc => ListUtils.GetObjects<INet>(harnessDoc.DM_NetCount(), harnessDoc.DM_Nets));
        }

        private IList<ReferenceObject> CollectParts()
        {
            var objects = new List<ReferenceObject>();

            foreach (var document in GetHarnessDocumentsOfKind(RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessWiringDiagram))
            {
                // Parts come from the sub-parts of every component and keep the bare schematic
                // handle with no document prefix. Distinct works per document, so a handle present
                // in two wiring diagrams is added once for each.
                var parts = ListUtils.GetObjects<IComponent>(document.DM_ComponentCount(), document.DM_Components)
                    .SelectMany(c => ListUtils.GetObjects<IPart>(c.DM_SubPartCount(), c.DM_SubParts)).Select(part => ((IReferenceObjectInfo)part).SchHandle)
                    .Distinct().Select(schHandle => new ReferenceObject(ReferenceObjectType.Part, schHandle));

                objects.AddRange(parts);
            }

            return objects;
        }

        /// <summary>
        /// This runs after a compile of this project has cleared the cache, and it reaches every
        /// harness document, whatever its kind.
        /// </summary>
        protected override void RefreshDocumentsIfNeeded()
        {
            foreach (var harnessDocument in DDMProject.GetDocuments().OfType<IHarnessDocument>())
            {
                harnessDocument.DM_GraphicallyInvalidateReferenceItems();
            }
        }
    }
}
