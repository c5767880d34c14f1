/*
 * Converts an open PCB board into a PcbDocument DTO tree. Export starts at ProcessPcbDocument,
 * which first builds the Board (outline, cut-out polygon and ordered layer list). It then walks
 * every board object and sends each kind to its Process* converter. Nets and components pull their
 * own tracks, arcs, text and fills through ProcessGroupObject, so the main loop skips those child
 * objects. Every graphite polygon read through ProcessGraphitePoly registers its triangle index
 * list in the shared indicesManager. AddPolygonVertices copies those lists into the document only
 * after iteration ends.
 */
using System.Collections.Generic;
using System.Linq;
using ExportProject.PCB.Dto;
using ExportProject.PCB.Dto.Graphite;
using ExportProject.Sch.Dto;
using ExportProject.Utils;
using PCB;
using LayerUtils = ExportProject.Utils.LayerUtils;
using Logger = ExportProject.Utils.Logger;
using Point2d = ExportProject.PCB.Dto.Point2d;
using Region = ExportProject.PCB.Dto.Region;
using Text = ExportProject.PCB.Dto.Text;

namespace ExportProject.PCB;

using TObjectId = RT_PCB.TObjectId;
using TObjectSet = global::PCB.TObjectSet;

/// <summary>
/// Holds the PCB services used while building geometry, parameters and layer colours, plus a
/// per-instance index registry filled during export.
/// </summary>
public class PCBExporter
{
	/// <summary>
	/// Layer-set names exactly as the board's layer set manager reports them; ExportLayers looks
	/// the four sets up with these keys, and a missing set makes the dictionary indexer throw.
	/// </summary>
	private const string SignalLayersIdentifier = "&Signal Layers";
	private const string PlaneLayersIdentifier = "&Plane Layers";
	private const string MechanicalLayersIdentifier = "&Mechanical Layers";
	private const string NonSignalLayersIdentifier = "&NonSignal Layers";
	/// <summary>
	/// Layer variants above this value are treated as custom layers, which take their Id from the
	/// v7 layer's Species and their colour from system options instead of the board.
	/// </summary>
	private const int MaxLayerId = 82;
	/// <summary>
	/// Layer variant removed from the signal-layer list before it is added to the board.
	/// </summary>
	private const int MultiLayerVariant = 74;
	/// <summary>
	/// Builds per-layer geometry for regions, text and the board outline; ProcessBoard receives the
	/// same instance as a parameter.
	/// </summary>
	private readonly IPCB_GeometryMaker geometryMaker;
	private readonly IPCB_ParametersFactory parametersFactory;
	private readonly IPCB_SystemOptions systemOptions;

	public PCBExporter(
		IPCB_GeometryMaker geometryMaker,
		IPCB_ParametersFactory parametersFactory,
		IPCB_SystemOptions systemOptions
	)
	{
		this.geometryMaker = geometryMaker;
		this.parametersFactory = parametersFactory;
		this.systemOptions = systemOptions;
	}

	/// <summary>
	/// Entry point; returns null when board is null, as ProcessPcbDocument does.
	/// </summary>
	public PcbDocument Export(IPCB_Board board)
	{
		// Collects progress notes for ProcessPcbDocument; the list is discarded once the call
		// returns.
		var report = new List<string>();
		return ProcessPcbDocument(board, report);
	}

	/// <summary>
	/// Appends one graphite polygon of layerData to region: its cap (triangle) indices, then one
	/// contour of its vertices shifted into board coordinates.
	/// </summary>
	private void ProcessGraphitePoly(bool cutOut, IPCB_GeometryLayerData layerData, int polygonIndex, Region region)
	{
		// Only cpp, minX and maxY of these outputs are used below; the rest are needed to satisfy
		// the out-parameter signature.
		layerData.Poly(
			cutOut,
			polygonIndex,
			out var cpp,
			out var bIsClosed,
			out var bIsSplitted,
			out var originX,
			out var originY,
			out var minX,
			out var minY,
			out var maxX,
			out var maxY,
			out var areaX2,
			out var perimeter,
			out var reserved,
			out var idxBegin,
			out var idxEnd,
			out var colorId
		);

		// When no polygon data comes back, nothing is appended to the region, but the index
		// registration below still runs.
		if (cpp != null)
		{
			// Cap indices are added to the region's Indices list in order, and that list is what
			// gets registered with indicesManager.
			var indexCount = cpp.CapIndexCount();

			for (var idx = 0; idx < indexCount; idx++)
			{
				var indice = cpp.GetCapIndex(idx);
				region.AddIndice(indice);
			}

			// All vertices of this polygon go into one new contour, so a region built from several
			// polygons holds one contour per polygon.
			var contour = new Contour();
			var vertexCount = cpp.VertexCount();

			for (var idx = 0; idx < vertexCount; idx++)
			{
				var vertexX = -1f;
				var vertexY = -1f;
				cpp.GetVertex(idx, out vertexX, out vertexY);

				// Vertices are stored relative to the polygon's min X and max Y. For example,
				// vertex (10.7, -5) with minX 1000 and maxY 2000 becomes (1010.7, 1995) and is
				// truncated to (1010, 1995).
				vertexX += minX;
				vertexY += maxY;

				contour.AddPoint(new Point2d
					{
						X = (int)vertexX,
						Y = (int)vertexY
					}
				);
			}

			region.AddContour(contour);
		}

		// Stores on the region the id that indicesManager returns for its accumulated index list;
		// AddPolygonVertices later writes every id-to-indices pair into the document.
		region.IndicesCollectionId = indicesManager.AddIfUnique(region.Indices);
	}

