using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro;
using Melnotro.Utils;
using DXP;
using KiCadLib.PCB;
using PCB;
using SDKImporter;
using SDKImporter.Common;
using SDKImporter.KiCad.PCB.Guids;
using SDKImporter.LogReport;
using Arc = KiCadLib.PCB.Arc;
using CoordPoint = PCB.CoordPoint;
using CoordRect = PCB.CoordRect;
using CoordRectHelper = SDKImporter.Common.Geometry.CoordRectHelper;
using Geometry = KiCadLib.PCB.Geometry;
using GeometryUtils = SDKImporter.Common.Geometry.GeometryUtils;
using IntfList = EDP.InterfaceList;
using IInterfaceList = rt_basic.IInterfaceList;
using IPCB_GeometricPolygon = RT_PCB.IPCB_GeometricPolygon;
using IPCB_Pad = RT_PCB.IPCB_Pad;
using IPCB_Region = RT_PCB.IPCB_Region;
using IPCB_Text = RT_PCB.IPCB_Text;
using Line = KiCadLib.PCB.Line;
using PolySegment = PCB.PolySegment;
using Text = KiCadLib.PCB.Text;
using TPlaneConnectStyle = RT_PCB.TPlaneConnectStyle;
using TObjectCreationMode = RT_PCB.TObjectCreationMode;
using TObjectId = RT_PCB.TObjectId;
using TUnit = RT_PCB.TUnit;

namespace SDKImporter.KiCad.PCB
{
	// ReSharper disable once InconsistentNaming
	abstract class PCBDocumentImporter : DocumentImporter
	{
		/// <summary>
		/// Selects which builder CreateSurfacePCBPrimitives uses for a zone. UNKNOWN has no case
		/// there, so it reaches the default branch and throws ArgumentOutOfRangeException.
		/// </summary>
		internal enum TSurfaceImportType
		{
			UNKNOWN,
			IMPORT_AS_REGION,
			IMPORT_AS_POLYGONE,
			IMPORT_AS_CONTOUR,
			IMPORT_AS_CUTOUT
		}

		/// <summary>
		/// Filled on the first read of LayerStack and reused afterwards; it stays null until then.
		/// </summary>
		private IPCB_LayerStack_V7 layerStack;

		/// <summary>
		/// Names issued so far by CreateSurfacePCBPrimitivesAsPolygones. Entries are never removed,
		/// so a name stays taken for the life of this importer, and later zones on the same layer
		/// and net receive numbered suffixes.
		/// </summary>
		private readonly Dictionary<string, IPCB_Polygon> namedPolygones = new Dictionary<string, IPCB_Polygon>();

		/// <summary>
		/// Clearance rules grouped by type and value; CreatePolygonRules adds polygon names to the
		/// rule that matches a zone's clearance, so zones with equal clearance share one rule.
		/// </summary>
		private PCBRuleClearanceList rules = new PCBRuleClearanceList();
		/// <summary>
		/// Filled by CreatePolygonRules with the connect-style rules of every named polygon; this
		/// class only appends to the list and never reads it back.
		/// </summary>
		public readonly List<IPCB_Rule> PolygonConnectStyleRules = new List<IPCB_Rule>();
        
		/// <summary>
		/// Highest primitive Tag reported so far; it only grows, see PrimitiveProcessed.
		/// </summary>
		private int progressCurrent;
		/// <summary>
		/// Zero means "not computed yet"; GetProgressMax fills it lazily from the document's
		/// primitives.
		/// </summary>
		private int progressMax;

        #region Construct/Destruct

		/// <summary>
		/// Holds no state of its own; all fields start empty and are filled during the import.
		/// </summary>
		protected PCBDocumentImporter(Project project, PCBDocument document, ImporterOptions options)
			: base(project, document, options)
		{
		}

        #endregion

		/// <summary>
		///   Melnotro Board associated with KiCad Document.
		/// </summary>
		protected abstract IPCB_Board MelnotroBoard
		{
			get;
		}

		/// <summary>
		/// Narrows the base Document to PCBDocument, the type the constructor accepts.
		/// </summary>
		protected PCBDocument Document => (PCBDocument)base.Document;

		protected PCBRuleClearanceList Rules => rules;

		/// <summary>
		/// The first access fetches the stack from MelnotroBoard, so the board must already exist
		/// at that point; every later access returns the same cached object.
		/// </summary>
		protected IPCB_LayerStack_V7 LayerStack => layerStack ??
		                                           (layerStack = MelnotroBoard.GetState_LayerStack_V7());

		protected string GetLayerName(V7_Layer layer)
		{
			// Reads the name live from the layer stack, so after SetupLayers this can be a KiCad
			// layer name rather than the default one.
			var pcblayer = LayerStack.GetState_LayerObject_V7(new V7_LayerBase(layer));
			return pcblayer.GetState_LayerName();
		}

        #region Current Component

		public PCBComponent CurrentComponent { get; set; }

		#endregion

		#region Подготовка Слоёв

		/// <summary>
		/// Runs in two passes. The first groups every KiCad layer of the document by the ID of its
		/// target layer and drops layers with no mapping. The second inserts each target layer into
		/// the stack, marks it used and displayed, and renames it when a single KiCad layer maps to
		/// it.
		/// </summary>
		protected void SetupLayers()
		{
			// Target layer ID mapped to every KiCad layer that maps to it; the set size later
			// decides whether the target may take a KiCad name.
			var uniqueMelnotroLayers = new Dictionary<uint, HashSet<PCBLayer>>();
			// One V7_Layer per target ID; a later KiCad layer with the same ID overwrites the
			// entry with an equal layer.
			var uniqueV7altiumLayers = new Dictionary<uint, V7_Layer>();
			foreach (PCBLayer layer in LayerUtilites.GetAllLayersFromDocument(Document))
			{
				// KiCad layers with no target (unmapped or cNoLayer) are ignored in both passes.
				if (MelnotroLayerByKiCadLayer(layer, out var melnotroLayer))
				{
					V7_Layer v7Layer = new V7_Layer(melnotroLayer);
					if (!uniqueMelnotroLayers.TryGetValue(v7Layer.ID, out var holdLayers))
					{
						holdLayers = new HashSet<PCBLayer>();
						uniqueMelnotroLayers.Add(v7Layer.ID, holdLayers);
					}

					holdLayers.Add(layer);
					uniqueV7altiumLayers[v7Layer.ID] = v7Layer;
				}
			}

			// Layer object inserted in the previous iteration; null only before the first
			// insertion.
			IPCB_LayerObject_V7 lastMelnotroLayerObject = null;
			foreach (KeyValuePair<uint, HashSet<PCBLayer>> kvp in uniqueMelnotroLayers)
			{
				V7_Layer v7Layer = uniqueV7altiumLayers[kvp.Key];
				HashSet<PCBLayer> kicadLayers = kvp.Value;
				var v7Layerobject = LayerStack.GetState_LayerObject_V7(new V7_LayerBase(v7Layer));
				// The first target layer is inserted by ID, and each following one is placed
				// directly below the previous one, so the stack order follows the order the
				// dictionary yields its keys.
				if (lastMelnotroLayerObject == null)
				{
					LayerStack.InsertLayer((TV6_Layer)v7Layer.ID);
				}
				else
				{
					LayerStack.InsertInStackBelow(lastMelnotroLayerObject, v7Layerobject);
				}

				lastMelnotroLayerObject = v7Layerobject;
				// Renaming happens only when the mapping is one to one; if, for example, two KiCad
				// layers map to the same target, that layer keeps its existing name.
				if (kicadLayers.Count == 1)
				{
					PCBLayer kicadLayer = kicadLayers.Single();
					v7Layerobject.SetState_LayerName(kicadLayer.Name);
				}

				// Every mapped layer is switched on and made visible, whether or not any primitive
				// is later placed on it.
				MelnotroBoard.SetState_LayerIsUsed(v7Layer, true);
				MelnotroBoard.SetState_LayerIsDisplayed(v7Layer, true);
			}
		}

		protected void SetupLayerColors()
		{
			// Sets colours in the PCB server's system options, not on this board, so the change
			// applies beyond this import.
			foreach (PCBLayer layer in LayerUtilites.GetAllLayersFromDocument(Document))
			{
				if (MelnotroLayerByKiCadLayer(layer, out var v7Layer))
				{
					switch (layer)
					{
						// Conductive and non-conductive layers are handled the same way, each
						// taking the colour derived from its own layer type; any other layer class
						// is skipped.
						case PCBNonConductiveLayer sl:
						{
							uint clr = sl.LayerType.Color();
							// A colour of zero is treated as "no colour defined" and leaves the
							// current colour unchanged.
							if (clr != 0U)
							{
								var ly = new V7_Layer(v7Layer);
								GlobalVars.PCBServer.GetState_SystemOptions().SetState_LayerColors_V7(ly, clr);
							}

							break;
						}
						case PCBConductiveLayer cl:
						{
							uint clr = cl.LayerType.Color();
							if (clr != 0U)
							{
								var ly = new V7_Layer(v7Layer);
								GlobalVars.PCBServer.GetState_SystemOptions().SetState_LayerColors_V7(ly, clr);
							}

							break;
						}
					}
				}
			}
		}

		#endregion
		#region Импорт примитивов

		/// <summary>
		/// Imports KiCad primitives according to specified offset.
		/// </summary>
		protected bool ImportPrimitives(IPCB_Primitive pcbContainer, IEnumerable<PCBPrimitive> primitives, int offsetX, int offsetY, double angle, ILogSection logSection)
		{
			// Pushes the container's origin and rotation for the whole batch; the finally block
			// pops it even when an exception escapes, so the offset stack stays balanced.
			SetPrimitivesOffset(offsetX, offsetY, angle);

			try
			{
				return ImportPrimitives(pcbContainer, primitives, logSection);
			}
			finally
			{
				RevokeLastPrimitivesOffset();
			}
		}

		/// <summary>
		/// Создать полигональную область, если это полигон
		/// </summary>
		protected virtual bool CreatePolygonRoom(IPCB_Primitive pcbContainer, PCBPrimitive primitive)
		{
			// Returning false makes ImportPrimitives skip primitives on restricted-area layers; an
			// override returns true to let such a primitive continue into ImportPrimitive.
			return false;
		}

		protected bool ImportPrimitives(IPCB_Primitive pcbContainer, IEnumerable<PCBPrimitive> primitives, ILogSection logSection)
		{
			// The overall result is true only if every imported primitive succeeded; skipped
			// restricted-area primitives do not affect it.
			bool res = true;
			foreach (PCBPrimitive primitive in primitives)
			{
				try
				{
					if (primitive.Layer is PCBNonConductiveLayer l)
					{
						// Only non-conductive layers can be restricted areas; primitives on other
						// layers go straight to ImportPrimitive.
						if (l.IsRestrictedArea())
						{
							bool pr = CreatePolygonRoom(pcbContainer, primitive);
							if (!pr)
								continue;
						}
					}

					// Uses the non-short-circuit & so ImportPrimitive still runs for every
					// remaining primitive after an earlier one has failed.
					res = ImportPrimitive(pcbContainer, primitive, logSection) & res;
					// Progress is reported only for primitives that reached ImportPrimitive; a
					// skipped restricted-area primitive does not advance the bar.
					PrimitiveProcessed(primitive);
				}
				catch (ImporterException ex)
				{
					// An ImporterException stops the whole batch: the error is logged, the
					// remaining primitives are not imported, and false is returned. Other
					// exception types are not caught here.
					Document.LogError($@"Unexpected error during import of primitive {primitive}: {ex.Message}.");
					return false;
				}
			}

			return res;
		}

		/// <summary>
		/// Imports primitive.
		/// </summary>
		protected abstract bool ImportPrimitive(IPCB_Primitive pcbContainer, PCBPrimitive primitive, ILogSection logSection);

		/// <summary>
		/// Placement is left to the subclass, for example adding the object to a component or
		/// directly to the board; every Import* helper ends by passing its created objects here.
		/// </summary>
		protected abstract void AddPrimitiveToContainer(IPCB_Primitive melnotroContainer, IPCB_Primitive melnotroPrimitive, PCBPrimitive kicadPrimitive);

		#region Создание Графики

