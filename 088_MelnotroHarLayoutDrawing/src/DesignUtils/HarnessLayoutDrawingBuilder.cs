/*
 * Turns change notifications from a harness layout drawing's data layer into updates of its object
 * model, routing each data object by its type tag to the matching add, update or delete call on a
 * HarnessLayoutDrawingModelBuilder. Create wraps an existing drawing, while CreateModelBuilder
 * builds a fresh drawing from the data when the base class asks for one. Before objects are
 * processed, coverings are refreshed through the covering updater. Lines, groups, designators and
 * bus entries have no model object of their own here; instead their owning container or component
 * is refreshed. Deleting a bundle also strips it from each wire and cable routed through it.
 */
namespace Melnotro.Har.LayoutDrawing.DesignUtils
{
	using Base.DesignUtils;
	using global::System.Collections.Generic;
	using global::System.Linq;

	using Melnotro.Sch.Layer2Base.Design;
	using Melnotro.Sch.Layer2Base.DesignUtils;
	using Melnotro.Sch.Layer2Base.Interfaces;
	using Melnotro.Sch.Interfaces.Design;
	using Melnotro.Sch.Interfaces.Objects;
	using Melnotro.Sch.Interfaces.Objects.Harness;
	using LayoutDrawing.Design;
	using LayoutDrawing.Utils;
	using NLog;
	using RT_SchDataModel;
	using TObjectId = Rt_Schematic.TObjectId;


	/// <summary>
	/// Harness Layout Drawing builder.
	/// Constructs Harness Layout Drawing object model from given Harness Layout Drawing data.
	/// </summary>
	public class HarnessLayoutDrawingBuilder : HarnessDocumentBuilder
	{
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Hides the base ModelBuilder with the concrete type through `as`, which yields null if
		/// the base holds any other model builder type, so every call below depends on Create or
		/// CreateModelBuilder having supplied a HarnessLayoutDrawingModelBuilder.
		/// </summary>
		public new HarnessLayoutDrawingModelBuilder ModelBuilder => base.ModelBuilder as HarnessLayoutDrawingModelBuilder;
		private ISchDataHarnessLayoutDrawing DataLayoutDrawing { get; }

		/// <summary>
		/// One updater per builder, used only from BeforeProcessObjects.
		/// </summary>
		private readonly HarnessLayoutCoveringUpdater harnessLayoutCoveringUpdater = new HarnessLayoutCoveringUpdater();

		/// <summary>
		/// Initializes an instance of the <see cref="HarnessLayoutDrawingBuilder"/> class.
		/// Having the data of schematic drawing given - constructs the object model.
		/// </summary>
		/// <param name="dataLayoutDrawing"></param>
		public HarnessLayoutDrawingBuilder(ISchDataHarnessLayoutDrawing dataLayoutDrawing)
		{
			DataLayoutDrawing = dataLayoutDrawing;
		}

		/// <summary>
		/// Creates, configures and builds <see cref="HarnessLayoutDrawingBuilder"/> for the given <see cref="HarnessLayoutDrawing"/>
		/// </summary>
		public static HarnessLayoutDrawingBuilder Create(HarnessLayoutDrawing layoutDrawing)
		{
			// The builder reads from the drawing's own data object, and Build gets a model builder
			// around that same drawing, so the model is filled into the existing drawing rather
			// than a new one.
			var builder = new HarnessLayoutDrawingBuilder(layoutDrawing.DataObject);
			builder.Build(new HarnessLayoutDrawingModelBuilder(layoutDrawing));
			return builder;
		}

		protected override HarnessDocumentModelBuilder CreateModelBuilder(
			string documentFilePath,
			IIdGenerator idGenerator,
			HarnessDocumentState documentState)
		{
			// The new drawing's id comes from the data drawing's unique id, so model and data
			// share one identity; State is set by the initializer once the drawing is constructed.
			return new HarnessLayoutDrawingModelBuilder(
				new HarnessLayoutDrawing(
					new Layer2Id(DataLayoutDrawing.GetUniqueId()),
					DataLayoutDrawing,
					idGenerator,
					documentFilePath)
				{
					State = documentState
				})
			;
		}

