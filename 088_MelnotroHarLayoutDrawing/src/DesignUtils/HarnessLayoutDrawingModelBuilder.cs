/*
 * Turns schematic data objects into layout drawing design objects, each added by running a command
 * from HarnessLayoutDrawingCommandsFactory through the base ExecuteCommand. Each AddOrUpdate
 * method follows the same order: optionally delete the existing object by id, build the new one,
 * then add it. Canvas objects use DeleteObject<T> and the add-object command. Wire, splice,
 * no-connect, shield, twist and cable data instead use DeleteNonCanvasObject and the non-canvas
 * add command. The constructor gives the base an auto connector whose connections manager comes
 * from the factory, so the manager does nothing unless the drawing's owner is a layout drawing.
 */
using Melnotro.Sch.Interfaces.Objects;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Har.LayoutDrawing.DesignUtils.Factories;
using Melnotro.Har.LayoutDrawing.DesignUtils.Interfaces;
using Melnotro.Har.LayoutDrawing.Editor;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.LayoutDrawing.DesignUtils
{
	public class HarnessLayoutDrawingModelBuilder : Base.DesignUtils.HarnessDocumentModelBuilder
	{
		/// <summary>
		/// The as-cast gives null if the base document is not a HarnessLayoutDrawing.
		/// </summary>
		public new HarnessLayoutDrawing Document => base.Document as HarnessLayoutDrawing;

		public HarnessLayoutDrawingModelBuilder(HarnessLayoutDrawing layoutDrawing)
			: base(
				layoutDrawing,
				new HarnessLayoutDrawingAutoConnector(layoutDrawing,
					HarnessLayoutDrawingConnectionsArrayManagerFactory.CreateManager(layoutDrawing)))
		{
			
		}

		/// <summary>
		/// With deleteExisting true, the old object under this id is removed first, so the add that
		/// follows works as an update.
		/// </summary>
		public override void AddOrUpdateComponent(ISchDataHarnessComponent dataComponent, Layer2Id dataComponentId, bool deleteExisting)
		{
			if (deleteExisting)
			{
				DeleteObject<HarnessLayoutComponent>(dataComponentId);
			}

			// Only pins from the component's current display mode are passed on; the last
			// constructor argument is null.
			var dataPins = Base.DesignUtils.HarnessDocumentModelBuilderUtils.CollectDataPinsFromCurrentDisplayMode(dataComponent);

			var component = new HarnessLayoutComponent(dataComponentId, dataComponent, dataPins, null);

			ExecuteCommand(HarnessLayoutDrawingCommandsFactory.Instance.GetAddObjectCommand(component));
		}

		public void AddOrUpdateLayoutLabel(ISchDataHarnessLayoutLabel dataLayoutLabel, Layer2Id dataLayoutLabelId, bool deleteExisting)
		{
			if (deleteExisting)
			{
				DeleteObject<HarnessLayoutLabel>(dataLayoutLabelId);
			}

			var harnessLayoutLabel = new HarnessLayoutLabel(dataLayoutLabelId, dataLayoutLabel);
			ExecuteCommand(HarnessLayoutDrawingCommandsFactory.Instance.GetAddObjectCommand(harnessLayoutLabel));
		}

		public void AddOrUpdateConnectionPoint(ISchDataHarnessLayoutConnectionPoint dataConnectionPoint, Layer2Id dataConnectionPointId, bool deleteExisting)
		{
			if (deleteExisting)
			{
				DeleteObject<HarnessConnectionPoint>(dataConnectionPointId);
			}

			var harnessConnectionPoint = new HarnessConnectionPoint(dataConnectionPointId, dataConnectionPoint);
			ExecuteCommand(HarnessLayoutDrawingCommandsFactory.Instance.GetAddObjectCommand(harnessConnectionPoint));
		}

		/// <summary>
		/// The bundle is added only when the base junction-point lookup succeeds. If it fails after
		/// a delete, the old bundle is gone and nothing replaces it.
		/// </summary>
		public void AddOrUpdateBundle(ISchDataHarnessBundle dataBundle, Layer2Id dataBundleId, bool deleteExisting)
		{
			if (deleteExisting)
			{
				DeleteObject<HarnessBundle>(dataBundleId);
			}

			if (TryGetPointsToCreateJunctionsFrom(dataBundle, out IEnumerable<Point> junctionPoints))
			{
				// ToList materializes the junction points once, before the bundle takes them.
				var bundle = new HarnessBundle(dataBundleId, dataBundle, junctionPoints.ToList());

				ExecuteCommand(HarnessLayoutDrawingCommandsFactory.Instance.GetAddObjectCommand(bundle));
			}
		}

		public void AddOrUpdateWireData(ISchDataHarnessWireData dataWireData, Layer2Id dataWireDataId, bool deleteExisting)
		{
			if (deleteExisting)
			{
				DeleteNonCanvasObject(dataWireDataId);
			}

			var wireData = new HarnessWireData(dataWireDataId, dataWireData);

			ExecuteCommand(HarnessLayoutDrawingCommandsFactory.Instance.GetAddNonCanvasObjectCommand(wireData));
		}

		public void AddOrUpdateSpliceData(ISchDataHarnessSpliceData dataSpliceData, Layer2Id dataSpliceDataId, bool deleteExisting)
		{
			if (deleteExisting)
			{
				DeleteNonCanvasObject(dataSpliceDataId);
			}

			// Any style other than eInline builds a HarnessSpliceData with that style, and inline
			// style builds the HarnessInlineSpliceData subtype. For example, eInline data yields
			// HarnessInlineSpliceData.
			HarnessSpliceData spliceData;
			var spliceStyle = dataSpliceData.Style;
			if (spliceStyle != Rt_Schematic.THarnessSpliceStyle.eInline)
			{
				spliceData = new HarnessSpliceData(dataSpliceDataId, dataSpliceData, spliceStyle);
			}
			else
			{
				spliceData = new HarnessInlineSpliceData(dataSpliceDataId, dataSpliceData);
			}

			ExecuteCommand(HarnessLayoutDrawingCommandsFactory.Instance.GetAddNonCanvasObjectCommand(spliceData));
		}

		public void AddOrUpdateNoConnectData(ISchDataHarnessNoConnectData dataNoConnectData, Layer2Id dataNoConnectDataId, bool deleteExisting)
		{
			if (deleteExisting)
			{
				DeleteNonCanvasObject(dataNoConnectDataId);
			}

			var noConnectData = new HarnessNoConnectData(dataNoConnectDataId, dataNoConnectData);

			ExecuteCommand(HarnessLayoutDrawingCommandsFactory.Instance.GetAddNonCanvasObjectCommand(noConnectData));
		}

		public void AddOrUpdateShieldData(ISchDataHarnessShieldData dataShieldData, Layer2Id dataShieldDataId, bool deleteExisting)
		{
			if (deleteExisting)
			{
				DeleteNonCanvasObject(dataShieldDataId);
			}

			HarnessShieldData shieldData;
			// Only eShieldWithConnection picks the HarnessShieldWithConnectionData subtype; every
			// other style gives plain HarnessShieldData.
			if (dataShieldData.Style == Rt_Schematic.THarnessShieldStyle.eShieldWithConnection)
			{
				shieldData = new HarnessShieldWithConnectionData(dataShieldDataId, dataShieldData);
			}
			else
			{
				shieldData = new HarnessShieldData(dataShieldDataId, dataShieldData);
			}

			ExecuteCommand(HarnessLayoutDrawingCommandsFactory.Instance.GetAddNonCanvasObjectCommand(shieldData));
		}

		public void AddOrUpdateTwistData(ISchDataHarnessTwistData dataTwistData, Layer2Id dataTwistDataId, bool deleteExisting)
		{
			if (deleteExisting)
			{
				DeleteNonCanvasObject(dataTwistDataId);
			}

			var twistData = new HarnessTwistData(dataTwistDataId, dataTwistData);

			ExecuteCommand(HarnessLayoutDrawingCommandsFactory.Instance.GetAddNonCanvasObjectCommand(twistData));
		}

		public void AddOrUpdateCableData(ISchDataHarnessCableData dataCableData, Layer2Id dataCableDataId, bool deleteExisting)
		{
			if (deleteExisting)
			{
				DeleteNonCanvasObject(dataCableDataId);
			}

			var cableData = new HarnessCableData(dataCableDataId, dataCableData);

			ExecuteCommand(HarnessLayoutDrawingCommandsFactory.Instance.GetAddNonCanvasObjectCommand(cableData));
		}

		public void AddOrUpdateLayoutCovering(ISchDataHarnessLayoutCovering dataLayoutCovering, Layer2Id dataLayoutCoveringId, bool deleteExisting)
		{
			if (deleteExisting)
			{
				DeleteObject<HarnessLayoutCovering>(dataLayoutCoveringId);
			}

			var harnessLayoutCovering = new HarnessLayoutCovering(dataLayoutCoveringId, dataLayoutCovering);

			ExecuteCommand(HarnessLayoutDrawingCommandsFactory.Instance.GetAddObjectCommand(harnessLayoutCovering));
		}

		public void AddOrUpdateTextFrame(ISchDataTextFrame dataTextFrame, Layer2Id dataTextFrameId, bool deleteExisting)
		{
			if (deleteExisting)
			{
				// The delete targets the base text-frame type while the added object is
				// HarnessLayoutTextFrame; the note method does the same with HarnessNoteBase.
				DeleteObject<Base.Design.HarnessTextFrameBase>(dataTextFrameId);
			}

			var textFrame = new HarnessLayoutTextFrame(dataTextFrameId, dataTextFrame);

			ExecuteCommand(HarnessLayoutDrawingCommandsFactory.Instance.GetAddObjectCommand(textFrame));
		}

		public void AddOrUpdateNote(ISchDataNote dataNote, Layer2Id dataNoteId, bool deleteExisting)
		{
			if (deleteExisting)
			{
				DeleteObject<Base.Design.HarnessNoteBase>(dataNoteId);
			}

			var noteLayout = new HarnessLayoutNote(dataNoteId, dataNote);

			ExecuteCommand(HarnessLayoutDrawingCommandsFactory.Instance.GetAddObjectCommand(noteLayout));
		}

		/// <summary>
		/// Disconnect and delete commands built from a runtime type come from the layout drawing's
		/// command factory.
		/// </summary>
		protected override DisconnectObjectCommand GetDisconnectObjectCommand(System.Type placeableObjectType, Layer2Id placeableObjectId)
		{
			return HarnessLayoutDrawingCommandsFactory.Instance.GetDisconnectObjectCommand(placeableObjectType, placeableObjectId);
		}

		/// <summary>
		/// Builds the delete command for type T and runs it at once.
		/// </summary>
		public override void DeleteObject<T>(Layer2Id dataObjectId)
		{
			ExecuteCommand(HarnessLayoutDrawingCommandsFactory.Instance.GetDeleteObjectCommand<T>(dataObjectId));
		}

		protected override DeleteObjectCommand GetDeleteObjectCommand(System.Type placeableObjectType, Layer2Id placeableObjectId)
		{
			return HarnessLayoutDrawingCommandsFactory.Instance.GetDeleteObjectCommand(placeableObjectType, placeableObjectId);
		}

		public override void DeleteNonCanvasObject(Layer2Id dataObjectId)
		{
			ExecuteCommand(HarnessLayoutDrawingCommandsFactory.Instance.GetDeleteNonCanvasObjectCommand(dataObjectId));
		}

		/// <summary>
		/// Does nothing in this builder, and ResetCachedLayer1Data below does nothing either.
		/// </summary>
		protected override void CollectObjects()
		{
			
		}

		protected override void ResetCachedLayer1Data()
		{
			
		}
	}
}