	/// <summary>
	/// Fills board.Layers in this order: signal and plane layers sorted by physical stack position,
	/// then mechanical, then non-signal layers. Afterwards each board layer gets short, medium and
	/// long display names.
	/// </summary>
	private void ExportLayers(IPCB_Board pcbBoard, Board board)
	{
		// The layer set manager is only reachable through the IPCB_Board4 interface, so the board
		// must implement it or the cast throws.
		var pcbBoardLayerSetManager = ((PCBInterfaces.IPCB_Board4)pcbBoard).GetState_BoardLayerSetManager();
		var layerSetToLayers = new Dictionary<string, List<Layer>>();

		var size = pcbBoardLayerSetManager.GetState_Count();

		for (var index = 0; index < size; index++)
		{
			var layerSet = pcbBoardLayerSetManager.GetState_LayerSetByIndex(index);
			var name = layerSet.GetName();

			// Only the first layer set with a given name is kept; later sets with the same name
			// are logged and skipped.
			if (layerSetToLayers.ContainsKey(name))
			{
				Logger.Debug("Rejecting duplicated layer set: " + name);
				continue;
			}

			var layerIterator = layerSet.GetLayers().LayerIterator();
			var layers = new List<Layer>();

			while (layerIterator.Next())
			{
				var v7Layer = layerIterator.Layer();
				var layerName = pcbBoard.LayerName(v7Layer);

				// A layer is dropped only when both of these fields are nonzero; in every other
				// case its v6 id is used below.
				if (v7Layer.DEBUGV6LAYERVALIDIFZERO1 != 0 && v7Layer.DEBUGV6LAYERVALIDIFZERO2 != 0)
				{
					Logger.Debug("Rejecting unusable layer: " + layerName);
					continue;
				}

				var v6Layer = v7Layer.DEBUGV6LAYER;
				var layerVariant = (int)v6Layer;
				// For example, a variant of 90 exceeds MaxLayerId (82), so the layer is custom:
				// its Id becomes v7Layer.Species and its colour comes from systemOptions. A
				// variant of 1 keeps Id 1 and takes its colour from the board.
				var isCustomLayer = layerVariant > MaxLayerId;

				layers.Add(new Layer
						{
							Id = isCustomLayer ? v7Layer.Species : layerVariant,
							LayerVariant = layerVariant,
							Name = layerName,
							Color = isCustomLayer
								? ConvertUtils.ConvertEndians(
									systemOptions.GetState_LayerColors_V7(v7Layer)
								)
								: ConvertUtils.ConvertEndians(pcbBoard.GetState_LayerColor(v6Layer))
						}
				);
			}

			// Signal and plane sets keep iterator order here because they are re-sorted by stack
			// position further down; all other sets are sorted by LayerVariant.
			if (!SignalLayersIdentifier.Equals(name) && !PlaneLayersIdentifier.Equals(name))
			{
				layers.Sort((l1, l2) =>
						{
							return l1.LayerVariant.CompareTo(l2.LayerVariant);
						}
				);
			}

			layerSetToLayers[name] = layers;
		}

		// Removal mutates the list stored in the dictionary, so the multi layer is excluded from
		// the board's signal layers.
		var signalLayers = layerSetToLayers[SignalLayersIdentifier];
		var mapLayer = signalLayers.Find(layer => MultiLayerVariant == layer.LayerVariant);

		if (mapLayer != null)
		{
			signalLayers.Remove(mapLayer);
		}

		signalLayers.ForEach(layer => board.AddLayer(layer));

		// Records each stack layer's position by v6 id, for example the first stack layer maps to
		// 0 and the next to 1, so the sort below follows physical layer order.
		var layerStackV7 = pcbBoard.GetState_LayerStack_V7();
		var layerObjectV7 = layerStackV7.FirstLayer();
		Dictionary<int, int> signalPlaneLayerOrder = new Dictionary<int, int>();
		var idx = 0;
		while (layerObjectV7 != null)
		{
			var layerId = (int)layerObjectV7.V6_LayerID();
			signalPlaneLayerOrder[layerId] = idx++;

			layerObjectV7 = layerStackV7.NextLayer(layerObjectV7);
		}

		// The indexer throws if the board has no plane layer set.
		var planeLayers = layerSetToLayers[PlaneLayersIdentifier];

		if (planeLayers != null)
		{
			planeLayers.ForEach(layer => board.AddLayer(layer));
		}

		// Sorts only the signal and plane layers added so far; each of their variants must appear
		// in signalPlaneLayerOrder, or the lookup throws KeyNotFoundException.
		board.Layers.Sort((l1, l2) =>
				{
					return signalPlaneLayerOrder[l1.LayerVariant].CompareTo(signalPlaneLayerOrder[l2.LayerVariant]);
				}
		);


		// Mechanical and non-signal layers are appended after the sort, so they stay after the
		// stack-ordered layers in their per-set LayerVariant order.
		var mechaLayers = layerSetToLayers[MechanicalLayersIdentifier];

		mechaLayers.ForEach(layer => board.AddLayer(layer));

		var nonSignalLayers = layerSetToLayers[NonSignalLayersIdentifier];
		nonSignalLayers.ForEach(layer => board.AddLayer(layer));

		// Walks every layer object, including non-editable ones, and copies its three display
		// names onto the first board layer with a matching variant; layer objects with no such
		// board layer are ignored.
		var layerObjectIterator = pcbBoard.LayerIterator_IncludeNonEditable();

		while (layerObjectIterator.Next())
		{
			var layerObject = layerObjectIterator.LayerObject();
			var layerId = layerObject.V6_LayerID();
			var enumValue = (int)layerId;
			var board1 = board.Layers.Find((layer) => layer.LayerVariant == enumValue);

			if (board1 != null)
			{
				board1.ShortName = layerObject.GetState_LayerDisplayName(TLayerNameDisplayMode.eLayerNameDisplay_Short);
				board1.MediumName = layerObject.GetState_LayerDisplayName(TLayerNameDisplayMode.eLayerNameDisplay_Medium);
				board1.LongName = layerObject.GetState_LayerDisplayName(TLayerNameDisplayMode.eLayerNameDisplay_Long);
			}
		}
	}

