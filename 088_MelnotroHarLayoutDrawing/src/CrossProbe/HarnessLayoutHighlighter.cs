/*
 * Links data-model objects and graphical objects on the layout sheet in both directions.
 * GetGraphicalObject decodes the data object's handle into an id and sends parts and net items to
 * TryFindOriginalObjects and nets to TryFindHarnessBundles. Both searches iterate SchDocument and
 * fill the caller's list. GetState_HitDMObject goes the other way: it compiles the logical
 * document whose id matches SchDocument and compares handles to find the matching component or
 * net. Hitting a component also loads the wiring diagram documents of the project that contain
 * that component.
 */
using System.Collections.Generic;
using Melnotro.Har.Base.CrossProbe;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.ServerDocument;
using RT_Workspace;
using SCHInterfaces;
using Rt_Schematic;
using RT_SchDataModel;

namespace Melnotro.Har.LayoutDrawing.CrossProbe
{
	public class HarnessLayoutHighlighter : HarnessHighlighterBase
	{
		public HarnessLayoutHighlighter(IHighlightedDocument document, IHarnessCoreHelper harnessHelper, Sch.Interfaces.Compilation.IHarnessExtendedDataProvider extendedDataProvider)
			: base(document, harnessHelper, extendedDataProvider)
		{
		}

		/// <summary>
		/// The list comes back empty when the handle can't be decoded or the object is not a part,
		/// net item or net. Only the second decoded value is used.
		/// </summary>
		protected override List<IGraphicalObject> GetGraphicalObject(ISCH_DocumentInterface schServerDocument, IDMObject dmObject)
		{
			var result = new List<IGraphicalObject>();
			// The returned list is always new and empty here, which the Count checks in both
			// search helpers depend on.
			if (!SchDataUtils.DecodeHandle(dmObject.DM_SchHandle(), out _, out var id)) return result;
			if (dmObject is IPart)
			{
				TryFindOriginalObjects(id, result);
			}
			else if (dmObject is INetItem)
			{
				TryFindOriginalObjects(id, result);
			}
			else if (dmObject is INet)
			{
				TryFindHarnessBundles(id, result);
			}

			return result;
		}

		/// <summary>
		/// Runs in two stages. The first wire data whose origin id equals objectId contributes all
		/// of its bundles. Only if that adds nothing are harness lines scanned, and the first one
		/// whose container id matches is added.
		/// </summary>
		private void TryFindHarnessBundles(string objectId, List<IGraphicalObject> result)
		{
			foreach (ISchHarnessWireData wire in SchIterator.GetObjects<ISchHarnessWireData>(SchDocument,
				TLookupDepth.eLookupSelf, TObjectId.eHarnessWireData))
			{
				if (wire.GetSchDataObject() is not ISchDataContainer dataObj)
				{
					continue;
				}

				// string.Equals is ordinal and case-sensitive, and it accepts null on either side.
				if (!string.Equals(dataObj.WiringDiagramOriginUniqueId, objectId))
				{
					continue;
				}

				// The bundle count and the GetBundle method are passed to ListUtils.GetObjects,
				// and every object it returns is appended.
				var bundleSubLineContent = ExtendedDataProvider.GetBundleSubLineContent(wire);
				result.AddRange(ListUtils.GetObjects(bundleSubLineContent.GetBundlesCount(),
					bundleSubLineContent.GetBundle));

				// Stops at the first matching wire, so later wires with the same origin contribute
				// nothing, even if that wire had zero bundles.
				break;
			}

			// An empty result here means no wire matched or the match had no bundles, so the scan
			// falls back to harness lines.
			if (result.Count > 0)
			{
				return;
			}

			foreach (ISchHarnessBundle bundle in SchIterator.GetObjects<ISchHarnessBundle>(SchDocument,
				TLookupDepth.eLookupSelf, TObjectId.eHarnessLine))
			{
				if (bundle.GetSchDataObject() is not ISchDataContainer dataObj)
				{
					continue;
				}

				if (!GetWiringDiagramOriginUniqueIdOrContainerUniqueId(dataObj).Equals(objectId))
				{
					continue;
				}

				result.Add(bundle);
				return;
			}
		}

		/// <summary>
		/// Adds the first spatial object whose data container id matches. Otherwise it asks the
		/// document to resolve objectId as an IGraphicalObject and adds the out value only when it
		/// has that type.
		/// </summary>
		private void TryFindOriginalObjects(string objectId, List<IGraphicalObject> result)
		{
			foreach (var graphicalObject in SchIterator.GetObjects<IGraphicalObject>(SchDocument,
				TLookupDepth.eLookupSelf, SchDataConsts.SpatialObjectSet))
			{
				if (graphicalObject.GetSchDataObject() is not ISchDataContainer dataObj)
				{
					continue;
				}

				if (!GetWiringDiagramOriginUniqueIdOrContainerUniqueId(dataObj).Equals(objectId))
				{
					continue;
				}

				result.Add(graphicalObject);
				break;
			}

			if (result.Count > 0)
			{
				return;
			}

			// The return value is ignored; only the out container is checked.
			SchDocument.SupportsObject(objectId, typeof(IGraphicalObject).GUID,
				out SCHInterfaces.IBasicContainer graphicalObjectBasicContainer);

			if (graphicalObjectBasicContainer is IGraphicalObject supportedObject)
			{
				result.Add(supportedObject);
			}
		}