		protected void CreateContourPCBPrimitives(VertexList vertices, V7_Layer melnotroLayer, List<IPCB_Primitive> primitives)
		{
			// The vertex list is changed in place when it is not closed, so the caller's list
			// gains one extra point.
			Condition.Check(vertices != null, "Vertices list not assigned.");
			Condition.Check(vertices.Any(), "Vertices list is empty.");
			// Close the contour if it is open
			Pt firstPt;
			// The contour starts at a point vertex itself or at the begin point of an arc; any
			// other vertex type throws KiCadException.
			if (vertices.First() is Pt)
			{
				firstPt = vertices.First() as Pt;
			}
			else if (vertices.First() is Arc)
			{
				firstPt = (vertices.First() as Arc).Begin;
			}
			else
			{
				throw new KiCadException("Unknown type of vertex: " + vertices.First());
			}

			Pt lastPt;
			// The contour ends at a point vertex itself or at the end point of an arc.
			if (vertices.Last() is Pt)
			{
				lastPt = vertices.Last() as Pt;
			}
			else if (vertices.Last() is Arc)
			{
				lastPt = (vertices.Last() as Arc).End;
			}
			else
			{
				throw new KiCadException("Unknown type of vertex: " + vertices.Last());
			}

			if (!firstPt.Equals(lastPt))
			{
				// Closes the outline by repeating the start point; if the first vertex is an arc,
				// its begin point is appended.
				vertices.Add(firstPt);
			}

			// The outline width is a fixed 10 board units, converted back to KiCad units because
			// CreateVerticesPCBPrimitives expects KiCad widths.
			double width = KiCadCoord(10);
			CreateVerticesPCBPrimitives(vertices, melnotroLayer, primitives, width);
		}

		private void CreateSurfacePCBPrimitivesAsRegions(Surface surface, V7_Layer melnotroLayer, List<IPCB_Primitive> primitives,
			bool createAsRegionKindCopper = false)
		{
			// An empty vertex list yields a null contour, and the surface then adds nothing.
			IPCB_Contour contour = CreatePCBContourFromVertices(surface.Shape.Vertices);
			if (contour == null)
			{
				return;
			}

			var l = new V7_Layer(melnotroLayer);

			IPCB_GeometricPolygon polygon = GlobalVars.PCBServer.PCBGeometricPolygonFactory();
			polygon.AddContour(contour);
			IPCB_GeometricPolygon emptyPoly = GlobalVars.PCBServer.PCBGeometricPolygonFactory();
			// The clip result is written back into polygon, which is then split so that each
			// connected piece becomes its own region.
			GlobalVars.PCBServer.PCBContourUtilities().ClipSetSet(TSetOperation.eSetOperation_Intersection, polygon, emptyPoly,
				polygon);
			IInterfaceList connectedPolygons = new IntfList();
			GlobalVars.PCBServer.PCBContourUtilities().SplitIntoConnectedPolygons(polygon, connectedPolygons);
			for (int i = 0; i < connectedPolygons.GetCount(); i++)
			{
				polygon = connectedPolygons.Get(i) as IPCB_GeometricPolygon;
				var region = CreatePCBObject(TObjectId.eRegionObject) as IPCB_Region;
				SetLayer(region, melnotroLayer);
				region.SetGeometricPolygon(polygon);
				// A region on a signal layer, or any region when the caller asks for copper,
				// becomes a copper region; all others become named regions.
				if (l.IsSignalLayer() | createAsRegionKindCopper)
				{
					region.SetState_Kind(TRegionKind.eRegionKind_Copper);
				}
				else
				{
					region.SetState_Kind(TRegionKind.eRegionKind_NamedRegion);
				}

				primitives.Add(region);
			}
		}

		/// <summary>
		/// Создать ограничительную область (только корректная геометрия)
		/// </summary>
		/// <param name="zone"></param>
		/// <param name="melnotroLayer"></param>
		/// <param name="primitives"></param>
		private void CreateSurfacePCBPrimitivesAsCutoutRegions(PCBZone zone, V7_Layer melnotroLayer, List<IPCB_Primitive> primitives)
		{
			// Same contour, clip and split pipeline as CreateSurfacePCBPrimitivesAsRegions, but
			// every piece becomes a copper keepout region.
			IPCB_Contour contour = CreatePCBContourFromVertices(zone.Surface.Shape.Vertices);
			if (contour == null)
			{
				return;
			}

			new V7_Layer(melnotroLayer);

			IPCB_GeometricPolygon polygon = GlobalVars.PCBServer.PCBGeometricPolygonFactory();
			polygon.AddContour(contour);
			IPCB_GeometricPolygon emptyPoly = GlobalVars.PCBServer.PCBGeometricPolygonFactory();
			GlobalVars.PCBServer.PCBContourUtilities().ClipSetSet(TSetOperation.eSetOperation_Intersection, polygon, emptyPoly,
				polygon);
			IInterfaceList connectedPolygons = new IntfList();
			GlobalVars.PCBServer.PCBContourUtilities().SplitIntoConnectedPolygons(polygon, connectedPolygons);
			for (int i = 0; i < connectedPolygons.GetCount(); i++)
			{
				polygon = connectedPolygons.Get(i) as IPCB_GeometricPolygon;
				var region = CreatePCBObject(TObjectId.eRegionObject) as IPCB_Region;
				SetLayer(region, melnotroLayer);
				region.SetGeometricPolygon(polygon);

				region.SetState_Kind(TRegionKind.eRegionKind_Copper);
				region.SetState_IsKeepout(true);
				// Keepout restrictions are set only when the region object implements
				// IPCB_KeepoutRestrictions.
				if (region is IPCB_KeepoutRestrictions eg)
				{
					HashSet<TKeepoutObj> keepOutRestriction = new HashSet<TKeepoutObj>();
					// Only an explicit false adds a restriction; null (unset) and true add
					// nothing. For example, TracksAllowed=false, ViasAllowed=null and
					// CopperpourAllowed=true give the set {Track}.
					if (zone.TracksAllowed.HasValue)
					{
						if (!zone.TracksAllowed.Value)
							keepOutRestriction.Add(TKeepoutObj.eKeepout_Track);
					}

					if (zone.ViasAllowed.HasValue)
					{
						if(!zone.ViasAllowed.Value)
							keepOutRestriction.Add(TKeepoutObj.eKeepout_Via);
					}

					if (zone.CopperpourAllowed.HasValue)
					{
						if (!zone.CopperpourAllowed.Value)
							keepOutRestriction.Add(TKeepoutObj.eKeepout_Copper);
					}

					eg.SetState_KeepoutRestrictions(new TKeepoutRestrictionsSet(keepOutRestriction.ToArray()));
				}

				primitives.Add(region);
			}
		}

		/// <summary>
		/// Fills polySegments with the outline of a polygon in board coordinates, where each
		/// segment is either a line vertex or an arc. The caller's list is appended to and is not
		/// cleared first.
		/// </summary>
		protected void GetPolySegments(VertexList vertices, List<PolySegment> polySegments)
		{
			//------ Один сегмент в списке геометрии и это дуга ------>>
            if (vertices.Count == 1 && vertices[0] is Arc)
            {
                // A lone arc is treated as a full circle. It is emitted as four 90° arcs whose
                // sign follows the arc direction, each starting where the previous one ended.
                var kicadArc = (Arc) vertices[0];
                var polySegment = ConstructPolySegmentArc(kicadArc);
                // если arc не корректно установлена, то polySegment = null
                if (polySegment == null)
                {
                    // The arc is out of range: the error is logged and no segment is added, so the
                    // caller receives an empty list for this shape.
                    Document.LogError($@"Cannot construct polysegment from arc: {kicadArc}");
                    return;
                }
                // Worked example: with Angle1 = 30 and a counter-clockwise arc, the quarters span
                // 30→120, 120→210, 210→300 and 300→390. For CW, dAngle is −90 and the angles
                // descend.
                var dAngle = 90.0;
                if (kicadArc.Direction == ArcDirection.CW)
	                dAngle = -dAngle;
				
				// The start point is already in board coordinates including the offset; it is
				// rotated about the centre after each quarter, and the (int) casts truncate the
				// rotated values.
				double x = polySegment.Vx;
				double y = polySegment.Vy;
				var angle1 = polySegment.Angle1;
				
				var angle2 = angle1 + dAngle;
				var segment = CreatePolySegmentArc((int)x, (int)y, polySegment.Cx, polySegment.Cy, polySegment.Radius,
					angle1,	angle2);

                polySegments.Add(segment);
                GeometryUtils.RotatePoint(polySegment.Cx, polySegment.Cy, dAngle, ref x, ref y);
                angle1 = angle2;
                angle2 = angle1 + dAngle;
                segment = CreatePolySegmentArc((int)x, (int)y, polySegment.Cx, polySegment.Cy, polySegment.Radius,
	               angle1,	angle2);
                polySegments.Add(segment);
                GeometryUtils.RotatePoint(polySegment.Cx, polySegment.Cy, dAngle, ref x, ref y);
                angle1 = angle2;
                angle2 = angle1 + dAngle;
                segment = CreatePolySegmentArc((int)x, (int)y, polySegment.Cx, polySegment.Cy, polySegment.Radius,
	                angle1, angle2);
                polySegments.Add(segment);
                GeometryUtils.RotatePoint(polySegment.Cx, polySegment.Cy, dAngle, ref x, ref y);
                angle1 = angle2;
                angle2 = angle1 + dAngle;
                segment = CreatePolySegmentArc((int)x, (int)y, polySegment.Cx, polySegment.Cy, polySegment.Radius,
	               angle1, angle2);
                polySegments.Add(segment);
                return;
            }
			
            //------ Обойти все сегменты и собрать полигон ------>>
			KiCadLib.CoordPoint firstPoint = null;
			KiCadLib.CoordPoint endPoint = null;

			// General case: point vertices become line segments and arcs become arc segments,
			// while firstPoint and endPoint track where the outline starts and where the last
			// vertex finished.
			foreach (Vertex vertex in vertices)
			{
				if (vertex is Pt)
				{
					Pt kicadPt = (Pt)vertex;
					polySegments.Add(ConstructPolySegmentLine(kicadPt.Point));
					if (firstPoint == null)
					{
						firstPoint = kicadPt.Point;
					}

					endPoint = kicadPt.Point;
				}
				else if (vertex is Arc)
				{
					Arc kicadArc = (Arc)vertex;
					// When an arc does not begin where the previous vertex ended, a line vertex at
					// that previous end point is inserted before the arc.
					if ((endPoint != null) && (!endPoint.Equals(kicadArc.Begin.Point)))
					{
						polySegments.Add(ConstructPolySegmentLine(endPoint));
					}

					PolySegment polySegment = ConstructPolySegmentArc(kicadArc);
					// если arc не корректно установлена, то polySegment = null
					if (polySegment != null)
					{
						polySegments.Add(polySegment);
					}
					else
					{
						// An arc that ConstructPolySegmentArc rejects is replaced by straight line
						// vertices at its begin and end points, and a warning is logged.
						polySegments.Add(ConstructPolySegmentLine(kicadArc.Begin.Point));
						polySegments.Add(ConstructPolySegmentLine(kicadArc.End.Point));

						Document.LogWarning(
							$@"The arc has incorrect coordinates and cannot be imported: {kicadArc}. It was replaced by line.");
					}

					if (firstPoint == null)
					{
						firstPoint = kicadArc.Begin.Point;
					}

					endPoint = kicadArc.End.Point;
				}
				else
				{
					throw new KiCadException("Unknown Vertex Type: " + vertex.GetType());
				}
			}

			// A closing line vertex is added only when the outline starts or ends with an arc and
			// its ends differ; pure point lists are left as given.
			if ((endPoint != null) && (!endPoint.Equals(firstPoint)))
			{
				if ((vertices.First() is Arc) || (vertices.Last() is Arc))
				{
					polySegments.Add(ConstructPolySegmentLine(endPoint));
				}
			}
		}

		/// <summary>
		/// Applies the current offset through MelnotroCoordX/Y; the arc-only fields are zeroed
		/// because a line vertex needs just its position.
		/// </summary>
		private PolySegment ConstructPolySegmentLine(KiCadLib.CoordPoint point)
		{
			Condition.Check(point != null, "Point not assigned.");

			PolySegment polySegment = new PolySegment
			{
				Kind = TPolySegmentType.ePolySegmentLine,
				Vx = MelnotroCoordX(point.X),
				Vy = MelnotroCoordY(point.Y),
				Cx = 0,
				Cy = 0,
				Radius = 0,
				Angle1 = 0,
				Angle2 = 0
			};

			return polySegment;
		}