	/// <summary>
	/// Logs each object type from allObjectTypes that is absent from types but still has primitives
	/// in the group, to show what ProcessGroupObject would leave out.
	/// </summary>
	private void ProcessGroupObjectCheckDebug(IPCB_Group groupObj, List<TObjectId> types)
	{
		for (var objIndex = 0; objIndex < allObjectTypes.Length; objIndex++)
		{
			if (!types.Contains(allObjectTypes[objIndex]))
			{
				var objSet = new TObjectSet(new[] { allObjectTypes[objIndex] });
				var count = groupObj.GetPrimitiveCount(objSet);

				if (count != 0)
				{
					Logger.Trace(
						$"Ignored {count} primitives of type {allObjectTypes[objIndex]} for {groupObj.GetState_ObjectID()}"
					);
				}
			}
		}
	}

	/// <summary>
	/// Copies a track's width, endpoints and layer into a Track DTO with a fresh generated Id.
	/// </summary>
	private Track ProcessTrack(IPCB_Track track)

	{
		return new Track
		{
			Id = IdUtils.GenerateId(),
			Width = track.GetState_Width(),
			X1 = track.GetState_X1(),
			Y1 = track.GetState_Y1(),
			X2 = track.GetState_X2(),
			Y2 = track.GetState_Y2(),
			Layer = (int)track.GetState_Layer(),
			LayerVariant = LayerUtils.GetCustomLayerId(track)
		};
	}

	/// <summary>
	/// Reads pad geometry from the top-layer size and shape only; HoleLength is taken from the
	/// pad's hole width.
	/// </summary>
	private Pad ProcessPad(IPCB_Pad pad)
	{
		return new Pad
		{
			Id = IdUtils.GenerateId(),
			UniqueId = pad.GetState_UniqueId(),
			Designator = pad.GetState_Identifier(),
			X = pad.GetState_XLocation(),
			Y = pad.GetState_YLocation(),
			HoleSize = pad.GetState_HoleSize(),
			HoleType = (int)pad.GetState_HoleType(),
			HoleRotation = pad.GetState_HoleRotation(),
			HoleLength = pad.GetState_HoleWidth(),
			SizeX = pad.GetState_TopXSize(),
			SizeY = pad.GetState_TopYSize(),
			Shape = (int)pad.GetState_TopShape(),
			SolderMaskExpansion = pad.GetState_SolderMaskExpansion(),
			PasteMaskExpansion = pad.GetState_PasteMaskExpansion(),
			Layer = (int)pad.GetState_Layer(),
			Rotation = pad.GetState_Rotation(),
			LayerVariant = LayerUtils.GetCustomLayerId(pad)
		};
	}

	/// <summary>
	/// A via that belongs to no net gets an empty NetName, and its net is not queried.
	/// </summary>
	private Via ProcessVia(IPCB_Via via)
	{
		return new Via
		{
			Id = IdUtils.GenerateId(),
			NetName = via.GetState_InNet() ? via.GetState_Net().GetState_Name() : string.Empty,
			X = via.GetState_XLocation(),
			Y = via.GetState_YLocation(),
			HoleSize = via.GetState_HoleSize(),
			Size = via.GetState_Size(),
			SolderMaskExpansion = via.GetState_SolderMaskExpansion(),
			Layer = (int)via.GetState_Layer(),
			LayerVariant = LayerUtils.GetCustomLayerId(via)
		};
	}