		/// <summary>
		/// Returns null for null input and for any object id other than harness component or
		/// harness line.
		/// </summary>
		protected override IDMObject GetState_HitDMObject(IGraphicalObject graphicalObject, bool getNetsForWires,
			bool askUser)
		{
			if (graphicalObject == null)
			{
				return null;
			}

			switch (graphicalObject.GetState_ObjectId())
			{
				case (TObjectId.eHarnessComponent):
					return GetState_HitHarnessComponent(graphicalObject);
				case (TObjectId.eHarnessLine):
					return GetState_HitHarnessLine(graphicalObject);
			}

			return null;
		}

		/// <summary>
		/// Compiles the document, then decodes each component's handle. The document is loaded at
		/// the first component whose decoded id equals uniqueId, ordinal and case-sensitive;
		/// components whose handle fails to decode are skipped.
		/// </summary>
		private void LoadDocumentIfContainsComponentId(IDocument logicalDoc, string uniqueId)
		{
			logicalDoc.DM_Compile();

			for (int i = 0; i < logicalDoc.DM_ComponentCount(); i++)
			{
				IComponent component = logicalDoc.DM_Components(i);
				bool success = SchDataUtils.DecodeHandle(component.DM_SchHandle(), out var dataObjectId, out var componentId);

				if (!success)
				{
					continue;
				}

				if (!string.Equals(uniqueId, componentId))
				{
					continue;
				}

				logicalDoc.DM_LoadDocument();

				return;
			}
		}

		/// <summary>
		/// Only logical documents of the wiring diagram kind are checked. The using block disposes
		/// the focused-project wrapper after the loop.
		/// </summary>
		private void LoadWiringDocumentsHavingComponent(string uniqueId)
		{
			using (var project = HighlighterBase.GetFocusedProject())
			{
				int count = project.Value.DM_LogicalDocumentCount();
				for (int i = 0; i < count; i++)
				{
					var logicalDoc = project.Value.DM_LogicalDocuments(i);
					if (logicalDoc.DM_ObjectKind() != TWorkspaceObjectId.eIdDocumentHarnessWiringDiagram)
					{
						continue;
					}

					LoadDocumentIfContainsComponentId(logicalDoc, uniqueId);
				}
			}
		}

		/// <summary>
		/// Returns the compiled component whose handle equals the harness component's handle,
		/// ignoring case. Returns null if the graphic is not a harness component, SchDocument has
		/// no logical document or nothing matches.
		/// </summary>
		private IPart GetState_HitHarnessComponent(IGraphicalObject grafObject)
		{
			if (grafObject is not ISchHarnessComponent component)
			{
				return null;
			}

			using (var project = HighlighterBase.GetFocusedProject())
			{
				IDocument doc = project.Value.DM_GetDocumentByDocumentId(SchDocument.GetState_UniqueId());
				if (doc == null)
				{
					return null;
				}

				doc.DM_Compile();
				var count = doc.DM_ComponentCount();
				for (var i = 0; i != count; ++i)
				{
					IComponent logicalDocComponent = doc.DM_Components(i);
					if (string.Equals(logicalDocComponent.DM_SchHandle(), component.GetState_Handle(),
						System.StringComparison.OrdinalIgnoreCase))
					{
						// Wiring documents are loaded before returning, but only when the data
						// object is a container.
						if (grafObject.GetSchDataObject() is ISchDataContainer dataContainer)
						{
							LoadWiringDocumentsHavingComponent(dataContainer.WiringDiagramOriginUniqueId);
						}

						return logicalDocComponent;
					}
				}

				return null;
			}
		}

		/// <summary>
		/// Same lookup as for components but over nets and wire handles, with no documents loaded.
		/// </summary>
		private INet GetState_HitHarnessLine(IGraphicalObject grafObject)
		{
			if (grafObject is not IWire wire)
			{
				return null;
			}

			using (var project = HighlighterBase.GetFocusedProject())
			{
				IDocument doc = project.Value.DM_GetDocumentByDocumentId(SchDocument.GetState_UniqueId());
				if (doc == null)
				{
					return null;
				}

				doc.DM_Compile();
				var count = doc.DM_NetCount();
				for (var i = 0; i != count; ++i)
				{
					INet logicalDocNet = doc.DM_Nets(i);
					if (string.Equals(logicalDocNet.DM_SchHandle(), wire.GetState_Handle(),
						System.StringComparison.OrdinalIgnoreCase))
					{
						return logicalDocNet;
					}
				}

				return null;
			}
		}
	}
}