		/// <summary>
		/// Returns null instead of throwing when the arc's begin point, centre or radius would
		/// exceed Int32.MaxValue after conversion; only that upper bound is tested.
		/// </summary>
		private PolySegment ConstructPolySegmentArc(Arc arc)
		{
			Condition.Check(arc != null, "Arc not assigned.");
			Condition.Check(arc.Direction != ArcDirection.UNKNOWN, "Unknown arc direction.");
			Condition.Check(arc.R.HasValue, "Arc radius not assigned.");
			Condition.Check(arc.Begin != null, "Arc begin not assigned.");
			Condition.Check(arc.End != null, "Arc end not assigned.");
			Condition.Check(arc.Center != null || arc.PhysicalCenter != null, "Arc center not assigned.");

			// ArcCalculator supplies the centre (from Center or PhysicalCenter) and the start and
			// end angles; the radius is taken directly from arc.R.
			var arcc = new ArcCalculator(arc);

			// Если центр дуги запредельно далеко от дуги, то Melnotro ругается => вместо дуги генерируем линию
			if (IsMelnotroCoordXCorrect(arc.Begin.X) && IsMelnotroCoordYCorrect(arc.Begin.Y) &&
			    IsMelnotroCoordXCorrect(arcc.Center.X) && IsMelnotroCoordYCorrect(arcc.Center.Y) &&
			    IsMelnotroCoordCorrect(arc.R.Value))
			{
				return CreatePolySegmentArc(MelnotroCoordX(arc.Begin.X), MelnotroCoordY(arc.Begin.Y), MelnotroCoordX(arcc.Center.X),
					MelnotroCoordY(arcc.Center.Y), MelnotroCoord(arc.R.Value), arcc.Angle1,
					arcc.Angle2);
			}

			return null;
		}

		/// <summary>
		/// Takes values that are already converted to board coordinates and adds no offset, so
		/// callers must convert beforehand.
		/// </summary>
		private PolySegment CreatePolySegmentArc(int vx, int vy, int cx, int cy, int r, double a1, double a2)
		{
			PolySegment polySegment = new PolySegment
			{
				Kind = TPolySegmentType.ePolySegmentArc,
				Vx = vx,
				Vy = vy,
				Cx = cx,
				Cy = cy,
				Radius = r,
				Angle1 = a1,
				Angle2 = a2
			};

			return polySegment;
		}

		/// <summary>
		/// Builds polygon connect-style rules scoped to IsNamedPolygon('&lt;name&gt;') and, when
		/// the zone has a clearance, registers the name with a clearance rule. Each non-SOLID case
		/// sets the direct-connect scope, adds its own rules and then jumps to the SOLID case, so
		/// the direct rule and the clearance are always handled once.
		/// </summary>
		private void CreatePolygonRules(PCBZone zone, string polygonName)
		{
			string firstScope = $@"IsNamedPolygon('{polygonName}')";

			var connectDirect =
				GlobalVars.PCBServer.PCBRuleFactory(TRuleKind.eRule_PolygonConnectStyle) as IPCB_PolygonConnectStyleRule;
			connectDirect.SetState_Name($@"Polygon_{polygonName}_ConnectDirect");
			connectDirect.SetState_Scope1Expression(firstScope);
			connectDirect.SetState_ConnectStyle(TPlaneConnectStyle.eDirectConnectToPlane);

			IPCB_PolygonConnectStyleRule connect90 = null;
			IPCB_PolygonConnectStyleRule connect45 = null;
			switch (zone.ConnectPadsMode)
			{
				// Vias and SMD pins connect directly, while through-hole pins get relief
				// connections: 45° spokes on round pads and 90° on all other shapes.
				case ZoneConnectPadsMode.THRU_HOLE_ONLY:
					connectDirect.SetState_Scope2Expression("IsVia or IsSMTPin");

					connect90 =
						GlobalVars.PCBServer.PCBRuleFactory(TRuleKind.eRule_PolygonConnectStyle) as IPCB_PolygonConnectStyleRule;
					connect90.SetState_Name($@"Polygon_{polygonName}_ConnectRelief90");
					connect90.SetState_Scope1Expression(firstScope);
					connect90.SetState_Scope2Expression("IsThruPin and (PadShape_AllLayers <> 'Round')");
					connect90.SetState_ConnectStyle(TPlaneConnectStyle.eReliefConnectToPlane);
					connect90.SetState_PolygonReliefAngle(TPolygonReliefAngle.ePolygonReliefAngle_90);

					connect45 =
						GlobalVars.PCBServer.PCBRuleFactory(TRuleKind.eRule_PolygonConnectStyle) as IPCB_PolygonConnectStyleRule;
					connect45.SetState_Name($@"Polygon_{polygonName}_ConnectRelief45");
					connect45.SetState_Scope1Expression(firstScope);
					connect45.SetState_Scope2Expression("IsThruPin and (PadShape_AllLayers = 'Round')");
					connect45.SetState_ConnectStyle(TPlaneConnectStyle.eReliefConnectToPlane);
					connect45.SetState_PolygonReliefAngle(TPolygonReliefAngle.ePolygonReliefAngle_45);

					// Relief width and gap are copied only when the zone defines them; otherwise
					// the rules keep the factory's values.
					if (zone.ThermalBridgeWidth != null)
					{
						connect90.SetState_ReliefConductorWidth(MelnotroCoord((double) zone.ThermalBridgeWidth));
						connect45.SetState_ReliefConductorWidth(MelnotroCoord((double) zone.ThermalBridgeWidth));
					}

					if (zone.ThermalGap != null)
					{
						connect90.SetState_ReliefAirGap(MelnotroCoord((double) zone.ThermalGap));
						connect45.SetState_ReliefAirGap(MelnotroCoord((double) zone.ThermalGap));
					}

					PolygonConnectStyleRules.Add(connect90);
					PolygonConnectStyleRules.Add(connect45);

					goto case ZoneConnectPadsMode.SOLID;
				// Only vias connect directly; every through-hole and SMD pin gets a relief
				// connection, split by round or non-round pad shape.
				case ZoneConnectPadsMode.THERMAL:
					connectDirect.SetState_Scope2Expression("IsVia");

					connect90 =
						GlobalVars.PCBServer.PCBRuleFactory(TRuleKind.eRule_PolygonConnectStyle) as IPCB_PolygonConnectStyleRule;
					connect90.SetState_Name($@"Polygon_{polygonName}_ConnectRelief90");
					connect90.SetState_Scope1Expression(firstScope);
					connect90.SetState_Scope2Expression("(IsThruPin or IsSMTPin) and (PadShape_AllLayers <> 'Round')");
					connect90.SetState_ConnectStyle(TPlaneConnectStyle.eReliefConnectToPlane);
					connect90.SetState_PolygonReliefAngle(TPolygonReliefAngle.ePolygonReliefAngle_90);

					connect45 =
						GlobalVars.PCBServer.PCBRuleFactory(TRuleKind.eRule_PolygonConnectStyle) as IPCB_PolygonConnectStyleRule;
					connect45.SetState_Name($@"Polygon_{polygonName}_ConnectRelief45");
					connect45.SetState_Scope1Expression(firstScope);
					connect45.SetState_Scope2Expression("(IsThruPin or IsSMTPin) and (PadShape_AllLayers = 'Round')");
					connect45.SetState_ConnectStyle(TPlaneConnectStyle.eReliefConnectToPlane);
					connect45.SetState_PolygonReliefAngle(TPolygonReliefAngle.ePolygonReliefAngle_45);

					if (zone.ThermalBridgeWidth != null)
					{
						connect90.SetState_ReliefConductorWidth(MelnotroCoord((double) zone.ThermalBridgeWidth));
						connect45.SetState_ReliefConductorWidth(MelnotroCoord((double) zone.ThermalBridgeWidth));
					}

					if (zone.ThermalGap != null)
					{
						connect90.SetState_ReliefAirGap(MelnotroCoord((double) zone.ThermalGap));
						connect45.SetState_ReliefAirGap(MelnotroCoord((double) zone.ThermalGap));
					}

					PolygonConnectStyleRules.Add(connect90);
					PolygonConnectStyleRules.Add(connect45);

					goto case ZoneConnectPadsMode.SOLID;
				// Vias connect directly and every pin is left unconnected.
				case ZoneConnectPadsMode.NO_CONNECT:
					connectDirect.SetState_Scope2Expression("IsVia");

					var connectNo =
						GlobalVars.PCBServer.PCBRuleFactory(TRuleKind.eRule_PolygonConnectStyle) as IPCB_PolygonConnectStyleRule;
					connectNo.SetState_Name($@"Polygon_{polygonName}_ConnectNO");
					connectNo.SetState_Scope1Expression(firstScope);
					connectNo.SetState_Scope2Expression("IsThruPin or IsSMTPin");
					connectNo.SetState_ConnectStyle(TPlaneConnectStyle.eNoConnect);

					PolygonConnectStyleRules.Add(connectNo);

					goto case ZoneConnectPadsMode.SOLID;
				// Any other mode throws; its position before SOLID does not matter, because case
				// order in a switch has no effect on matching.
				default:
					throw new ArgumentOutOfRangeException(nameof(ZoneConnectPadsMode), zone.ConnectPadsMode, null);
				// For SOLID the direct rule keeps no second scope, so it applies to every object
				// touching the polygon.
				case ZoneConnectPadsMode.SOLID:
					PolygonConnectStyleRules.Add(connectDirect);

					//-----------------------------------------
					//RuleType.POLYGON_CLEARANCE
					if (zone.Clearance != null)
					{
						// Rules are shared per (type, value): two zones with a clearance of 0.5
						// both add their names to the same rule's Elements.
						PCBClearanceRule rc = rules.GetOrCreateRuleByTypeAndValue(RuleType.POLYGON_CLEARANCE,(double)zone.Clearance);
						rc.Elements.Add(polygonName);
					}
					break;
			}
		}