	/// <summary>
	/// Besides the centre, radius and angles, stores the arc's bounding rectangle corners as X1/Y1
	/// and X2/Y2.
	/// </summary>
	private Arc ProcessArc(IPCB_Arc arc)
	{
		var box = arc.BoundingRectangle();

		return new Arc
		{
			Id = IdUtils.GenerateId(),
			StartAngle = arc.GetState_StartAngle(),
			EndAngle = arc.GetState_EndAngle(),
			Radius = arc.GetState_Radius(),
			CenterX = arc.GetState_CenterX(),
			CenterY = arc.GetState_CenterY(),
			X1 = box.Location1.X,
			Y1 = box.Location1.Y,
			X2 = box.Location2.X,
			Y2 = box.Location2.Y,
			LineWidth = arc.GetState_LineWidth(),
			Layer = (int)arc.GetState_Layer(),
			LayerVariant = LayerUtils.GetCustomLayerId(arc)
		};
	}

	/// <summary>
	/// Width and Height come from the fill's X2−X1 and Y2−Y1 corners, for example X1 100 and X2 350
	/// give Width 250. X1/Y1/X2/Y2 hold the bounding rectangle, which may differ from those corners
	/// when the fill is rotated.
	/// </summary>
	private Fill ProcessFill(IPCB_Fill fill)
	{
		var box = fill.BoundingRectangle();

		return new Fill
		{
			Id = IdUtils.GenerateId(),
			X = fill.GetState_X1Location(),
			Y = fill.GetState_Y1Location(),
			X1 = box.Location1.X,
			Y1 = box.Location1.Y,
			X2 = box.Location2.X,
			Y2 = box.Location2.Y,
			Width = fill.GetState_X2Location() - fill.GetState_X1Location(),
			Height = fill.GetState_Y2Location() - fill.GetState_Y1Location(),
			Layer = (int)fill.GetState_Layer(),
			Rotation = fill.GetState_Rotation(),
			LayerVariant = LayerUtils.GetCustomLayerId(fill)
		};
	}

	/// <summary>
	/// Visibility and colour are read from the connection's net, so the connection must belong to a
	/// net.
	/// </summary>
	private Dto.Connection ProcessConnection(IPCB_Connection connection)
	{
		var net = connection.GetState_Net();

		return new Dto.Connection
		{
			Id = IdUtils.GenerateId(),
			Name = connection.GetState_Identifier(),
			X1 = connection.GetState_X1(),
			Y1 = connection.GetState_Y1(),
			X2 = connection.GetState_X2(),
			Y2 = connection.GetState_Y2(),
			Layer = (int)connection.GetState_Layer(),
			Visible = net.GetState_ConnectsVisible(),
			Color = ConvertUtils.ConvertEndians(net.GetState_Color())
		};
	}

	/// <summary>
	/// For each requested type, fetches that type's primitives from the group one by one and
	/// converts them into obj. Types not handled by the switch are fetched and then skipped.
	/// </summary>
	private void ProcessGroupObject(IPCB_Group groupObj, List<TObjectId> types, Dto.GroupObject obj)
	{
		foreach (var type in types)
		{
			var objSet = new TObjectSet(new[] { type });
			var primitiveCount = groupObj.GetPrimitiveCount(objSet);

			// Group primitive indices run from 1 to primitiveCount inclusive, not from 0.
			for (int primitiveIndex = 1; primitiveIndex <= primitiveCount; primitiveIndex++)
			{
				var primitive = groupObj.GetPrimitiveAt(primitiveIndex, type);

				switch (type)
				{
					case TObjectId.eTrackObject:
						obj.AddTrack(ProcessTrack((IPCB_Track)primitive));
						break;
					case TObjectId.eTextObject:
						obj.AddText(ConvertTextToGraphitePrimitives((IPCB_Text)primitive));
						break;
					case TObjectId.eArcObject:
						obj.AddArc(ProcessArc((IPCB_Arc)primitive));
						break;
					case TObjectId.eFillObject:
						((Component)obj).AddFill(ProcessFill((IPCB_Fill)primitive));
						break;
				}
			}
		}
	}

	/// <summary>
	/// Every object type this exporter knows about; ProcessGroupObjectCheckDebug checks against it
	/// and ProcessPcbDocument copies it into a TObjectSet.
	/// </summary>
	private readonly TObjectId[] allObjectTypes =
	[
		TObjectId.eArcObject,
		TObjectId.eBoardObject,
		TObjectId.eBoardOutlineObject,
		TObjectId.eComponentBodyObject,
		TObjectId.eComponentObject,
		TObjectId.eConnectionObject,
		TObjectId.eCoordinateObject,
		TObjectId.eDifferentialPairObject,
		TObjectId.eDimensionObject,
		TObjectId.eEmbeddedBoardObject,
		TObjectId.eEmbeddedObject,
		TObjectId.eFillObject,
		TObjectId.eFromToObject,
		TObjectId.eNetObject,
		TObjectId.ePadObject,
		TObjectId.ePolyObject,
		TObjectId.eRegionObject,
		TObjectId.eSpareViaObject,
		TObjectId.eSplitPlaneObject,
		TObjectId.eTextObject,
		TObjectId.eTraceObject,
		TObjectId.eTrackObject,
		TObjectId.eViaObject
	];

