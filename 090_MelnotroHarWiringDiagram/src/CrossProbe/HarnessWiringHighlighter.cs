/*
 * Links data model objects from a compiled harness project to graphical objects on a wiring
 * diagram sheet, in both directions, for cross-probing highlights. Going forward, parts and net
 * items resolve to one original sheet object through their source data container, and nets resolve
 * to every harness wire whose unique id appears in their bundle content. Going back, a clicked
 * harness component or wire is matched to a compiled part or net by schematic handle. The reverse
 * lookups compile the focused project's document before searching it.
 */
using System;
using System.Collections.Generic;
using Melnotro.Har.Base.CrossProbe;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using RT_Workspace;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;
using Melnotro.Sch.Layer2Base.ServerDocument;
using Melnotro.Sch.Base.Utils;

namespace Melnotro.Har.WiringDiagram.CrossProbe
{
    public class HarnessWiringHighlighter : HarnessHighlighterBase
    {
        public HarnessWiringHighlighter(IHighlightedDocument document, IHarnessCoreHelper harnessHelper, IHarnessExtendedDataProvider extendedDataProvider)
            : base(document, harnessHelper, extendedDataProvider)
        {
        }

        /// <summary>
        /// Returns an empty list for any other object type, and also when no match is found.
        /// </summary>
        protected override List<IGraphicalObject> GetGraphicalObject(ISCH_DocumentInterface schServerDocument, IDMObject dmObject)
        {
            var result = new List<IGraphicalObject>();

            if (dmObject is IPart dmPart)
            {
                // Parts and net items are checked before nets, so an object implementing several
                // of these interfaces takes the first matching branch.
                TryFindOriginalObjects(dmPart, result);
                return result;
            }

            if (dmObject is INetItem dmNetItem)
            {
                TryFindOriginalObjects(dmNetItem, result);
                return result;
            }

            if (dmObject is INet dmNet)
            {
                TryFindHarnessWires(dmNet, result);
                return result;
            }

            return result;
        }

        private void TryFindOriginalObjects(IDMObject dmObject, List<IGraphicalObject> result)
        {
            var layoutDataContainer = GetLayoutDataContainer(dmObject);
            // The lookup id comes from the inherited helper, which is given the container even
            // when GetLayoutDataContainer returned null.
            var id = GetWiringDiagramOriginUniqueIdOrContainerUniqueId(layoutDataContainer);
            SchDocument.SupportsObject(
                id,
                typeof(IGraphicalObject).GUID,
                out var schObject);

            // When the sheet holds no object with this id, or it is not graphical, nothing is
            // added.
            if (schObject is IGraphicalObject graphicalObject)
            {
                result.Add(graphicalObject);
            }
        }

        private void TryFindHarnessWires(INet dmNet, List<IGraphicalObject> result)
        {
            // A set is used because one wire id can occur in several sub-lines; it also makes the
            // sheet scan below a constant-time lookup per object.
            var uniqueIds = new HashSet<string>();

            var layoutDataContainer = GetLayoutDataContainer(dmNet);
            // The wiring diagram is null when there is no container or the container's owner is
            // not a harness bundle.
            var wiringDiagram = layoutDataContainer?.GetOwner() as ISchHarnessBundle;

            var bundleContentProvider = ExtendedDataProvider.GetBundleContent(wiringDiagram);
            if (bundleContentProvider != null)
            {
                // Every sub-wire of every sub-line is visited, and only entries whose data object
                // is harness wire data contribute an id.
                for (var i = 0; i < bundleContentProvider.GetSubLinesContentCount(); i++)
                {
                    var subLineContent = bundleContentProvider.GetSubLineContent(i);
                    for (var j = 0; j < subLineContent.GetSubWiresDataCount(); j++)
                    {
                        var wireData = subLineContent.GetSubWireData(j);
                        if (wireData.GetSchDataObject() is ISchDataHarnessWireData harnessWireData)
                        {
                            uniqueIds.Add(harnessWireData.WiringDiagramOriginUniqueId);
                        }
                    }
                }
            }

            // When the net's own source container is a harness wire, its unique id is also
            // collected, even if there is no bundle content.
            if (layoutDataContainer is ISchDataHarnessWire schHarnessBundleEntry)
            {
                uniqueIds.Add(schHarnessBundleEntry.GetUniqueId());
            }

            // With no ids there is nothing to match, so the sheet scan is skipped.
            if (uniqueIds.Count <= 0)
            {
                return;
            }

            // Only harness wires on the current sheet are scanned, and every one whose unique id
            // was collected is added.
            foreach (var graphicalObject in Sch.DataModel.EngineObjects.Iterator.SchIterator.GetObjects<IGraphicalObject>(SchDocument,
                         TLookupDepth.eLookupSheet, TObjectId.eHarnessWire))
            {
                if (uniqueIds.Contains(graphicalObject.GetState_UniqueId()))
                {
                    result.Add(graphicalObject);
                }
            }
        }