		private void CreateSurfacePCBPrimitivesAsPolygones(PCBZone zone, V7_Layer melnotroLayer, List<IPCB_Primitive> primitives)
		{
            // Builds a named copper pour from a zone, together with its connect-style rules. In
            // viewer mode, the zone's already-filled areas are also added as child regions and
            // outline tracks.
            IPCB_Polygon polygon = (IPCB_Polygon) CreatePCBObject(TObjectId.ePolyObject);
            SetLayer(polygon, melnotroLayer);
            IPCB_LayerObject_V7 layerObject = LayerStack.GetState_LayerObject_V7(new V7_Layer(melnotroLayer));
            // The name is "<layer name>-<net name>". A zone without a net gives a name ending in a
            // hyphen.
            string polygonName = $@"{layerObject.GetState_LayerName()}-{zone.Net?.Name??""}";
            
            int tag = 1;
            // A name clash adds a counter: if "L1-GND" is taken, "L1-GND-1" is tried, then
            // "L1-GND-2", and so on.
            while (namedPolygones.ContainsKey(polygonName))
            {
	            polygonName = $@"{layerObject.GetState_LayerName()}-{zone.Net?.Name ?? ""}-{tag++}";
            }
			// Registering the name before the rules are built keeps it reserved for this polygon.
			namedPolygones.Add(polygonName,polygon);
			
            polygon.SetState_Name(polygonName);
            //------ Выделение Rules ------>>
            CreatePolygonRules(zone, polygonName);
            //<<------ Выделение Rules ------

            //------ Некоторые важные параметры полигона ------>>
            if (zone.ConnectPadsMode == ZoneConnectPadsMode.NO_CONNECT)
            {
                // A zone whose pads are not connected does not pour over any objects; every other
                // mode pours over objects on its own net.
                polygon.SetState_PourOver(TPolygonPourOver.ePolygonPourOver_None);
            }
            else
            {
                polygon.SetState_PourOver(TPolygonPourOver.ePolygonPourOver_SameNet);
            }

            // KiCad's minimum thickness becomes the neck-width threshold; without it, narrow-neck
            // removal is switched off.
            if (zone.MinThickness != null)
            {
                polygon.SetState_RemoveNarrowNecks(true);
                polygon.SetState_NeckWidthThreshold(MelnotroCoord((double) zone.MinThickness));
            }
            else
            {
                polygon.SetState_RemoveNarrowNecks(false);
            }

            // Islands are kept regardless of area, while dead copper is always removed.
            polygon.SetState_RemoveIslandsByArea(false);
            polygon.SetState_RemoveDead(true);

            if (zone.HatchSize != null)
                polygon.SetState_TrackSize(MelnotroCoord((double) zone.HatchSize));

            // The KiCad priority is used directly as the pour order index.
            if (zone.Priority != null)
                polygon.SetState_PourIndex((int) zone.Priority);
            
            // Only an explicit Fill=false produces an unfilled outline; null and true both give a
            // solid pour.
            if (zone.Fill != null && !(bool)zone.Fill)
            {
	            polygon.SetState_PolyHatchStyle(TPolyHatchStyle.ePolyNoHatch);
            }
            else
            {
	            polygon.SetState_PolyHatchStyle(TPolyHatchStyle.ePolySolid);
            }
            //<<------ Некоторые важные параметры полигона ------

            List<PolySegment> polygonSegments = new List<PolySegment>();
            // Corner smoothing is applied only when the zone also has a radius; otherwise the
            // zone's raw vertices are used as they are.
            if (zone.SmoothingMode == ZoneSmoothingMode.FILLET && zone.Radius != null)
            {
                VertexList vertices = new VertexList();
                LineUtils.PrepareVerticesForDrawing(zone.Surface.Shape, vertices,
                    LineUtils.LineProcessType.MAKE_FILLET, (double) zone.Radius);
                GetPolySegments(vertices, polygonSegments);
            }
            else if (zone.SmoothingMode == ZoneSmoothingMode.CHAMFER && zone.Radius != null)
            {
                VertexList vertices = new VertexList();
                LineUtils.PrepareVerticesForDrawing(zone.Surface.Shape, vertices,
                    LineUtils.LineProcessType.MAKE_CHAMFER, (double) zone.Radius);
                GetPolySegments(vertices, polygonSegments);
            }
            else
            {
                GetPolySegments(zone.Surface.Shape.Vertices, polygonSegments);
            }
            
            //------ Сформировать полигон ------>>
            if (polygonSegments.Count > 0)
            {
                // The segment list is written one slot past PointCount, with segment 0 repeated at
                // the end. For example, four segments fill indices 0–3, and index 4 receives
                // segment 0 to close the outline.
                polygon.SetState_PointCount(polygonSegments.Count);
                for (int i = 0; i < polygonSegments.Count; i++)
                {
                    polygon.SetState_Segments(i, polygonSegments.ElementAt(i));
                }

                polygon.SetState_Segments(polygonSegments.Count, polygonSegments.ElementAt(0));
                // A zone whose outline yields no segments produces no polygon.
                primitives.Add(polygon);
            }
            //<<------ Сформировать полигон ------

            if (Options.InViewerMode)
            {
                //------ Открутить заполненный полигон (многоугольники во многих вершинах) ------>>
                foreach (Surface surface in zone.FilledPolygons)
                {
                    // Filled areas with an empty vertex list are skipped; the others become copper
                    // regions owned by the polygon rather than entries in primitives.
                    IPCB_Contour contour = CreatePCBContourFromVertices(surface.Shape.Vertices);
                    if (contour == null)
                    {
                        continue;
                    }

                    IPCB_Region region = (IPCB_Region) CreatePCBObject(TObjectId.eRegionObject);
                    SetLayer(region, melnotroLayer);
                    region.SetState_Kind(TRegionKind.eRegionKind_Copper);
                    region.SetOutlineContour(contour);
                    polygon.AddPCBObject(region);

                    VertexList verlist = new VertexList();
                    LineUtils.PrepareVerticesForDrawing(surface.Shape, verlist, LineUtils.LineProcessType.NO_PROCESS,
                        0.0);
                    // The fill outline is closed by repeating its first vertex only when it has
                    // more than two vertices, and its tracks use MinThickness as their width.
                    if (verlist.Count > 2)
                        verlist.Add(verlist[0]);
                    var prms = new List<IPCB_Primitive>();
                    CreateVerticesPCBPrimitives(verlist, melnotroLayer, prms, zone.MinThickness);
                    foreach (var f in prms)
                    {
                        polygon.AddPCBObject(f);
                    }
                }
                //<<------ Открутить заполненный полигон ------
            }
        }
		
		private void CreateSurfacePCBPrimitivesAsContour(PCBZone zone, V7_Layer melnotroLayer, List<IPCB_Primitive> primitives)
		{
			// Applies the same smoothing choice as the polygon path, then draws the result as a
			// closed track outline through CreateContourPCBPrimitives.
			VertexList vertices = new VertexList();
			if (zone.SmoothingMode == ZoneSmoothingMode.FILLET && zone.Radius != null)
			{
				LineUtils.PrepareVerticesForDrawing(zone.Surface.Shape, vertices, LineUtils.LineProcessType.MAKE_FILLET, (double)zone.Radius);
			}
			else if (zone.SmoothingMode == ZoneSmoothingMode.CHAMFER && zone.Radius != null)
			{
				LineUtils.PrepareVerticesForDrawing(zone.Surface.Shape, vertices, LineUtils.LineProcessType.MAKE_CHAMFER, (double)zone.Radius);
			}
			else
			{
				LineUtils.PrepareVerticesForDrawing(zone.Surface.Shape, vertices, LineUtils.LineProcessType.NO_PROCESS, 0);
			}
			
			CreateContourPCBPrimitives(vertices, melnotroLayer, primitives);
		}

		protected virtual void CreateSurfacePCBPrimitives(PCBZone zone, V7_Layer melnotroLayer, List<IPCB_Primitive> primitives,
			TSurfaceImportType importType = TSurfaceImportType.IMPORT_AS_REGION, bool createAsRegionKindCopper = false)
		{
			// createAsRegionKindCopper is used only for IMPORT_AS_REGION; the other import types
			// ignore it.
			switch (importType)
			{
				case TSurfaceImportType.IMPORT_AS_REGION:
					CreateSurfacePCBPrimitivesAsRegions(zone.Surface, melnotroLayer, primitives, createAsRegionKindCopper);
					break;
				case TSurfaceImportType.IMPORT_AS_POLYGONE:
					CreateSurfacePCBPrimitivesAsPolygones(zone, melnotroLayer, primitives);
					break;
				case TSurfaceImportType.IMPORT_AS_CONTOUR:
					CreateSurfacePCBPrimitivesAsContour(zone, melnotroLayer, primitives);
					break;
				case TSurfaceImportType.IMPORT_AS_CUTOUT:
					CreateSurfacePCBPrimitivesAsCutoutRegions(zone, melnotroLayer, primitives);
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(importType), importType, null);
			}
		}

		#endregion
		#region Импорт графики

		protected bool ImportLine(IPCB_Primitive pcbContainer, PCBLine line)
		{
			// An unmapped layer, or a line that yields no objects, reports false.
			if (!MelnotroLayerByKiCadLayer(line.Layer, out V7_Layer melnotroLayer))
			{
				return false;
			}

			List<IPCB_Primitive> primitives = new List<IPCB_Primitive>();
			CreateLinePCBPrimitives(line.Line, melnotroLayer, primitives);
			if (primitives.Count > 0)
			{
				foreach (IPCB_Primitive primitive in primitives)
				{
					AddPrimitiveToContainer(pcbContainer, primitive, line);
				}

				return true;
			}

			return false;
		}

		protected bool ImportArc(IPCB_Primitive pcbContainer, PCBArc arc)
		{
			if (!MelnotroLayerByKiCadLayer(arc.Layer, out V7_Layer melnotroLayer))
			{
				return false;
			}

			// The arc's width comes from its begin point; CreateArcPCBPrimitive leaves the width
			// at its default when that is null.
			IPCB_Arc melnotroArc = CreateArcPCBPrimitive(arc.Arc, arc.Arc.Begin.Width, melnotroLayer);
			if (melnotroArc != null)
			{
				AddPrimitiveToContainer(pcbContainer, melnotroArc, arc);
				return true;
			}

			return false;
		}

		/// <summary>
		///   Imports KiCad rectangular.
		/// </summary>
		protected bool ImportRect(IPCB_Primitive pcbContainer, PCBRect rect)
		{
			// The border is always drawn as tracks and arcs; Fill additionally adds copper regions
			// built from the same vertices, through the same clip and split pipeline used for
			// surfaces.
			if (!MelnotroLayerByKiCadLayer(rect.Layer, out V7_Layer melnotroLayer))
			{
				return false;
			}

			Condition.Check(rect.Line != null, "Rect line not assigned.");
			Condition.Check(rect.Line?.Vertices != null, "Line vertices not assigned.");
			// A rectangle without vertices reports false and creates nothing.
			if (rect.Line?.Vertices == null)
			{
				return false;
			}

			Condition.Check(rect.Line != null && rect.Line.Vertices.Any(), "Line vertices list is empty.");

			List<IPCB_Primitive> primitives = new List<IPCB_Primitive>();
			CreateLinePCBPrimitives(rect.Line, melnotroLayer, primitives);
			if (rect.Fill)
			{
				IPCB_Contour contour = CreatePCBContourFromVertices(rect.Line.Vertices);
				if (contour != null)
				{
					IPCB_GeometricPolygon polygon = GlobalVars.PCBServer.PCBGeometricPolygonFactory();
					polygon.AddContour(contour);
					IPCB_GeometricPolygon emptyPoly = GlobalVars.PCBServer.PCBGeometricPolygonFactory();
					GlobalVars.PCBServer.PCBContourUtilities().ClipSetSet(TSetOperation.eSetOperation_Intersection, polygon, emptyPoly,
						polygon);
					IInterfaceList connectedPolygons = new IntfList();
					GlobalVars.PCBServer.PCBContourUtilities().SplitIntoConnectedPolygons(polygon, connectedPolygons);
					for (int i = 0; i < connectedPolygons.GetCount(); i++)
					{
						polygon = connectedPolygons.Get(i) as IPCB_GeometricPolygon;
						IPCB_Region region = (IPCB_Region) CreatePCBObject(TObjectId.eRegionObject);
						SetLayer(region, melnotroLayer);
						region.SetGeometricPolygon(polygon);
						region.SetState_Kind(TRegionKind.eRegionKind_Copper);
						primitives.Add(region);
					}
				}
			}

			if (primitives.Count > 0)
			{
				foreach (IPCB_Primitive primitive in primitives)
				{
					AddPrimitiveToContainer(pcbContainer, primitive, rect);
				}

				return true;
			}

			return false;
		}

		protected bool ImportCircle(IPCB_Primitive pcbContainer, PCBCircle rect)
		{
			// Same flow as ImportRect. A circle whose vertex list is a single arc becomes four
			// quarter arcs in CreatePCBContourFromVertices when it is filled.
			if (!MelnotroLayerByKiCadLayer(rect.Layer, out V7_Layer melnotroLayer))
			{
				return false;
			}

			Condition.Check(rect.Line != null, "Circle line not assigned.");
			Condition.Check(rect.Line?.Vertices != null, "Circle vertices not assigned.");
			if (rect.Line?.Vertices == null)
			{
				return false;
			}

			Condition.Check(rect.Line != null && rect.Line.Vertices.Any(), "Circle vertices list is empty.");

			List<IPCB_Primitive> primitives = new List<IPCB_Primitive>();
			CreateLinePCBPrimitives(rect.Line, melnotroLayer, primitives);
			if (rect.Fill)
			{
				IPCB_Contour contour = CreatePCBContourFromVertices(rect.Line.Vertices);
				if (contour != null)
				{
					IPCB_GeometricPolygon polygon = GlobalVars.PCBServer.PCBGeometricPolygonFactory();
					polygon.AddContour(contour);
					IPCB_GeometricPolygon emptyPoly = GlobalVars.PCBServer.PCBGeometricPolygonFactory();
					GlobalVars.PCBServer.PCBContourUtilities().ClipSetSet(TSetOperation.eSetOperation_Intersection, polygon, emptyPoly,
						polygon);
					IInterfaceList connectedPolygons = new IntfList();
					GlobalVars.PCBServer.PCBContourUtilities().SplitIntoConnectedPolygons(polygon, connectedPolygons);
					for (int i = 0; i < connectedPolygons.GetCount(); i++)
					{
						polygon = connectedPolygons.Get(i) as IPCB_GeometricPolygon;
						IPCB_Region region = (IPCB_Region) CreatePCBObject(TObjectId.eRegionObject);
						SetLayer(region, melnotroLayer);
						region.SetGeometricPolygon(polygon);
						region.SetState_Kind(TRegionKind.eRegionKind_Copper);
						primitives.Add(region);
					}
				}
			}

			if (primitives.Count > 0)
			{
				foreach (IPCB_Primitive primitive in primitives)
				{
					AddPrimitiveToContainer(pcbContainer, primitive, rect);
				}

				return true;
			}

			return false;
		}