	/// <summary>
	/// Shared by every ProcessGraphitePoly call for the lifetime of this exporter;
	/// AddPolygonVertices reads everything it holds.
	/// </summary>
	private readonly IndicesManager indicesManager = new();

	/// <summary>
	/// Builds a Net DTO and attaches its tracks and arcs through ProcessGroupObject, which also
	/// fetches its connections.
	/// </summary>
	private Dto.Net ProcessNet(IPCB_Net net)
	{
		var outputNet = new Dto.Net
		{
			Id = IdUtils.GenerateId(),
			UniqueId = net.GetState_UniqueId(),
			Color = ConvertUtils.ConvertEndians(net.GetState_Color()),
			Layer = (int)net.GetState_Layer(),
			Name = net.GetState_Identifier(),
			LayerVariant = LayerUtils.GetCustomLayerId(net)
		};

		ProcessGroupObject(
			net,
			new List<TObjectId>
			{
				TObjectId.eTrackObject,
				TObjectId.eConnectionObject,
				TObjectId.eArcObject
			},
			outputNet
		);

		return outputNet;
	}

	/// <summary>
	/// Builds a Component DTO with all of its parameters as name/value properties, then attaches
	/// its tracks, text, arcs and fills.
	/// </summary>
	private Dto.Component ProcessComponent(IPCB_Component component)

	{
		var outputComponent = new Dto.Component
		{
			Id = IdUtils.GenerateId(),
			UniqueId = component.GetState_UniqueId(),
			Designator = component.GetState_Identifier() ?? string.Empty
		};

		// Parameters are read by index from 0 to Count()−1, in the order the factory returns them.
		var ipcbPrimitiveParameters = parametersFactory.CreatePrimitiveParameters(component, string.Empty);
		var count = ipcbPrimitiveParameters.Count();

		for (var i = 0; i < count; i++)
		{
			var ipcbParameter = ipcbPrimitiveParameters.GetParameterByIndex(i);

			outputComponent.AddProperty(new Property
				{
					Name = ipcbParameter.GetName(),
					Value = ipcbParameter.GetValue()
				}
			);
		}

		ProcessGroupObject(
			component,
			new List<TObjectId>
			{
				TObjectId.eTrackObject,
				TObjectId.eTextObject,
				TObjectId.eArcObject,
				TObjectId.eFillObject,
				TObjectId.eConnectionObject,
			},
			outputComponent
		);

		return outputComponent;
	}

	/// <summary>
	/// Converts a polygon's outline vertices into points, then adds the poured copper regions when
	/// the polygon has been poured.
	/// </summary>
	private Dto.Polygon ProcessPolygon(IPCB_Polygon polygon)
	{
		var outputPolygon = new Dto.Polygon
		{
			Id = IdUtils.GenerateId(),
			Layer = (int)polygon.GetState_Layer(),
			Fill = polygon.GetState_PolyHatchStyle() == TPolyHatchStyle.ePolySolid,
			Name = polygon.GetState_Name(),
			LayerVariant = LayerUtils.GetCustomLayerId(polygon)
		};

		// Points is the live list inside outputPolygon, so the dedupe checks and the RemoveAt
		// below act on the polygon's own points.
		var points = outputPolygon.Points;
		var pointCount = polygon.GetState_PointCount();

		for (var i = 0; i < pointCount; i++)
		{
			var segments = polygon.GetState_Segments(i);
			var position = new Point2d
			{
				X = segments.vx,
				Y = segments.vy
			};

			// Consecutive repeated vertices are dropped. For example, A, A, B, C, A becomes A, B,
			// C, A here.
			if (points.Count == 0 || !points.Last().Equals(position))
			{
				outputPolygon.AddPoint(position);
			}
		}

		// A closing point equal to the first is removed, so A, B, C, A ends as A, B, C; a single
		// point is left alone.
		if (points.Count > 1 && points.First().Equals(points.Last()))
		{
			points.RemoveAt(points.Count - 1);
		}

		// Only a poured polygon has region children to read; unpoured polygons keep just their
		// outline points.
		if (polygon.GetState_Poured())
		{
			var groupIterator = polygon.GroupIterator_Create();

			try
			{
				groupIterator.SetState_FilterAll();

				var pcbObject = groupIterator.FirstPCBObject();

				while (pcbObject != null)
				{
					if (pcbObject.GetState_ObjectID() == TObjectId.eRegionObject)
					{
						outputPolygon.AddRegion(ProcessRegion(pcbObject as IPCB_Region));
					}

					pcbObject = groupIterator.NextPCBObject();
				}
			}
			finally
			{
				// The iterator is destroyed in finally, so it is released even when converting a
				// region throws.
				polygon.GroupIterator_Destroy(ref groupIterator);
			}
		}

		return outputPolygon;
	}