		protected override ProcessAction CreateWholeDocumentScopeProcessAction()
		{
			// The whole-document action is scoped to the data drawing itself.
			return new ProcessAction(DataLayoutDrawing);
		}

		protected override bool IsObjectTypeSupported(TObjectId dataObjectType)
		{
			// Only types listed in IgnoredObjectsTypes are rejected; any other type is accepted,
			// so a type absent from that set and from the switches below reaches their default
			// branch and is logged as an error.
			return !HarnessLayoutDrawingModelConsts.IgnoredObjectsTypes.Contains(dataObjectType);
		}

		public override void BeforeProcessObjects(ProcessAction processAction)
		{
			// Refreshes coverings against the current document before any object of the action is
			// handled.
			harnessLayoutCoveringUpdater.Update(processAction, GetDocument());
		}

		protected override void AddOrUpdateObject(
			ISchDataObject dataObject,
			TObjectId dataObjectType,
			Layer2Id dataObjectId,
			bool deleteExisting)
		{
			// Each case checks the data object against the interface for its tag; if the check
			// fails the object is skipped with no log entry. deleteExisting is passed through
			// unchanged and also picks the verb of the error message: true logs "Update", false
			// logs "Addition".
			switch (dataObjectType)
			{
				case TObjectId.eHarnessLayoutDrawing:
					if (dataObject is ISchDataHarnessLayoutDrawing dataLayoutDrawing)
					{
						ModelBuilder.UpdateDocument(dataLayoutDrawing);
					}

					break;

				case TObjectId.eHarnessComponent:
					if (dataObject is ISchDataHarnessComponent dataComponent)
					{
						ModelBuilder.AddOrUpdateComponent(dataComponent, dataObjectId, deleteExisting);
					}

					break;

				case TObjectId.eHarnessLayoutLabel:
					if (dataObject is ISchDataHarnessLayoutLabel dataLayoutLabel)
					{
						ModelBuilder.AddOrUpdateLayoutLabel(dataLayoutLabel, dataObjectId, deleteExisting);
					}

					break;

				case TObjectId.eHarnessLayoutConnectionPoint:
					if (dataObject is ISchDataHarnessLayoutConnectionPoint dataConnectionPoint)
					{
						ModelBuilder.AddOrUpdateConnectionPoint(dataConnectionPoint, dataObjectId, deleteExisting);
					}

					break;

				case TObjectId.eHarnessBundle:
					if (dataObject is ISchDataHarnessBundle dataBundle)
					{
						ModelBuilder.AddOrUpdateBundle(dataBundle, dataObjectId, deleteExisting);
					}

					break;

				case TObjectId.eHarnessBundleBusEntry:
					// A bus entry is not added itself; its owning component is refreshed instead.
					UpdateOwnerComponent(dataObject);
					break;

				case TObjectId.eHarnessWireData:
					if (dataObject is ISchDataHarnessWireData dataWireData)
					{
						ModelBuilder.AddOrUpdateWireData(dataWireData, dataObjectId, deleteExisting);
					}

					break;

				case TObjectId.eHarnessSpliceData:
					if (dataObject is ISchDataHarnessSpliceData dataSpliceData)
					{
						ModelBuilder.AddOrUpdateSpliceData(dataSpliceData, dataObjectId, deleteExisting);
					}
					break;

				case TObjectId.eHarnessNoConnectData:
					if (dataObject is ISchDataHarnessNoConnectData dataNoConnectData)
					{
						ModelBuilder.AddOrUpdateNoConnectData(dataNoConnectData, dataObjectId, deleteExisting);
					}
					break;

				case TObjectId.eHarnessShieldData:
					if (dataObject is ISchDataHarnessShieldData dataShieldData)
					{
						ModelBuilder.AddOrUpdateShieldData(dataShieldData, dataObjectId, deleteExisting);
					}

					break;

				case TObjectId.eHarnessTwistData:
					if (dataObject is ISchDataHarnessTwistData dataTwistData)
					{
						ModelBuilder.AddOrUpdateTwistData(dataTwistData, dataObjectId, deleteExisting);
					}

					break;

				case TObjectId.eHarnessCableData:
					if (dataObject is ISchDataHarnessCableData dataHarnessCableData)
					{
						ModelBuilder.AddOrUpdateCableData(dataHarnessCableData, dataObjectId, deleteExisting);
					}
					break;

				case TObjectId.eTextFrame:
					if (dataObject is ISchDataTextFrame dataTextFrame)
					{
						ModelBuilder.AddOrUpdateTextFrame(dataTextFrame, dataObjectId, deleteExisting);
					}
					break;

				case TObjectId.eNote:
					if (dataObject is ISchDataNote dataNote)
					{
						ModelBuilder.AddOrUpdateNote(dataNote, dataObjectId, deleteExisting);
					}
					break;

				case TObjectId.eHarnessCovering:
					if (dataObject is ISchDataHarnessLayoutCovering dataLayoutCovering)
					{
						ModelBuilder.AddOrUpdateLayoutCovering(dataLayoutCovering, dataObjectId, deleteExisting);
					}
					break;

				// Lines and groups are not added themselves; whichever container owns them is
				// rebuilt.
				case TObjectId.eHarnessLine:
				case TObjectId.eGroup:
					UpdateOwnerContainer(dataObject);
					break;

				case TObjectId.eDesignator:
					UpdateOwnerComponent(dataObject);
					break;

				default:
					Logger.Error("{0} of {1} is impossible in the context of Harness Layout Drawing.",
						deleteExisting ? "Update" : "Addition",
						dataObjectType);
					break;
			}
		}