		protected bool ImportPad(IPCB_Primitive pcbContainer, PCBSymbolPad pad, ILogSection logSection)
		{
			// Reports true in both branches, so a pad that is not created does not make
			// ImportPrimitives return false.
			Condition.Check(pad != null, "Pad not assigned.");
			IPCB_Pad melnotroPad = CreatePad(pcbContainer, pad, logSection);
			if (melnotroPad != null)
			{
				AddPrimitiveToContainer(pcbContainer, melnotroPad, pad);
				return true;
			}

			return true;
		}

		protected virtual IPCB_Pad CreatePad(IPCB_Primitive pcbContainer, PCBSymbolPad pad, ILogSection logSection)
		{
			// The steps run in this order: hole, shape and size, rotation, location, custom
			// geometry, then layer. The rotation is applied before the location is written.
			IPCB_Pad melnotroPad = (IPCB_Pad) CreatePCBObject(TObjectId.ePadObject);
			melnotroPad.SetState_Name(pad.Name);
			melnotroPad.SetState_Mode(TPadMode.ePadMode_Simple);

			if (pad.Type == FootprintPadstackType.THRU_HOLE || pad.Type == FootprintPadstackType.NP_THRU_HOLE)
			{
				if (pad.Drill.HasValue)
				{
					// A second drill value makes a slot: HoleSize takes Drill2 and HoleWidth takes
					// Drill. A single value gives a round hole. A through-hole pad without a drill
					// value keeps the factory hole settings.
					if (pad.Drill2.HasValue)
					{
						melnotroPad.SetState_HoleType(TExtendedHoleType.eSlotHole);
						melnotroPad.SetState_HoleSize(MelnotroCoord(pad.Drill2.Value));
						melnotroPad.SetState_HoleWidth(MelnotroCoord(pad.Drill.Value));
					}
					else
					{
						melnotroPad.SetState_HoleType(TExtendedHoleType.eRoundHole);
						melnotroPad.SetState_HoleSize(MelnotroCoord(pad.Drill.Value));
					}
				}
			}
			else
			{
				// Pads that are not through-hole get no hole.
				melnotroPad.SetState_HoleSize(0);
			}
			
			// The boolean result is not checked; when the shape is unsupported, the error is
			// logged there and the pad is still returned.
			CustomizePadGeometry(melnotroPad, pad, logSection);
			
			// The pad's absolute KiCad angle is made relative to the container's rotation and
			// normalised to [0, 360). For example, a pad at 90° in a footprint rotated 180° gives
			// −90, then 270.
			double angle = pad.Angle.GetValueOrDefault();
			angle -= PrimitivesRotation();
			while (angle < 0)
			{
				angle += 360;
			}

			angle = angle % 360;
			if (angle != 0)
			{
				melnotroPad.RotateAroundXY(MelnotroCoordX(pad.Pt.X), MelnotroCoordY(pad.Pt.Y), angle);
			}

			if (pad.DrillOffset != null)
			{
				//------ DrillOffset depends on angle ------>>
				double x = pad.DrillOffset.X;
				// The drill offset is turned by the pad's own absolute angle, not the relative
				// one, and added to the pad position, so the pad location ends up at the hole.
				double y = pad.DrillOffset.Y;
				GeometryUtils.RotatePoint(0, 0, pad.Angle.GetValueOrDefault(), ref x, ref y);
				//<<------ DrillOffset depends on angle ------
				melnotroPad.SetState_XLocation(MelnotroCoordX(pad.Pt.X + x));
				melnotroPad.SetState_YLocation(MelnotroCoordY(pad.Pt.Y + y));
			}
			else
			{
				melnotroPad.SetState_XLocation(MelnotroCoordX(pad.Pt.X));
				melnotroPad.SetState_YLocation(MelnotroCoordY(pad.Pt.Y));
			}

			if (pad.GeometryList.Any())
			{
				// MelnotroCoordX/Y already include the outer offset, so the pushed origin is the
				// pad's absolute board position; nested offsets replace rather than add, and this
				// push must not be added again.
				SetPrimitivesOffset(MelnotroCoordX(pad.Pt.X), MelnotroCoordY(pad.Pt.Y));
				try
				{
					foreach (PCBLayer layer in pad.Layers)
					{
						if (MelnotroLayerByKiCadLayer(layer, out V7_Layer melnotroLayer))
						{
							List<IPCB_Primitive> primitives = new List<IPCB_Primitive>();
							// Geometry is produced once for every mapped pad layer and is rotated
							// by the same relative angle as the pad.
							if (CreatePCBPrimitivesFromGeometryList(pad.GeometryList, melnotroLayer, angle, primitives))
							{
								foreach (IPCB_Primitive primitive in primitives)
								{
									AddPrimitiveToContainer(pcbContainer, primitive, pad);
								}
							}
						}
					}
				}
				finally
				{
					RevokeLastPrimitivesOffset();
				}
			}

			if (pad.Type == FootprintPadstackType.THRU_HOLE || pad.Type == FootprintPadstackType.NP_THRU_HOLE)
			{
				// Through-hole pads span all layers through the V6 multi-layer constant.
				SetLayer(melnotroPad, TV6_Layer.eMultiLayer);
			}
			else if (pad.Type == FootprintPadstackType.SMD || pad.Type == FootprintPadstackType.CONNECT)
			{
				V7_Layer pl = new V7_Layer(TLayerConstant.cNoLayer);
				// SMD and connect pads take the first mapped conductive layer, and fall back to
				// the first mapped non-conductive layer. Other pad types keep the factory layer.
				foreach (PCBConductiveLayer layer in pad.Layers.OfType<PCBConductiveLayer>())
				{
					if (MelnotroLayerByKiCadLayer(layer, out pl))
					{
						SetLayer(melnotroPad, pl);
						break;
					}
				}

				if (pl.ID == (uint) TLayerConstant.cNoLayer)
				{
					foreach (PCBNonConductiveLayer layer in pad.Layers.OfType<PCBNonConductiveLayer>())
					{
						if (MelnotroLayerByKiCadLayer(layer, out pl))
						{
							SetLayer(melnotroPad, pl);
							break;
						}
					}
				}
			}

			return melnotroPad;
		}
		
		protected void SetPadThermalData(IPCB_Pad melnotroPad, PCBSymbolPad kicadPad)
		{
			if (melnotroPad == null || kicadPad == null)
			{
				return;
			}
			
            // Only the KiCad zone-connect values 0, 1 and 2 are handled; a missing or out-of-range
            // value leaves the pad's thermal settings untouched.
            if (!kicadPad.ZoneConnect.HasValue || kicadPad.ZoneConnect < 0 || kicadPad.ZoneConnect > 2)
			{
				return;
			}

			if (melnotroPad is IPCB_PolygonThermalRelief polythermalRelief)
			{
				foreach (PCBLayer layer in kicadPad.Layers)
				{
					if (layer is PCBConductiveLayer)
					{
						if (MelnotroLayerByKiCadLayer(layer, out V7_Layer melnotroLayer))
						{
							// The relief data is read, changed and written back separately for
							// each mapped conductive layer, marked as user-defined so the pad's
							// own values take effect.
							TPadViaThermalReliefData thermalReliefData = polythermalRelief.GetProperty_ThermalReliefData(new V7_LayerBase(melnotroLayer));
							thermalReliefData.DefinedType = TThermalReliefDefinedType.trdUser;
							switch (kicadPad.ZoneConnect)
							{
								case 0:		// connect pads mode: None (not connected)
									thermalReliefData.ConnectStyle = TPlaneConnectStyle.eNoConnect;
									break;
								case 1:		// connect pads mode: Thermal Relief
									thermalReliefData.ConnectStyle = TPlaneConnectStyle.eReliefConnectToPlane;

									// Gap and spoke width are copied only in relief mode, and only
									// when KiCad defines them.
									if (kicadPad.ThermalGap.HasValue)
									{
										thermalReliefData.AirGapWidth =MelnotroCoord(kicadPad.ThermalGap.Value);
									}

									if (kicadPad.ThermalWidth.HasValue)
									{
										thermalReliefData.ConductorWidth = MelnotroCoord(kicadPad.ThermalWidth.Value);
									}

									break;
								case 2:		// connect pads mode: Solid
									thermalReliefData.ConnectStyle = TPlaneConnectStyle.eDirectConnectToPlane;
									break;
							}

							polythermalRelief.SetProperty_ThermalReliefData(new V7_LayerBase(melnotroLayer),thermalReliefData);
						}
					}
				}
			}
		}
		protected void SetPadMasks(IPCB_Pad melnotroPad, PCBSymbolPad kicadPad,double? padToMaskClearance, double? padToPasteClearance)
		{
			if (melnotroPad == null || kicadPad == null)
			{
				return;
			}
			
			// Each expansion falls back from pad to component to the parameter. For example, a pad
			// with no margin inside a component with a 0.05 margin gets 0.05, whatever the
			// parameter says.
			double? solderMaskExpansion    = kicadPad.SolderMaskMargin  ?? CurrentComponent?.SolderMaskMargin ?? padToMaskClearance;
			double? solderPasteEpxpansion  = kicadPad.SolderPasteMargin ?? CurrentComponent?.SolderPasteMargin ?? padToPasteClearance;

			bool frontMask = false;
			bool backMask = false;
			bool frontPaste = false;
			bool backPaste = false;
			bool topCopper = false;
			bool bottomCopper = false;
			
			// Records which of the six outer layers (mask, paste and copper on each side) the
			// pad's mapped layers include.
			foreach (PCBLayer layer in kicadPad.Layers)
			{
				V7_Layer v7Layer = new V7_Layer(TLayerConstant.cNoLayer);
				if (MelnotroLayerByKiCadLayer(layer, out v7Layer))
				{
					if (v7Layer.ID == (uint)TV6_Layer.eTopSolder) frontMask = true;
					if (v7Layer.ID == (uint)TV6_Layer.eBottomSolder) backMask = true;
					if (v7Layer.ID == (uint)TV6_Layer.eTopPaste) frontPaste = true;
					if (v7Layer.ID == (uint)TV6_Layer.eBottomPaste) backPaste = true;
					if (v7Layer.ID == (uint)TV6_Layer.eTopLayer) topCopper = true;
					if (v7Layer.ID == (uint)TV6_Layer.eBottomLayer) bottomCopper = true;
				}
			}
			
			
			// The cache is left untouched only when neither expansion is known and both mask and
			// both paste layers are present.
			if (solderMaskExpansion != null || solderPasteEpxpansion!=null || !frontMask || !backMask || !frontPaste || !backPaste)
			{
                // Removing an opening uses an expansion of minus the pad's larger side: a 1.5×2.0
                // pad gets −2.0, which shrinks the opening past zero.
                double maxSize = Math.Max(kicadPad.Size.X, kicadPad.Size.Y);

                TV7_PadCache pcache = melnotroPad.GetState_Cache();
				
                // SolderMask setup ------------------------------------------->>
				if (frontMask != backMask)
				{					
					// Mask on one side only. Through-hole pads use separate top and bottom values,
					// giving the missing side the removing expansion; a null expansion on the
					// present side becomes 0.
					pcache.SolderMaskExpansionValid = TCacheState.eCacheManual;

					if (kicadPad.Type == FootprintPadstackType.THRU_HOLE || kicadPad.Type == FootprintPadstackType.NP_THRU_HOLE)
					{
						pcache.UseSeparateExpansions = true;
						pcache.SolderMaskExpansion = frontMask
							? MelnotroCoord(solderMaskExpansion.GetValueOrDefault())
							: -MelnotroCoord(maxSize);
						
						pcache.SolderMaskBottomExpansion = backMask
							? MelnotroCoord(solderMaskExpansion.GetValueOrDefault())
							: -MelnotroCoord(maxSize);
					}
					else
					{
                        // Single-sided pads share one value, which keeps the opening only when the
                        // mask side matches a copper side of the pad.
                        pcache.UseSeparateExpansions = false;
						if ((frontMask & topCopper) || (backMask & bottomCopper))
						{
							pcache.SolderMaskExpansion = MelnotroCoord(solderMaskExpansion.GetValueOrDefault());
						}
						else
						{
							pcache.SolderMaskExpansion = -MelnotroCoord(maxSize);
						}
					}
                    
                } else if (frontMask)
                {
	                // Mask on both sides: an expansion is written only when one is known,
	                // otherwise the cache's own values stay.
	                if (solderMaskExpansion != null)
	                {
		                pcache.SolderMaskExpansionValid = TCacheState.eCacheManual;
		                pcache.UseSeparateExpansions = false;
		                pcache.SolderMaskExpansion = MelnotroCoord((double)solderMaskExpansion);
	                }
                }
                else	// удалить
                {
					// Mask on neither side: the opening is removed.
					pcache.SolderMaskExpansionValid = TCacheState.eCacheManual;
					pcache.UseSeparateExpansions = false;
					pcache.SolderMaskExpansion = -MelnotroCoord(maxSize);
                }
                
                // Paste -------------------------------------------------------------->>
				if (backPaste==false && frontPaste==false)
                {
	                pcache.PasteMaskExpansionValid = TCacheState.eCacheManual;
	                pcache.PasteMaskExpansion = -MelnotroCoord(maxSize);
                }
                else if (solderPasteEpxpansion != null)
                {
	                pcache.PasteMaskExpansionValid = TCacheState.eCacheManual;
	                pcache.PasteMaskExpansion = MelnotroCoord((double)solderPasteEpxpansion);
                }

				// The changed copy is written back; edits to pcache only take effect through this
				// call.
				melnotroPad.SetState_Cache(pcache);
			}
		}
		protected bool CustomizePadGeometry(IPCB_Pad melnotroPad, PCBSymbolPad pad, ILogSection logSection)
		{
			Condition.Check(melnotroPad != null, "geometry not assigned.");
			// Shape and size are set on the multi-layer entry when that counts as a signal or
			// family layer, otherwise on the top layer.
			V7_Layer desiredLayer = new V7_Layer(TLayerConstant.cMultiLayer);
			V7_Layer actualLayer = null;
			if (desiredLayer.IsSignalLayer() || desiredLayer.IsFamilyLayer())
			{
				actualLayer = desiredLayer;
			}
			else
			{
				actualLayer = new V7_Layer(TV6_Layer.eTopLayer);
			}

			TShape shape = TShape.eNoShape;
			// OVAL becomes a rounded rectangle, and is later given a 100% corner radius; TRAPEZOID
			// becomes a plain rectangle.
			switch (pad.Shape)
			{
				case FootprintPadstackShape.RECT:
					shape = TShape.eRectangular;
					break;
				case FootprintPadstackShape.ROUND_RECT:
					shape = TShape.eRoundedRectangular;
					break;
				case FootprintPadstackShape.CIRCLE:
					shape = TShape.eRounded;
					break;
				case FootprintPadstackShape.OVAL:
					shape = TShape.eRoundedRectangular;
					break;
				case FootprintPadstackShape.TRAPEZOID:
					shape = TShape.eRectangular;
					break;

				case FootprintPadstackShape.CUSTOM:
					// Custom pads are approximated by their anchor shape with a warning. An
					// unknown anchor logs an error and returns false. A missing or empty anchor
					// leaves eNoShape and continues.
					string anchor = pad.TryGetPropertyValueS("anchor");
					if (!string.IsNullOrEmpty(anchor))
					{
						if (anchor == "rect")
						{
							shape = TShape.eRectangular;
							LogSectionHelper.AddWarning(logSection, $"Custom pad '{melnotroPad.GetState_Name()}' shape 'anchor rect' translated to '{shape}'");
						}
						else if (anchor == "circle")
						{
							shape = TShape.eRounded;
							LogSectionHelper.AddWarning(logSection, $"Custom pad '{melnotroPad.GetState_Name()}' shape 'anchor circle' translated to '{shape}'");
						}
						else
						{
							LogSectionHelper.AddError(logSection, $"Custom pad '{melnotroPad.GetState_Name()}' geometry not implemented.");
							return false;
						}
					}

					break;
				default:
					LogSectionHelper.AddError(logSection, $"Geometry for pad not implemented.");
					return false;
			}

			melnotroPad.SetState_StackShapeOnLayer(actualLayer, shape);
			// The shape is read back, and a warning is logged if the pad did not accept it.
			if (melnotroPad.GetState_StackShapeOnLayer(actualLayer) != shape)
			{
				LogSectionHelper.AddWarning(logSection, "Cannot change shape of melnotro Pad '{0}' to '{1}'",
					melnotroPad.GetState_Name(), shape);
			}

			Condition.Check(pad.Size != null, "Pad size is undefined.");
			// Size is converted without the offset because it is an extent, not a position.
			melnotroPad.SetState_XStackSizeOnLayer(actualLayer, MelnotroCoord(pad.Size.X));
			melnotroPad.SetState_YStackSizeOnLayer(actualLayer, MelnotroCoord(pad.Size.Y));
			if (pad.Shape == FootprintPadstackShape.ROUND_RECT)
			{
				// The ratio becomes a whole percentage: 0.25 gives 25. Convert.ToByte throws for
				// results outside 0–255.
				if (pad.RoundRectRatio.HasValue)
				{
					((IPCB_Pad2) melnotroPad).SetState_StackCRPctOnLayer(actualLayer,
						Convert.ToByte(Math.Round(100.0 * pad.RoundRectRatio.Value)));
				}
			}
			
			// A 100% corner radius turns the rounded rectangle into the oval KiCad describes.
			if (pad.Shape == FootprintPadstackShape.OVAL)
			{
				((IPCB_Pad2) melnotroPad).SetState_StackCRPctOnLayer(actualLayer, Convert.ToByte(100));
			}
			
			return true;
		}