	/// <summary>
	/// Builds one Region from the region's standard-layer geometry on its own v7 layer; items with
	/// no data for that layer add nothing.
	/// </summary>
	private Region ProcessRegion(IPCB_Region region)
	{
		var result = new Region();
		var geometryItems = geometryMaker.BuildGeometry(region);
		var itemCount = geometryItems.Count();

		for (int itemIndex = 0; itemIndex < itemCount; itemIndex++)
		{
			var geometryLayerData = geometryItems.Item(itemIndex)
				.GetLayerData(region.GetState_V7Layer(), TGeometryLayerType.rltStandart);

			if (geometryLayerData != null)
			{
				// Reads the polygons with cutOut false, whereas ExtractBoardPolygon reads the
				// board outline with true.
				const bool cutOut = false;
				var layerCount = geometryLayerData.PolyCount(cutOut);

				for (int dataIndex = 0; dataIndex < layerCount; dataIndex++)
				{
					ProcessGraphitePoly(cutOut, geometryLayerData, dataIndex, result);
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Builds the board DTO from the outline twice: once as vertex points with contours, and once
	/// as triangulated geometry. ExportLayers then fills in its layers.
	/// </summary>
	private Dto.Board ProcessBoard(IPCB_Board pcbBoard, IPCB_GeometryMaker geometryMaker)
	{
		var boardOutline = pcbBoard.GetState_BoardOutline();
		var geometricPolygon = boardOutline.BoardOutline_GeometricPolygon();

		var board = new Dto.Board
		{
			Id = IdUtils.GenerateId(),
			Outline = ExtractBoardOutline(boardOutline, geometricPolygon),
			BoardPolygon = ExtractBoardPolygon(geometryMaker, boardOutline),
		};

		ExportLayers(pcbBoard, board);

		return board;
	}

	/// <summary>
	/// Copies the outline's deduplicated vertex points from ProcessPolygon, then adds one region
	/// holding every contour of the geometric polygon.
	/// </summary>
	private Dto.Polygon ExtractBoardOutline(
		IPCB_BoardOutline boardOutline, IPCB_GeometricPolygon geometricPolygon
	)
	{
		var outlinePolygon = new Dto.Polygon
		{
			Id = IdUtils.GenerateId(),
			Layer = (int)boardOutline.GetState_Layer(),
			Fill = false,
			LayerVariant = LayerUtils.GetCustomLayerId(boardOutline)
		};

		// Only the points of the temporary polygon are kept; its generated Id and other fields are
		// discarded.
		ProcessPolygon(boardOutline).Points.ForEach(point => { outlinePolygon.AddPoint(point); });

		// Each contour of the geometric polygon becomes one Contour of its points in index order,
		// all collected into a single region.
		var region = new Region();
		var totalContours = geometricPolygon.GetState_Count();

		for (int contourIndex = 0; contourIndex < totalContours; contourIndex++)
		{
			var contour = geometricPolygon.GetState_Contour(contourIndex);
			var contourCast = new Contour();
			var totalPoints = contour.GetState_Count();

			for (int pointIndex = 0; pointIndex < totalPoints; pointIndex++)
			{
				contourCast.AddPoint(new Point2d
					{
						X = contour.GetState_PointX(pointIndex),
						Y = contour.GetState_PointY(pointIndex)
					}
				);
			}

			region.AddContour(contourCast);
		}

		outlinePolygon.AddRegion(region);

		return outlinePolygon;
	}

	/// <summary>
	/// Gathers every cut-out graphite polygon of the outline's geometry into one region, so all
	/// their indices and contours share one index collection id.
	/// </summary>
	private Dto.Polygon ExtractBoardPolygon(IPCB_GeometryMaker geometryMaker, IPCB_BoardOutline boardOutline)
	{
		var boardPolygon = new Dto.Polygon
		{
			Id = IdUtils.GenerateId(),
			Layer = (int)boardOutline.GetState_Layer(),
			Fill = false,
			LayerVariant = LayerUtils.GetCustomLayerId(boardOutline)
		};

		var boardPolyRegion = new Region();

		var geometryItems = geometryMaker.BuildGeometry(boardOutline);
		var count = geometryItems.Count();

		for (int i = 0; i < count; i++)
		{
			var geometryItem = geometryItems.Item(i);
			var geometryLayerData =
				geometryItem.GetLayerData(boardOutline.GetState_V7Layer(), TGeometryLayerType.rltStandart);

			if (geometryLayerData != null)
			{
				// cutOut true selects the cut-out polygon set for both PolyCount and each Poly
				// read.
				var bCutOut = true;
				var polyCount = geometryLayerData.PolyCount(bCutOut);

				for (int polygonIndex = 0; polygonIndex < polyCount; polygonIndex++)
				{
					ProcessGraphitePoly(bCutOut, geometryLayerData, polygonIndex, boardPolyRegion);
				}
			}
		}

		boardPolygon.AddRegion(boardPolyRegion);

		return boardPolygon;
	}

	/// <summary>
	/// Converts the whole board. The board and its layers are built first, then each iterated
	/// object is sent to its converter, and the collected polygon indices are attached last.
	/// </summary>
	private PcbDocument ProcessPcbDocument(IPCB_Board pcbBoard, List<string> report)
	{
		report.Add("Processing PCB document 1 " + pcbBoard?.GetState_FileName());

		if (pcbBoard == null)
		{
			report.Add("pcbBoard == null");

			return null;
		}

		var pcbBoardIterator = pcbBoard.BoardIterator_Create();
		var objectTypesFilterSet = new TObjectSet();

		foreach (var objectId in allObjectTypes)
		{
			objectTypesFilterSet.Add(objectId);
		}

		pcbBoardIterator.SetState_FilterAll();
		pcbBoardIterator.AddFilter_AllLayers();
		pcbBoardIterator.AddFilter_Method(TIterationMethod.eProcessAll);
		// The board is built before the loop because the track, text, polygon, region, via, pad,
		// fill and arc cases add to result.Board.
		var result = new PcbDocument { Board = ProcessBoard(pcbBoard, geometryMaker) };

		for (var pcbObject = pcbBoardIterator.FirstPCBObject();
		     pcbObject != null;
		     pcbObject = pcbBoardIterator.NextPCBObject())
		{
			pcbObject.GetState_Identifier();
			var objectId = pcbObject.GetState_ObjectID();

			switch (objectId)
			{
				case TObjectId.eNetObject:
					result.AddNet(ProcessNet(pcbObject as IPCB_Net));
					break;
				case TObjectId.eComponentObject:
					result.AddComponent(ProcessComponent(pcbObject as IPCB_Component));
					break;
				// Tracks inside a net or component are skipped here because ProcessNet and
				// ProcessComponent export them.
				case TObjectId.eTrackObject:
				{
					if (pcbObject.GetState_InNet() || pcbObject.GetState_InComponent())
					{
						continue;
					}

					result.Board.AddTrack(ProcessTrack(pcbObject as IPCB_Track));

					break;
				}
				case TObjectId.eConnectionObject:
				{
					result.AddConnection(ProcessConnection((IPCB_Connection)pcbObject));
					break;
				}
				// Text, polygons, regions, fills and arcs are exported here only when
				// CheckIsBoardObject accepts them, meaning they belong to neither a net nor a
				// component.
				case TObjectId.eTextObject:
				{
					if (!CheckIsBoardObject(pcbObject))
					{
						break;
					}

					result.Board.AddText(ConvertTextToGraphitePrimitives(pcbObject));
					break;
				}
				case TObjectId.ePolyObject:
				{
					var polygon = pcbObject as IPCB_Polygon;

					if (!CheckIsBoardObject(pcbObject))
					{
						break;
					}

					result.Board.AddPolygon(ProcessPolygon(polygon));
					break;
				}
				// Regions owned by a polygon are skipped because ProcessPolygon exports them as
				// part of a poured polygon.
				case TObjectId.eRegionObject:
				{
					var region = pcbObject as IPCB_Region;

					if (!CheckIsBoardObject(pcbObject) || region.GetState_Polygon() != null)
					{
						break;
					}

					var regionIndices = ProcessRegion(region);
					var polygon = new Dto.Polygon
					{
						Id = IdUtils.GenerateId(),
						Layer = (int)region.GetState_Layer(),
						Fill = false
					};

					polygon.AddRegion(regionIndices);

					// A free region's polygon outline is its bounding rectangle, added as the
					// corners (x1,y1), (x1,y2), (x2,y2), (x2,y1).
					var box = region.BoundingRectangle();

					polygon.AddPoint(new Point2d()
						{
							X = box.Location1.X,
							Y = box.Location1.Y
						}
					);

					polygon.AddPoint(new Point2d()
						{
							X = box.Location1.X,
							Y = box.Location2.Y
						}
					);

					polygon.AddPoint(new Point2d()
						{
							X = box.Location2.X,
							Y = box.Location2.Y
						}
					);

					polygon.AddPoint(new Point2d()
						{
							X = box.Location2.X,
							Y = box.Location1.Y
						}
					);

					result.Board.AddPolygon(polygon);

					break;
				}
				case TObjectId.eViaObject:
				{
					result.Board.AddVia(ProcessVia(pcbObject as IPCB_Via));
					break;
				}
				case TObjectId.ePadObject:
				{
					result.Board.AddPad(ProcessPad(pcbObject as IPCB_Pad));
					break;
				}
				case TObjectId.eFillObject:
				{
					if (!CheckIsBoardObject(pcbObject))
					{
						break;
					}

					result.Board.AddFill(ProcessFill(pcbObject as IPCB_Fill));

					break;
				}
				case TObjectId.eArcObject:
				{
					if (!CheckIsBoardObject(pcbObject))
					{
						break;
					}

					result.Board.AddArc(ProcessArc(pcbObject as IPCB_Arc));

					break;
				}
			}
		}

		// The iterator is destroyed only after a normal finish of the loop.
		pcbBoard.BoardIterator_Destroy(ref pcbBoardIterator);

		// Runs after all objects are converted, so every index list registered during this export
		// is included.
		AddPolygonVertices(result);

		return result;
	}

	/// <summary>
	/// Writes each id-to-indices pair held by indicesManager into the document.
	/// </summary>
	private void AddPolygonVertices(PcbDocument doc)
	{
		foreach (var pair in indicesManager.IdToIndices)
		{
			doc.AddIndice(pair.Key, pair.Value);
		}
	}

	/// <summary>
	/// Builds a Text DTO from a text primitive, with its glyph geometry attached. That geometry is
	/// either Uni shapes or graphite regions, plus a polygon whose points are the text's bounding
	/// box.
	/// </summary>
	private Text ConvertTextToGraphitePrimitives(IPCB_Primitive primitive)
	{
		var text = primitive as IPCB_Text;

		var result = new Text
		{
			Id = IdUtils.GenerateId(),
			X = text.GetState_XLocation(),
			Y = text.GetState_YLocation(),
			Value = text.GetState_Text() ?? string.Empty,
			Hidden = text.IsHidden(),
			Rotation = text.GetState_Rotation(),
			Layer = (int)text.GetState_Layer(),
			LayerVariant = LayerUtils.GetCustomLayerId(text)
		};

		var polygon = new Dto.Polygon
		{
			Id = IdUtils.GenerateId(),
			Layer = (int)text.GetState_Layer(),
			Fill = false
		};

		var geometryItems = geometryMaker.BuildGeometry(text);

		var count = geometryItems.Count();

		for (int i = 0; i < count; i++)
		{
			var geometryItem = geometryItems.Item(i);
			var layerData = geometryItem.GetLayerData(text.GetState_V7Layer(), TGeometryLayerType.rltStandart);

			if (layerData == null)
			{
				continue;
			}

			const bool cutOut = false;

			var length = layerData.PolyCount(cutOut);

			// Uni shapes are read only when a layer data item has no graphite polygons; when
			// polygons exist, the Uni data is not read.
			if (length == 0)
			{
				var uniCount = layerData.UniCount(cutOut);

				for (int uniIndex = 0; uniIndex < uniCount; uniIndex++)
				{
					float x = -1;
					float y = -1;
					float directionX = -1;
					float directionY = -1;
					float w = -1;
					float h = -1;
					float r = -1;
					var rotation = -1;
					var textIndex = -1;
					IPCB_ColorID colorId = null;

					layerData.Uni(
						cutOut,
						uniIndex,
						out x,
						out y,
						out directionX,
						out directionY,
						out w,
						out h,
						out r,
						out rotation,
						out textIndex,
						out colorId
					);

					var uni = new Uni
					{
						X = (int)x,
						Y = (int)y,
						DirectionX = directionX,
						DirectionY = directionY,
						Width = w,
						Height = h,
						Radius = r
					};

					result.AddUni(uni);
				}
			}

			// Each graphite polygon gets its own region, so the text polygon holds one region per
			// glyph polygon.
			for (int polyIndex = 0; polyIndex < length; polyIndex++)
			{
				var region = new Region();

				ProcessGraphitePoly(cutOut, layerData, polyIndex, region);

				polygon.AddRegion(region);
			}
		}

		// The bounding box is added as four points in the order left-bottom, left-top, right-top,
		// right-bottom.
		var boundary = text.BoundingRectangle();

		polygon.Points.Add(new Point2d
			{
				X = boundary.Left,
				Y = boundary.Bottom
			}
		);

		polygon.Points.Add(new Point2d
			{
				X = boundary.Left,
				Y = boundary.Top,
			}
		);

		polygon.Points.Add(new Point2d
			{
				X = boundary.Right,
				Y = boundary.Top,
			}
		);

		polygon.Points.Add(new Point2d
			{
				X = boundary.Right,
				Y = boundary.Bottom,
			}
		);

		result.AddPolygon(polygon);

		return result;
	}

	/// <summary>
	/// Returns true only for a primitive that is in neither a net nor a component but is in the
	/// board. Free primitives outside the board are logged, and net or component members are
	/// rejected silently.
	/// </summary>
	private bool CheckIsBoardObject(IPCB_Primitive primitive)
	{
		if (!primitive.GetState_InNet() && !primitive.GetState_InComponent())
		{
			if (primitive.GetState_InBoard())
			{
				return true;
			}

			Logger.Trace($"Ignored object type: {primitive.GetState_ObjectID()}");
		}

		return false;
	}
}