		protected override void DeleteObject(ISchDataObject dataObject, TObjectId dataObjectType, Layer2Id dataObjectId)
		{
			// Canvas objects are removed by their model type, while wire, splice, no-connect,
			// shield, twist and cable data are removed through DeleteNonCanvasObject since they
			// have no canvas presence.
			switch (dataObjectType)
			{
				case TObjectId.eHarnessComponent:
					ModelBuilder.DeleteObject<HarnessLayoutComponent>(dataObjectId);
					break;

				case TObjectId.eHarnessLayoutLabel:
					ModelBuilder.DeleteObject<HarnessLayoutLabel>(dataObjectId);
					break;

				case TObjectId.eHarnessLayoutConnectionPoint:
					ModelBuilder.DeleteObject<HarnessConnectionPoint>(dataObjectId);
					break;

				case TObjectId.eHarnessBundle:
					ModelBuilder.DeleteObject<HarnessBundle>(dataObjectId);
					// After the bundle is gone, wires and cables that listed it are rebuilt so
					// their routing no longer names it; wires are handled before cables.
					UpdateAssignedWiresData(dataObjectId);
					UpdateAssignedCablesData(dataObjectId);
					break;

				case TObjectId.eHarnessBundleBusEntry:
					UpdateOwnerComponent(dataObject);
					break;

				case TObjectId.eHarnessWireData:
				case TObjectId.eHarnessSpliceData:
				case TObjectId.eHarnessNoConnectData:
				case TObjectId.eHarnessShieldData:
				case TObjectId.eHarnessTwistData:
				case TObjectId.eHarnessCableData:
					ModelBuilder.DeleteNonCanvasObject(dataObjectId);
					break;

				// A deleted group refreshes its owner, whereas a deleted line falls to the empty
				// case below and changes nothing.
				case TObjectId.eGroup:
					UpdateOwnerContainer(dataObject);
					break;

				case TObjectId.eDesignator:
					UpdateOwnerComponent(dataObject);
					break;

				case TObjectId.eHarnessCovering:
					ModelBuilder.DeleteObject<HarnessLayoutCovering>(dataObjectId);
					break;

				case TObjectId.eHarnessLine:
				case TObjectId.eHarnessLayoutDrawing:
					break;

				default:
					Logger.Error("Deletion of {0} is impossible in the context of Harness Layout Drawing.", dataObjectType);
					break;
			}
		}