		private bool CreatePCBPrimitivesFromGeometryList(GeometryList geometries, V7_Layer melnotroLayer, double? rotateAngle, List<IPCB_Primitive> primitives)
		{
			bool res = true;
			
			// Геометрия описана в координатах с точкой отсчета 0,0 => запомнить точку отссчета (например pad.Pt), сделать все объекты геометрии
			// затем повернуть их вокруг 0,0 при необходимости и сделать объект смещения для всех функций add - оftset, а в конце revokeOffset
			
			var pt = new Pt(0, 0);

			// The geometry is defined around (0, 0). Each item is deep-copied before rotation so
			// the pad's own GeometryList is not changed, and the pushed pad offset then moves the
			// copies into place when their coordinates are converted.
			foreach (Geometry g in geometries)
			{
				var geometry = g;
				geometry = (Geometry)geometry.DeepCopy();
				if (rotateAngle != null)
				{
					// Only positive angles rotate; the caller passes an angle already normalised
					// to [0, 360), so zero means no turn.
					if (rotateAngle.Value > 0)
					{
                        geometry.RotateAboutPoint(pt, rotateAngle.Value);
					}
				}
				
				// The result is false if any geometry item has an unsupported type, but every item
				// is still processed.
				res = CreateGeometryPCBPrimitives(geometry, melnotroLayer, primitives) & res;
			}
			return res;
		}
		
		protected bool CreateGeometryPCBPrimitives(Geometry geometry, V7_Layer melnotroLayer, List<IPCB_Primitive> primitives, bool createAsRegionKindCopper = false)
		{
			Condition.Check(geometry != null, "Geometry is undefined.");
			Condition.Check(melnotroLayer != null, "Melnotro layer is undefined.");
			Condition.Check(primitives != null, "Primitives collection is undefined.");

			// Lines become tracks and arcs; surfaces always become copper regions here, whatever
			// the layer; any other geometry type creates nothing and returns false.
			if (geometry is Line l)
			{
				CreateLinePCBPrimitives(l, melnotroLayer, primitives);
				return true;
			}

			if (geometry is Surface s)
			{
				CreateSurfacePCBPrimitivesAsRegions(s, melnotroLayer, primitives, true);
				return true;
			}

			return false;
		}

		#endregion
		#region Импорт графики

		protected bool ImportGraphicsPolygone(IPCB_Primitive pcbContainer, PCBGrPolygone polygone)
		{
			// Unlike the other importers, an unmapped layer reports success here.
			if (!MelnotroLayerByKiCadLayer(polygone.Layer, out V7_Layer melnotroLayer))
			{
				return true;
			}

			List<IPCB_Primitive> primitives = new List<IPCB_Primitive>();
			// Filled polygons become copper regions; unfilled ones are drawn as their outline
			// only.
			if (polygone.Fill)
			{
				CreateSurfacePCBPrimitivesAsRegions(polygone.Surface, melnotroLayer, primitives, true);
			}
			else
			{

				CreateLinePCBPrimitives(polygone.Surface.Shape, melnotroLayer, primitives);
			}

			if (primitives.Count > 0)
			{
				foreach (IPCB_Primitive primitive in primitives)
				{
					AddPrimitiveToContainer(pcbContainer, primitive, polygone);
				}

				return true;
			}

			return false;
		}

		protected bool ImportText(IPCB_Primitive pcbContainer, PCBText text)
		{
			if (!MelnotroLayerByKiCadLayer(text.Layer, out V7_Layer melnotroLayer))
			{
				return false;
			}

			// CreateTextPCBPrimitive always returns an object in this class, so a mapped layer
			// leads to one added text.
			IPCB_Text melnotroText = CreateTextPCBPrimitive(text.Text, melnotroLayer);
			if (melnotroText != null)
			{
				AddPrimitiveToContainer(pcbContainer, melnotroText, text);
				return true;
			}

			return false;
		}
        
		protected void SetText(Text text, IPCB_Text pcbText, bool replaceFormulaByValue = false)
		{
			Condition.Check(text != null, "Text not assigned.");
			Condition.Check(text.Pt != null, "Pt not assigned.");
			Condition.Check(text.String != null, "String not assigned.");

			// A configured font name switches to TrueType with that font; otherwise stroke font 2
			// is used.
			if (!string.IsNullOrEmpty(Options.FontName))
			{
				pcbText.SetState_UseTTFonts(true);
				pcbText.SetState_FontName(Options.FontName);
			}
			else
			{
				pcbText.SetState_FontID(2); // Don't use Melnotro Font - it contains "|"
			}

			// The text is placed at its KiCad anchor for now; SetTextProperties later moves it
			// according to the justification.
			pcbText.SetState_XLocation(MelnotroCoordX(text.Pt.X));
			pcbText.SetState_YLocation(MelnotroCoordY(text.Pt.Y));

			string textstring = text.String;
			if (!string.IsNullOrEmpty(textstring))
			{
				// KiCad text formulae
				if (replaceFormulaByValue && (CurrentComponent != null))
				{
					// Placeholders are replaced by the component's real reference and value. For
					// example, "${REFERENCE}" with reference R5 becomes "R5". An empty reference
					// or value leaves its placeholder in place.
					string c = CurrentComponent.Reference;
					if (!string.IsNullOrEmpty(c))
					{
						textstring = textstring.Replace("${REFERENCE}", c);
						textstring = textstring.Replace("%R", c);
					}

					string v = CurrentComponent.Value;
					if (!string.IsNullOrEmpty(v))
					{
						textstring = textstring.Replace("${VALUE}", v);
						textstring = textstring.Replace("%V", v);
					}
				}
				else
				{
					// Without values to substitute, the placeholders become the special strings
					// '.Designator' and '.Comment'.
					textstring = textstring.Replace("${REFERENCE}", "'.Designator'");
					textstring = textstring.Replace("%R", "'.Designator'");

					textstring = textstring.Replace("${VALUE}", "'.Comment'");
					textstring = textstring.Replace("%V", "'.Comment'");
				}

				pcbText.SetState_Text(textstring);
			}

			// The multiline decision uses the original string, not the substituted one.
			if (text.String.Split('\n').Length > 1)
			{
				pcbText.SetState_Multiline(true);
			}

			// Each size is set only when KiCad supplies it, so missing values keep the text
			// object's defaults.
			SetMelnotroCoord(pcbText.SetState_Width, text.StrokeWidth);
			SetMelnotroCoord(pcbText.SetState_Size, text.Height);
			SetMelnotroCoord(pcbText.SetState_TTFTextWidth, text.Width);
			pcbText.SetState_Italic(text.Italic == TextItalic.Itallic);
		}

		private CoordRect GetPlacedTextRectBoundingRectangle(Text text, V7_Layer melnotroLayer)
		{
			// Measures the text by briefly adding a copy with substituted values to the board and
			// reading its bounding box. The copy is removed again before returning.
			IPCB_Text melnotroText = (IPCB_Text) CreatePCBObject(TObjectId.eTextObject);
			SetLayer(melnotroText, melnotroLayer);
			SetText(text, melnotroText, true);
			MelnotroBoard.AddPCBObject(melnotroText);
			melnotroText.SetState_XSizeYSize();
			CoordRect rect = new CoordRect(melnotroText.BoundingRectangle());
			MelnotroBoard.RemovePCBObject(melnotroText);
			return rect;
		}