        /// <summary>
        /// Returns null unless the object is a DDM object whose source object is a schematic data
        /// container.
        /// </summary>
        private ISchDataContainer GetLayoutDataContainer(IDMObject dmObject)
        {
            if (dmObject is IDDMObject ddmObject &&
                ddmObject.GetSourceObject() is ISchDataContainer dataContainer)
            {
                return dataContainer;
            }

            return null;
        }

        /// <summary>
        /// Only harness components and harness wires map back to data model objects; every other
        /// object kind, and null, yields null.
        /// </summary>
        protected override IDMObject GetState_HitDMObject(IGraphicalObject graphicalObject, bool getNetsForWires, bool askUser)
        {
            if (graphicalObject == null)
            {
                return null;
            }

            switch (graphicalObject.GetState_ObjectId())
            {
                case TObjectId.eHarnessComponent:
                    return GetState_HitHarnessComponent(graphicalObject);
                case TObjectId.eHarnessWire:
                    return GetState_HitHarnessLine(graphicalObject);
                default:
                    return null;
            }
        }

        /// <summary>
        /// The component is found by comparing its schematic handle with the graphical object's
        /// handle, ignoring case; the first match wins.
        /// </summary>
        private IPart GetState_HitHarnessComponent(IGraphicalObject grafObject)
        {
            if (!(grafObject is ISchHarnessComponent harnessComponent))
            {
                return null;
            }

            // The project wrapper is disposed when the block exits, including on the early null
            // returns.
            using (var project = HighlighterBase.GetFocusedProject())
            {
                var document = project.Value.DM_GetDocumentByDocumentId(SchDocument.GetState_UniqueId());
                if (document == null)
                {
                    return null;
                }

                // The document is compiled before its components are counted and read, so the loop
                // searches the compiled model.
                document.DM_Compile();
                for (var i = 0; i < document.DM_ComponentCount(); i++)
                {
                    var component = document.DM_Components(i);

                    if (string.Equals(component.DM_SchHandle(), harnessComponent.GetState_Handle(),
                            StringComparison.OrdinalIgnoreCase))
                    {
                        return component;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Works like the component lookup, but requires an IWire and searches the compiled nets
        /// for a matching handle.
        /// </summary>
        private INet GetState_HitHarnessLine(IGraphicalObject grafObject)
        {
            if (!(grafObject is IWire wire))
            {
                return null;
            }

            using (var project = HighlighterBase.GetFocusedProject())
            {
                var document = project.Value.DM_GetDocumentByDocumentId(SchDocument.GetState_UniqueId());
                if (document == null)
                {
                    return null;
                }

                document.DM_Compile();
                for (var i = 0; i < document.DM_NetCount(); i++)
                {
                    var net = document.DM_Nets(i);
                    // Handles are compared case-insensitively, and the first net whose handle
                    // matches the wire is returned.
                    if (string.Equals(net.DM_SchHandle(), wire.GetState_Handle(), StringComparison.OrdinalIgnoreCase))
                    {
                        return net;
                    }
                }

                return null;
            }
        }
    }
}