		/// <summary>
		/// For a label, bundle, covering or connection point owner, the owner's id is registered
		/// for auto-connect and the owner is rebuilt with deleteExisting true, replacing its model
		/// object. Any other owner, including a null one, which no type pattern matches, falls back
		/// to refreshing the owner component of the original object.
		/// </summary>
		protected void UpdateOwnerContainer(ISchDataObject dataObject)
		{
			ISchDataObject ownerContainer = dataObject.GetOwnerContainer();

			switch (ownerContainer)
			{
				case ISchDataHarnessLayoutLabel dataLayoutLabel:
					Layer2Id layoutLabelId = new Layer2Id(dataLayoutLabel.GetUniqueId());
					ModelBuilder.RegisterAutoConnectObjectId(layoutLabelId);
					ModelBuilder.AddOrUpdateLayoutLabel(dataLayoutLabel, layoutLabelId, deleteExisting: true);
					break;

				case ISchDataHarnessBundle dataBundle:
					Layer2Id bundleId = new Layer2Id(dataBundle.GetUniqueId());
					ModelBuilder.RegisterAutoConnectObjectId(bundleId);
					ModelBuilder.AddOrUpdateBundle(dataBundle, bundleId, deleteExisting: true);
					break;

				case ISchDataHarnessLayoutCovering dataHarnessLayoutCovering:
					Layer2Id layoutCoveringId = new Layer2Id(dataHarnessLayoutCovering.GetUniqueId());
					ModelBuilder.RegisterAutoConnectObjectId(layoutCoveringId);
					ModelBuilder.AddOrUpdateLayoutCovering(dataHarnessLayoutCovering, layoutCoveringId, deleteExisting: true);
					break;

				case ISchDataHarnessLayoutConnectionPoint dataHarnessLayoutConnectionPoint:
					Layer2Id harnessLayoutConnectionPointId = new Layer2Id(dataHarnessLayoutConnectionPoint.GetUniqueId());
					ModelBuilder.RegisterAutoConnectObjectId(harnessLayoutConnectionPointId);
					ModelBuilder.AddOrUpdateConnectionPoint(dataHarnessLayoutConnectionPoint, harnessLayoutConnectionPointId, deleteExisting: true);
					break;

				default:
					UpdateOwnerComponent(dataObject);
					break;
			}
		}

		private void UpdateAssignedWiresData(Layer2Id dataObjectId)
		{
			// Scans every wire data in the document for ones whose BundlesToGoThroughIds holds the
			// deleted bundle id, removes that id from the data object by its string form, then
			// registers the wire for auto-connect and rebuilds it. For example, a wire routed
			// through bundles B1 and B2 is rebuilt after B1's deletion with B1 removed from its
			// data, while a wire through only B2 is left untouched.
			foreach (HarnessWireData wireData in GetDocument().GetCoreNonCanvasObjectsByType<HarnessWireData>()
				.Where(wireData => wireData.BundlesToGoThroughIds.Contains(dataObjectId)))
			{
				ISchDataHarnessWireData dataWireData = wireData.DataObject;
				Layer2Id wireDataId = wireData.Id;
				dataWireData.RemoveBundleToGoThroughUniqueId(dataObjectId.ToString());

				ModelBuilder.RegisterAutoConnectObjectId(wireDataId);
				ModelBuilder.AddOrUpdateWireData(dataWireData, wireDataId, deleteExisting: true);
			}
		}

		private void UpdateAssignedCablesData(Layer2Id dataObjectId)
		{
			// Same pass as for wires, repeated for cable data because cables are a separate model
			// type with their own bundle list.
			foreach (HarnessCableData cableData in GetDocument().GetCoreNonCanvasObjectsByType<HarnessCableData>()
				.Where(cableData => cableData.BundlesToGoThroughIds.Contains(dataObjectId)))
			{
				ISchDataHarnessCableData dataCableData = cableData.DataObject;
				Layer2Id cableDataId = cableData.Id;
				dataCableData.RemoveBundleToGoThroughUniqueId(dataObjectId.ToString());

				ModelBuilder.RegisterAutoConnectObjectId(cableDataId);
				ModelBuilder.AddOrUpdateCableData(dataCableData, cableDataId, deleteExisting: true);
			}
		}
	}
}