		protected void SetTextProperties(Text text, IPCB_Text pcbText, bool additionalFlip = false)
        {
			SetText(text, pcbText, false);

			// A zero-size box at the anchor, used as the reference for the placement rectangle.
			CoordRect placedTextRect = new CoordRect();
			placedTextRect.Left = MelnotroCoordX(text.Pt.X);
			placedTextRect.Bottom = MelnotroCoordY(text.Pt.Y);
			placedTextRect.Right = placedTextRect.Left;
			placedTextRect.Top = placedTextRect.Bottom;

			CoordRect placementRect = GetPlacedTextRectBoundingRectangle(text,
				pcbText.GetState_V7Layer());

			int width = CoordRectHelper.Width(placementRect);
			int height = CoordRectHelper.Height(placementRect);
			// The text is centred vertically on the anchor, half the height above and half below;
			// integer division drops odd units.
			placementRect.Top = placedTextRect.Bottom + height / 2;
			placementRect.Bottom = placedTextRect.Bottom - height / 2;
			switch (text.Justify)
			{
				case TextJustify.CENTER:
					// Worked example: anchor X = 1000 and measured width 400 give Left 800 and
					// Right 1200 for centred text. Left-justified text keeps the measured
					// horizontal extent.
					placementRect.Left = placedTextRect.Left - width / 2;
					placementRect.Right = placedTextRect.Left + width / 2;
					pcbText.SetState_TTFInvertedTextJustify(TTextAutoposition.eAutoPos_CenterCenter);
					break;
				case TextJustify.RIGHT:
					placementRect.Left = placedTextRect.Left - width;
					placementRect.Right = placedTextRect.Right - width;
					pcbText.SetState_TTFInvertedTextJustify(TTextAutoposition.eAutoPos_CenterRight);
					break;
				case TextJustify.LEFT:
					pcbText.SetState_TTFInvertedTextJustify(TTextAutoposition.eAutoPos_CenterLeft);
					break;
				case TextJustify.UNKNOWN:
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}

			// The text is mirrored when exactly one of KiCad's flip and additionalFlip is set;
			// both together cancel out.
			if (((text.Flip == TextFlip.MX) ^ additionalFlip))
			{
				pcbText.SetState_Mirror(true);
				switch (text.Justify)
				{
					case TextJustify.UNKNOWN:
						break;
					case TextJustify.LEFT:
						break;
					case TextJustify.CENTER:
						// Mirrored text extends the other way from its location, so the box is
						// shifted right: by one width for centred text and by two widths for
						// right-justified text.
						placementRect.Left = placementRect.Left + width;
						placementRect.Right = placementRect.Right + width;
						break;
					case TextJustify.RIGHT:
						placementRect.Left = placementRect.Left + width * 2;
						placementRect.Right = placementRect.Right + width * 2;
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}

			pcbText.SetState_XLocation(placementRect.Left);
			pcbText.SetState_YLocation(placementRect.Bottom);

			pcbText.SetState_X1Location(placementRect.Left);
			pcbText.SetState_Y1Location(placementRect.Bottom);

			pcbText.SetState_X2Location(placementRect.Right);
			pcbText.SetState_Y2Location(placementRect.Top);

			// Runs after the location and corners are written, so the size is recomputed for the
			// final placement.
			pcbText.SetState_XSizeYSize();

			// The angle is made relative to the container's rotation. Text angles of 180° or more
			// (modulo 360) get another 180°. For example, 270 with no container rotation gives
			// 450, which normalises to 90.
			double angle = text.TextAngle.GetValueOrDefault();
			angle -= PrimitivesRotation();
			if (text.TextAngle != null)
			{
				if (((text.TextAngle % 360) >= 180))
				{
					angle += 180;
				}
			}

			while (angle < 0)
			{
				angle += 360;
			}

			angle = angle % 360;
			if (angle != 0)
			{
				// Rotation is about the KiCad anchor in board coordinates, after all placement is
				// done.
				pcbText.RotateAroundXY(MelnotroCoordX(text.Pt.X), MelnotroCoordY(text.Pt.Y), angle);
			}
		}

		protected IPCB_Text CreateTextPCBPrimitive(Text text, V7_Layer melnotroLayer)
		{
			Condition.Check(text != null, "Text not assigned.");
			Condition.Check(text.Pt != null, "Pt not assigned.");

			IPCB_Text melnotroText = (IPCB_Text) CreatePCBObject(TObjectId.eTextObject);
			SetLayer(melnotroText, melnotroLayer);

			// The layer must be set first, because SetTextProperties measures the text on that
			// layer.
			SetTextProperties(text, melnotroText);

			return melnotroText;
		}

		protected virtual void CreateLinePCBPrimitives(Line line, V7_Layer melnotroLayer, List<IPCB_Primitive> primitives)
		{
			Condition.Check(line != null, "Line not assigned.");
			Condition.Check(line.Vertices != null, "Line vertices not assigned.");
			Condition.Check(line.Vertices.Any(), "Line vertices list is empty.");
			// Vertices are copied into a new list without smoothing, and no default width is
			// given, so segment widths come from the vertices themselves.
			VertexList vertices = new VertexList();
			LineUtils.PrepareVerticesForDrawing(line, vertices, LineUtils.LineProcessType.NO_PROCESS, 0);
			CreateVerticesPCBPrimitives(vertices, melnotroLayer, primitives);
		}

		protected void CreateVerticesPCBPrimitives(VertexList vertices, V7_Layer melnotroLayer, List<IPCB_Primitive> primitives, double? width = null)
		{
			Condition.Check(vertices != null, "Vertices list not assigned.");
			Condition.Check(vertices.Any(), "Vertices list is empty.");

			// Walks the vertices like a pen. Each point draws a track from the previous point, a
			// null vertex lifts the pen, and an arc is joined to the previous point by a track and
			// then drawn.
			Pt lastPt = null;
			double? linewidth = width;
			foreach (Vertex vertex in vertices)
			{
				if (vertex == null)
				{
					lastPt = null;
				}
				else if (vertex is Pt)
				{
					Pt pt = (Pt) vertex;
					// Repeated points are skipped, because CreateTrackPCBPrimitive refuses
					// zero-length tracks.
					if (lastPt != null && !lastPt.Point.Equals(pt.Point))
					{
						var prms = CreatePrimitivesFromSegment(lastPt, pt, linewidth, melnotroLayer,
							lastPt == vertices.FirstOrDefault(),
							pt == vertices.LastOrDefault());
						primitives.AddRange(prms);
					}

					lastPt = pt;
					// A point's width is used for the track starting at that point and then
					// carries forward. With points A (width 0.2), B and C, both A→B and B→C are
					// 0.2 wide.
					if (pt.Width.HasValue)
					{
						linewidth = pt.Width;
					}
				}
				else if (vertex is Arc)
				{
					Arc melnotroArc = (Arc) vertex;
					if (lastPt != null && !lastPt.Point.Equals(melnotroArc.Begin.Point))
					{
						var prms = CreatePrimitivesFromSegment(lastPt, melnotroArc.Begin, linewidth, melnotroLayer,
							lastPt == vertices.FirstOrDefault(),
							false);
						primitives.AddRange(prms);
					}

					IPCB_Arc segment = CreateArcPCBPrimitive(melnotroArc, linewidth, melnotroLayer);

					if (segment != null)
					{
						primitives.Add(segment);
						// After the arc, drawing continues from its end point, and the arc's begin
						// width carries forward.
						lastPt = melnotroArc.End;
						if (melnotroArc.Begin.Width.HasValue)
						{
							linewidth = melnotroArc.Begin.Width;
						}
					}
				}
				else
				{
					throw new KiCadException("Unknown Vertex Type: " + vertex.GetType());
				}
			}
		}

		private IPCB_Arc CreateArcPCBPrimitive(Arc arc, double? width, V7_Layer melnotroLayer)
		{
			Condition.Check(arc != null, "Arc not assigned.");
			Condition.Check(arc.Direction != ArcDirection.UNKNOWN, "Unknown arc direction.");
			Condition.Check(arc.R.HasValue, "Arc radius not assigned.");
			Condition.Check(arc.Begin != null, "Arc begin not assigned.");
			Condition.Check(arc.End != null, "Arc end not assigned.");
			Condition.Check(arc.Center != null || arc.PhysicalCenter != null, "Arc center not assigned.");
			// The arc's centre and angles come from ArcCalculator, and the radius from arc.R. The
			// width is the begin point's width, else the passed width, else the object's default.
			IPCB_Arc melnotroArc = (IPCB_Arc) CreatePCBObject(TObjectId.eArcObject);
			SetLayer(melnotroArc, melnotroLayer);

			ArcCalculator arcc = new ArcCalculator(arc);
			melnotroArc.SetState_CenterX(MelnotroCoordX(arcc.Center.X));
			melnotroArc.SetState_CenterY(MelnotroCoordY(arcc.Center.Y));
			melnotroArc.SetState_Radius(MelnotroCoord(arc.R.Value));
			melnotroArc.SetState_StartAngle(arcc.Angle1);
			melnotroArc.SetState_EndAngle(arcc.Angle2);
			if (arc.Begin.Width.HasValue)
			{
				melnotroArc.SetState_LineWidth(MelnotroCoord(arc.Begin.Width.Value));
			}
			else if (width.HasValue)
			{
				melnotroArc.SetState_LineWidth(MelnotroCoord(width.Value));
			}

			return melnotroArc;
		}

		private List<IPCB_Primitive> CreatePrimitivesFromSegment(Pt pointBegin, Pt pointEnd, double? width, V7_Layer melnotroLayer, bool beginIsFirstPointInLine,
			bool endIsLastPointInLine)
		{
			// Always returns a list holding one track; the two position flags are not read.
			List<IPCB_Primitive> prm = new List<IPCB_Primitive>();
			IPCB_Track melnotroTrack = CreateTrackPCBPrimitive(pointBegin, pointEnd, width, melnotroLayer);
			prm.Add(melnotroTrack);
			return prm;
		}

		private IPCB_Track CreateTrackPCBPrimitive(Pt pointBegin, Pt pointEnd, double? width, V7_Layer melnotroLayer)
		{
			Condition.Check(pointBegin != null, "PointBegin not assigned.");
			Condition.Check(pointEnd != null, "PointEnd not assigned.");
			// Zero-length segments are rejected before any object is created.
			Condition.Check(!pointBegin.Point.Equals(pointEnd.Point), "Can't create track with zero length.");

			IPCB_Track melnotroTrack = (IPCB_Track) CreatePCBObject(TObjectId.eTrackObject);
			SetLayer(melnotroTrack, melnotroLayer);
            
			melnotroTrack.SetState_X1(MelnotroCoordX(pointBegin.X));
			melnotroTrack.SetState_Y1(MelnotroCoordY(pointBegin.Y));
			melnotroTrack.SetState_X2(MelnotroCoordX(pointEnd.X));
			melnotroTrack.SetState_Y2(MelnotroCoordY(pointEnd.Y));
			if (pointBegin.Width.HasValue)
			{
				melnotroTrack.SetState_Width(MelnotroCoord(pointBegin.Width.Value));
			}
			else if (width.HasValue)
			{
				melnotroTrack.SetState_Width(MelnotroCoord(width.Value));
			}

			return melnotroTrack;
		}

		protected IPCB_Contour CreatePCBContourFromVertices(VertexList vertices)
		{
			// Returns null for an empty list; every caller checks for null and skips the shape.
			if (vertices.Count == 0)
			{
				return null;
			}

			IPCB_Contour contour = GlobalVars.PCBServer.PCBContourFactory();
			IPCB_ContourMaker contourMaker = GlobalVars.PCBServer.PCBContourMaker();
			// A lone arc becomes a full circle made of four 90° arcs starting at the arc's begin
			// angle, turning clockwise or counter-clockwise by its direction.
			if (vertices.Count == 1 && vertices[0] is Arc)
			{
				Arc arc = (Arc) vertices[0];
				Condition.Check(arc.Direction != ArcDirection.UNKNOWN, "Unknown arc direction.");
				Condition.Check(arc.R.HasValue, "Arc radius is undefined.");
				Condition.Check(arc.Begin != null, "Arc.Begin is undefined.");
				Condition.Check(arc.End != null, "Arc.End is undefined.");
				Condition.Check(arc.Center != null, "Arc.Center is undefined.");
				double dAngle = 90.0;
				if (arc.Direction == ArcDirection.CW)
				{
					dAngle = -dAngle;
				}

				var arcc = new ArcCalculator(arc);

				var vx = MelnotroCoordX(arcc.Center.X);
				var vy = MelnotroCoordY(arcc.Center.Y);
				var r = MelnotroCoord(arc.R.Value);
				double x = MelnotroCoordX(arc.Begin.X);
				double y = MelnotroCoordY(arc.Begin.Y);

				double angle1 = arcc.AngleBegin;
				double angle2 = angle1 + dAngle;
				contourMaker.AddArcToContour(contour, angle1, angle2, vx, vy, r, arc.Direction == ArcDirection.CW);
				GeometryUtils.RotatePoint(vx, vy, dAngle, ref x, ref y);
				angle1 = angle2;
				angle2 = angle1 + dAngle;
				contourMaker.AddArcToContour(contour, angle1, angle2, vx, vy, r, arc.Direction == ArcDirection.CW);
				GeometryUtils.RotatePoint(vx, vy, dAngle, ref x, ref y);
				angle1 = angle2;
				angle2 = angle1 + dAngle;
				contourMaker.AddArcToContour(contour, angle1, angle2, vx, vy, r, arc.Direction == ArcDirection.CW);
				GeometryUtils.RotatePoint(vx, vy, dAngle, ref x, ref y);
				angle1 = angle2;
				angle2 = angle1 + dAngle;
				contourMaker.AddArcToContour(contour, angle1, angle2, vx, vy, r, arc.Direction == ArcDirection.CW);
			}
			else
			{
				KiCadLib.CoordPoint firstPoint = null;
				KiCadLib.CoordPoint endPoint = null;

				// Point vertices are added as they are. Before an arc that starts elsewhere, the
				// previous end point is added again; the arc is then added in board coordinates.
				foreach (Vertex v in vertices)
				{
					if (v is Pt)
					{
						Pt pt = (Pt) v;
						contour.AddPoint(MelnotroCoordX(pt.Point.X), MelnotroCoordY(pt.Point.Y));
						if (firstPoint == null)
						{
							firstPoint = pt.Point;
						}

						endPoint = pt.Point;
					}
					else if (v is Arc)
					{
						Arc arc = (Arc) v;
						Condition.Check(arc.Direction != ArcDirection.UNKNOWN, "Unknown arc direction.");
						Condition.Check(arc.R.HasValue, "Arc radius is undefined.");
						Condition.Check(arc.Begin != null, "Arc.Begin is undefined.");
						Condition.Check(arc.End != null, "Arc.End is undefined.");
						Condition.Check(arc.Center != null || arc.PhysicalCenter != null, "Arc.Center is undefined.");
						if ((endPoint != null) && (!endPoint.Equals(arc.Begin.Point)))
						{
							contour.AddPoint(MelnotroCoordX(endPoint.X), MelnotroCoordY(endPoint.Y));
						}

						var arcc = new ArcCalculator(arc);
						if (IsMelnotroCoordXCorrect(arcc.Center.X) && IsMelnotroCoordXCorrect(arcc.Center.Y))
						{
							// если arc имеет радиус 0, то Melnotro генерирует exception => вместо дуги генерируем линию
							if (IsMelnotroCoordCorrect(arc.R.Value))
							{
								// The arc is added only when its centre and radius pass the range
								// checks; otherwise it becomes a straight edge between its begin
								// and end points, with a warning.
								contourMaker.AddArcToContour(contour, arcc.AngleBegin,
									arcc.AngleEnd,
									MelnotroCoordX(arcc.Center.X), MelnotroCoordY(arcc.Center.Y),
									MelnotroCoord(arc.R.Value), arc.Direction == ArcDirection.CW);
							}
							else
							{
								Document.LogWarning(
									$@"The arc has incorrect coordinates and cannot be imported: {arc}. It was replaced by line.");
								contour.AddPoint(MelnotroCoordX(arc.Begin.X), MelnotroCoordY(arc.Begin.Y));
								contour.AddPoint(MelnotroCoordX(arc.End.X), MelnotroCoordY(arc.End.Y));
							}
						}
						else
						{
							Document.LogWarning(
								$@"The arc has incorrect coordinates and cannot be imported: {arc}. It was replaced by line.");
							contour.AddPoint(MelnotroCoordX(arc.Begin.X), MelnotroCoordY(arc.Begin.Y));
							contour.AddPoint(MelnotroCoordX(arc.End.X), MelnotroCoordY(arc.End.Y));
						}

						if (firstPoint == null)
						{
							firstPoint = arc.Begin.Point;
						}

						endPoint = arc.End.Point;
					}
					else
					{
						throw new KiCadException("Unknown Vertex Type: " + v.GetType());
					}
				}

				// When the last end point differs from the first point, that end point is added
				// once more before the contour is returned.
				if ((endPoint != null) && (!endPoint.Equals(firstPoint)))
				{
					contour.AddPoint(MelnotroCoordX(endPoint.X), MelnotroCoordY(endPoint.Y));
				}
			}

			return contour;
		}

		/// <summary>
		///   Sets display units of Melnotro board to imperial.
		/// </summary>
		protected void SetBoardDisplayUnits()
		{
			MelnotroBoard.SetState_DisplayUnit(TUnit.eImperial);
		}

		#region Вспомогательные методы

		protected IPCB_Primitive CreatePCBObject(TObjectId objectId, TDimensionKind dimensionKind = TDimensionKind.eNoDimension)
		{
			// Creates the object with the default creation mode; the dimension kind matters only
			// for dimension objects.
			return GlobalVars.PCBServer.PCBObjectFactory(objectId, dimensionKind, TObjectCreationMode.eCreate_Default);
		}

		protected int KiCadCoordToMelnotroCoord(double coord)
		{
			// KiCad values are in millimetres and are converted to integer board units; the offset
			// is not applied here.
			return EDP.Utils.MMsToCoord(coord);
		}

		protected double MelnotroCoordToKiCadCoord(int coord)
		{
			return EDP.Utils.CoordToMMs(coord);
		}

		protected bool IsMelnotroCoordCorrect(double coord, int offset = 0)
		{
			// Tests the value after conversion to board units plus the current offset against
			// Int32.MaxValue; MelnotroCoordX/Y cast to int, so a value that fails here would
			// overflow. Only the upper bound is checked.
			return EDP.Utils.MMsToRealCoord(coord) + offset < Int32.MaxValue;
		}

		protected bool IsMelnotroCoordXCorrect(double coord)
		{
			// Uses the X offset so a coordinate is judged at the position it will finally occupy
			// after MelnotroCoordX adds the offset.
			return this.IsMelnotroCoordCorrect(coord, PrimitivesOffsetX());
		}

		protected bool IsMelnotroCoordYCorrect(double coord)
		{
			return this.IsMelnotroCoordCorrect(coord, PrimitivesOffsetY());
		}

		/// <summary>
		/// Used for widths, radii, sizes and clearances, which are extents and must not be shifted;
		/// positions go through MelnotroCoordX/Y instead.
		/// </summary>
		protected int MelnotroCoord(double coord)
		{
			return KiCadCoordToMelnotroCoord(coord);
		}

		/// <summary>
		/// Inverse conversion, used where a board-unit width must be passed to code that expects
		/// KiCad units.
		/// </summary>
		protected double KiCadCoord(int coord)
		{
			return MelnotroCoordToKiCadCoord(coord);
		}

		protected int MelnotroCoordX(double coord)
		{
			// Adds the top stack offset. For example, with offset X = 1000 a coordinate that
			// converts to 500 becomes 1500.
			return MelnotroCoord(coord) + PrimitivesOffsetX();
		}

		protected int MelnotroCoordY(double coord)
		{
			return MelnotroCoord(coord) + PrimitivesOffsetY();
		}

		protected void SetMelnotroCoord(SetIntDelegate setter, double? value)
		{
			// A null value leaves the setter uncalled, so the property keeps its previous value.
			if (value != null)
			{
				setter(MelnotroCoord((double)value));
			}
		}

		#region PrimitivesOffset

		/// <summary>
		/// Parallel stacks of container origin and rotation; only the top entries are read, and an
		/// empty stack means absolute coordinates and no rotation.
		/// </summary>
		private readonly List<CoordPoint> primitivesOffsetStack = new List<CoordPoint>();
		private readonly List<double> primitivesRotationStack = new List<double>();

		protected int PrimitivesOffsetX()
		{
			return primitivesOffsetStack.Count > 0 ? primitivesOffsetStack.Last().X : 0;
		}

		protected int PrimitivesOffsetY()
		{
			return primitivesOffsetStack.Count > 0 ? primitivesOffsetStack.Last().Y : 0;
		}

		protected double PrimitivesRotation()
		{
			// CreatePad and SetTextProperties subtract this to turn KiCad's absolute angles into
			// angles relative to the container.
			return primitivesRotationStack.Count > 0 ? primitivesRotationStack.Last() : 0;
		}

		/// <summary>
		/// Pushes a new coordinate origin and rotation onto parallel stacks.
		/// MelnotroCoordX/MelnotroCoordY add only the top offset, so nested pushes replace rather than
		/// accumulate: a footprint at (1000, 2000) and a pad pushed at (1500, 2500) yields (1500,
		/// 2500), not their sum.
		/// </summary>
		protected void SetPrimitivesOffset(int x, int y, double angle = 0)
		{
			var p = new CoordPoint();
			p.X = x;
			p.Y = y;
			primitivesOffsetStack.Add(p);
			primitivesRotationStack.Add(angle);
		}

		protected void RevokeLastPrimitivesOffset()
		{
			// Pops the offset and rotation pushed by the matching SetPrimitivesOffset call;
			// both stacks must always be pushed and popped together, so every push is paired with
			// this call in a finally block. Calling it with an empty stack throws.
			primitivesOffsetStack.RemoveAt(primitivesOffsetStack.Count - 1);
			primitivesRotationStack.RemoveAt(primitivesRotationStack.Count - 1);
		}

		#endregion

		protected V7_Layer MelnotroLayerByBoardLayer(PCBBoardLayer boardLayer)
		{
			// Delegates to the project's board layer map.
			return Project.BoardLayerMap.MelnotroLayerByBoardLayer(boardLayer);
		}

		protected virtual bool MelnotroLayerByKiCadLayer(PCBLayer kicadLayer, out V7_Layer melnotroLayer)
		{
            // A null layer maps to nothing, and a board layer maps through the project. Any other
            // layer class throws KiCadException instead of returning false.
            if (kicadLayer == null)
            {
                melnotroLayer = null;
                return false;
            }
            else if (kicadLayer is PCBBoardLayer)
			{
				melnotroLayer = MelnotroLayerByBoardLayer((PCBBoardLayer) kicadLayer);
			}
			else
			{
				throw new KiCadException("Unknown Layer Type: " + kicadLayer.GetType());
			}

            // A false result can leave melnotroLayer as null or as the cNoLayer layer, so callers
            // must check the return value before using it.
            if (melnotroLayer == null || melnotroLayer.ID == (uint)TLayerConstant.cNoLayer)
            {
                return false;
            }

			return true;
		}

		protected void SetLayer(IPCB_Primitive pcbPrimitive, V7_Layer layer)
		{
			// The V7 overload, used for layers resolved from KiCad.
			pcbPrimitive.SetState_V7Layer(layer);
		}

		protected void SetLayer(IPCB_Primitive pcbPrimitive, TV6_Layer layer)
		{
			// The V6 overload, used for fixed layers such as the multi-layer of through-hole pads.
			pcbPrimitive.SetState_Layer(layer);
		}
        #endregion
        #endregion
        #endregion
        #region Прогресс бар

		protected int GetProgressMax()
		{
			// The largest Tag in the document's container is computed on first use. A maximum of 0
			// is recomputed on every call, and an empty primitive list makes Enumerable.Max throw.
			if (progressMax == 0)
			{
				progressMax = Document.Container.Primitives.Max(primitive => primitive.Tag);
			}
			return progressMax;
		}

		protected int GetProgressCurrent()
		{
			return progressCurrent;
		}

		protected void PrimitiveProcessed(PCBPrimitive primitive)
		{
			// Progress only moves forward. For example, tags 3, 2 and 5 report at 3 and at 5; the
			// out-of-order 2 reports nothing.
			if (progressCurrent < primitive.Tag)
			{
				progressCurrent = primitive.Tag;
				DoProgress(GetProgressCurrent(), GetProgressMax());
			}
		}

        #endregion
	}
}
