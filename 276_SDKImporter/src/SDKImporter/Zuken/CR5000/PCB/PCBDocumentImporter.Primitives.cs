/*
 * Converts parsed board items (lines, surfaces, areas, texts and dimensions) into PCB primitives
 * and adds them to a container. Each Import method maps the item's layer through
 * MelnotroLayerByZukenLayer and stops when no layer is found. Otherwise it builds primitives into
 * a local list, applies keepout settings taken from the non-conductive layer type, and passes each
 * primitive to AddPrimitiveToContainer. Surfaces become regions, polygons or contours depending on
 * layer and container. Text is placed by measuring a temporary copy on MelnotroBoard and then
 * shifting its corner for justification and mirroring.
 */
using SDKImporter.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using CRLib.PCB;
using CRLib.Xml;
using CRLib.Xml.Nets;
using CRLib.Xml.PowerPlanes;
using CRLib.Xml.Traces;
using PCB;
using IPCB_Text = RT_PCB.IPCB_Text;
using Pt = CRLib.PCB.Pt;
using TObjectId = RT_PCB.TObjectId;

namespace SDKImporter.Zuken.CR5000.PCB
{
    abstract partial class PCBDocumentImporter : DocumentImporter
    {
        /// <summary>
        /// Tests the runtime type of geometry in a fixed order: Line, Rectangle, Surface, Text,
        /// Circle, Oblong, Donut. The first match appends its primitives and returns true. Any
        /// other type adds nothing and returns false, and ImportArea then reports the area as not
        /// imported. Surfaces always take the region path here, with createAsRegionKindCopper
        /// passed through.
        /// </summary>
        protected bool CreateGeometryPCBPrimitives(Geometry geometry, V7_Layer melnotroLayer, List<IPCB_Primitive> primitives, bool createAsRegionKindCopper = false)
		{
			Condition.Check(geometry != null, "Geometry is undefined.");
			Condition.Check(melnotroLayer != null, "Melnotro layer is undefined.");
			Condition.Check(primitives != null, "Primitives collection is undefined.");
			var line = geometry as Line;
			if (line != null)
			{
				CreateLinePCBPrimitives(line, melnotroLayer, primitives);
				return true;
			}
			var rectangle = geometry as Rectangle;
			if (rectangle != null)
			{
				CreateRectanglePCBPrimitives(rectangle, melnotroLayer, primitives);
				return true;
			}
			var surface = geometry as Surface;
			if (surface != null)
			{
				CreateSurfacePCBPrimitives(surface, melnotroLayer, primitives, TSurfaceImportType.IMPORT_AS_REGION, createAsRegionKindCopper);
				return true;
			}
			var text = geometry as Text;
            if (text != null)
			{
				var melnotroText = CreateTextPCBPrimitive(text, melnotroLayer);
				primitives.Add(melnotroText);
				return true;
			}
			var circle = geometry as Circle;
			if (circle != null)
			{
				CreateCirclePCBPrimitives(circle, melnotroLayer, primitives);
				return true;
			}
			var oblong = geometry as Oblong;
			if (oblong != null)
			{
				CreateOblongPCBPrimitives(oblong, melnotroLayer, primitives);
				return true;
			}
			var donut = geometry as Donut;
			if (donut != null)
			{
				CreateDonutPCBPrimitives(donut, melnotroLayer, primitives);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Builds one region from the outline vertices of the surface and ignores OpenShapes. The
		/// region kind is copper when the layer is a signal layer or the caller sets
		/// createAsRegionKindCopper, and a named region otherwise.
		/// </summary>
		void CreateSurfacePCBPrimitivesAsRegions(Surface surface, V7_Layer melnotroLayer, List<IPCB_Primitive> primitives, bool createAsRegionKindCopper = false)
		{
			var polySegments = new List<PolySegment>();
			GetPolySegments(surface.Shape.Vertices, polySegments);
			IPCB_Region region = CreatePCBRegionFromPolySegments(polySegments);
			(region as IPCB_Region2)?.SetState_ArcApproximation(MinimalPadRadius);
			if (region != null)
			{
				var layer = new V7_Layer(melnotroLayer);
				SetLayer(region, melnotroLayer);
				if (layer.IsSignalLayer() | createAsRegionKindCopper)
				{
					IPCB_RegionHelper.SetState_Kind(region, TRegionKind.eRegionKind_Copper);
				}
				else
				{
					IPCB_RegionHelper.SetState_Kind(region, TRegionKind.eRegionKind_NamedRegion);
				}
				primitives.Add(region);
			}
		}

		/// <summary>
		/// Creates a polygon that pours over the same net and removes narrow necks and islands. It
		/// starts with no hatch and becomes solid only when FillWidth has a value above zero, so a
		/// null or zero FillWidth stays unhatched.
		/// </summary>
		void CreateSurfacePCBPrimitivesAsPolygones(Surface surface, V7_Layer melnotroLayer, List<IPCB_Primitive> primitives)
		{
			var polygon = (IPCB_Polygon)CreatePCBObject(TObjectId.ePolyObject);
			SetLayer(polygon, melnotroLayer);
			IPCB_PolygonHelper.SetState_PourOver(polygon, TPolygonPourOver.ePolygonPourOver_SameNet);
			IPCB_PolygonHelper.SetState_PolyHatchStyle(polygon, TPolyHatchStyle.ePolyNoHatch);
			polygon.SetState_RemoveNarrowNecks(true);
			polygon.SetState_RemoveIslandsByArea(true);
			if (surface.Shape.FillWidth.HasValue)
			{
				if (surface.Shape.FillWidth.Value > 0 )
				{
					IPCB_PolygonHelper.SetState_PolyHatchStyle(polygon, TPolyHatchStyle.ePolySolid);
				}
			}
			var polySegments = new List<PolySegment>();
			GetPolySegments(surface.Shape.Vertices, polySegments);
			// With no segments the polygon object is created but never added, so the caller sees
			// an empty list.
			if (polySegments.Count > 0)
			{
				// The point count is N, and segments 0 to N-1 are copied. Index N then repeats
				// segment 0 to close the outline, so 4 segments fill indices 0 to 4.
				polygon.SetState_PointCount(polySegments.Count);
				for (int i = 0; i < polySegments.Count; i++)
				{
					polygon.SetState_Segments(i, polySegments.ElementAt(i));
				}
				polygon.SetState_Segments(polySegments.Count, polySegments.ElementAt(0));
				primitives.Add((IPCB_Primitive)polygon);
			}
		}

		/// <summary>
		/// The start point is the first vertex, or the Begin of a leading arc. The end point is the
		/// last vertex, or the End of a trailing arc. When they differ, the start point is appended
		/// to close the contour, which changes the caller's list. Any other vertex type throws
		/// ZukenException.
		/// </summary>
		protected void CreateContourPCBPrimitives(VertexList vertices, V7_Layer melnotroLayer, List<IPCB_Primitive> primitives)
		{
			Condition.Check(vertices != null, "Vertices list not assigned.");
			Condition.Check(vertices.Any(), "Vertices list is empty.");
			Pt beginPt;
			if (vertices.First() is Pt)
			{
				beginPt = vertices.First() as Pt;
			}
			else if (vertices.First() is Arc)
			{
				beginPt = (vertices.First() as Arc).Begin;
			}
			else
			{
				throw new ZukenException("Unknown type of vertex: " + vertices.First()?.ToString());
			}
			Pt endPt;
			if (vertices.Last() is Pt)
			{
				endPt = vertices.Last() as Pt;
			}
			else if (vertices.Last() is Arc)
			{
				endPt = (vertices.Last() as Arc).End;
			}
			else
			{
				throw new ZukenException("Unknown type of vertex: " + vertices.Last()?.ToString());
			}

			if (!beginPt.Equals(endPt))
			{
				vertices.Add(beginPt);
			}

			var beginEndWidth = ZukenCoord(10);
			CreateVerticesPCBPrimitives(vertices, melnotroLayer, primitives, beginEndWidth);
		}

		/// <summary>
		/// The outline is drawn as a closed contour. Each open shape also goes through
		/// CreateContourPCBPrimitives, so it is closed the same way whenever its ends differ.
		/// </summary>
		void CreateSurfacePCBPrimitivesAsContour(Surface surface, V7_Layer melnotroLayer, List<IPCB_Primitive> primitives)
		{
			var vertices = new VertexList();
			LineUtils.PrepareVerticesForDrawing(surface.Shape, vertices);
			CreateContourPCBPrimitives(vertices, melnotroLayer, primitives);

			foreach (var shape in surface.OpenShapes)
			{
				vertices = new VertexList();
				LineUtils.PrepareVerticesForDrawing(shape, vertices);
				CreateContourPCBPrimitives(vertices, melnotroLayer, primitives);
			}
		}

        /// <summary>
        /// Routes the surface to the region, polygon or contour builder. Any other value, including
        /// IMPORT_AS_BOARD_SHAPE from GetSurfaceImportType, reaches the default branch in this
        /// implementation and throws ArgumentOutOfRangeException. The method is virtual so derived
        /// importers can change this routing.
        /// </summary>
        protected virtual void CreateSurfacePCBPrimitives(Surface surface, V7_Layer melnotroLayer, List<IPCB_Primitive> primitives, TSurfaceImportType importType = TSurfaceImportType.IMPORT_AS_REGION, bool createAsRegionKindCopper = false)
		{
			switch (importType)
			{
				case TSurfaceImportType.IMPORT_AS_REGION:
					CreateSurfacePCBPrimitivesAsRegions(surface, melnotroLayer, primitives, createAsRegionKindCopper);
					break;
				case TSurfaceImportType.IMPORT_AS_POLYGONE:
					CreateSurfacePCBPrimitivesAsPolygones(surface, melnotroLayer, primitives);
					break;
				case TSurfaceImportType.IMPORT_AS_CONTOUR:
					CreateSurfacePCBPrimitivesAsContour(surface, melnotroLayer, primitives);
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(importType), importType, null);
			}
		}

		/// <summary>
		/// Acts only when the layer is a PCBNonConductiveLayer, and only on primitives that
		/// implement IPCB_KeepoutRestrictions. ONLYWIRE_PROHIBIT restricts tracks.
		/// PLACEMENT_PROHIBIT restricts SMD and through-hole pads. WIRE_PROHIBIT restricts tracks
		/// and vias. VIA_PROHIBIT and VIAHOLE_PROHIBIT restrict vias. Other layer types leave the
		/// primitives unchanged.
		/// </summary>
		protected void FixupKeepoutPrimitives(PCBLayer layer, List<IPCB_Primitive> primitives)
		{
			if (layer is PCBNonConductiveLayer)
			{
				var nonConductiveLayer = (PCBNonConductiveLayer)layer;
				foreach (var primitive in primitives)
				{
					var keepoutRestrictions = primitive as IPCB_KeepoutRestrictions;
					if (keepoutRestrictions != null)
					{
						var layerType = nonConductiveLayer.LayerType;
						switch (layerType)
						{
							case NonConductiveLayerType.ONLYWIRE_PROHIBIT:
								primitive.SetState_IsKeepout(true);
								var restrictionTracks = new HashSet<TKeepoutObj> { TKeepoutObj.eKeepout_Track };
								IPCB_KeepoutRestrictionsHelper.SetState_KeepoutRestrictions(keepoutRestrictions, new TKeepoutRestrictionsSet(restrictionTracks.ToArray()));
								break;
							case NonConductiveLayerType.PLACEMENT_PROHIBIT:
								primitive.SetState_IsKeepout(true);
								var restrictionComponentBodies = new HashSet<TKeepoutObj> { TKeepoutObj.eKeepout_SMDPad, TKeepoutObj.eKeepout_THPad };
								IPCB_KeepoutRestrictionsHelper.SetState_KeepoutRestrictions(keepoutRestrictions, new TKeepoutRestrictionsSet(restrictionComponentBodies.ToArray()));
								break;
							case NonConductiveLayerType.WIRE_PROHIBIT:
								primitive.SetState_IsKeepout(true);
								var restrictionAnyTrack = new HashSet<TKeepoutObj> { TKeepoutObj.eKeepout_Track, TKeepoutObj.eKeepout_Via };
								IPCB_KeepoutRestrictionsHelper.SetState_KeepoutRestrictions(keepoutRestrictions, new TKeepoutRestrictionsSet(restrictionAnyTrack.ToArray()));
								break;
							case NonConductiveLayerType.VIA_PROHIBIT:
							case NonConductiveLayerType.VIAHOLE_PROHIBIT:
								primitive.SetState_IsKeepout(true);
								var restrictionVias = new HashSet<TKeepoutObj> { TKeepoutObj.eKeepout_Via };
								IPCB_KeepoutRestrictionsHelper.SetState_KeepoutRestrictions(keepoutRestrictions, new TKeepoutRestrictionsSet(restrictionVias.ToArray()));
								break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns false when the layer is not mapped or no primitives were produced. Otherwise the
		/// keepout fixup runs before the primitives are added.
		/// </summary>
		protected bool ImportLine(IPCB_Primitive pcbContainer, PCBLine line)
		{
			V7_Layer melnotroLayer;
			if (!MelnotroLayerByZukenLayer(line.Layer, out melnotroLayer))
			{
				return false;
			}

			var primitives = new List<IPCB_Primitive>();
			CreateLinePCBPrimitives(line.Line, melnotroLayer, primitives);
			if (primitives.Count > 0)
			{
				FixupKeepoutPrimitives(line.Layer, primitives);

				foreach (var primitive in primitives)
				{
					AddPrimitiveToContainer(pcbContainer, primitive, line);
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// The checks run in order and the first match wins. A BOARD_FIGURE system layer gives a
		/// board shape. A signal layer on the board container, from a conductive source layer,
		/// gives a polygon. A SUBCONDUCTIVE layer gives a region. A mechanical layer with a missing
		/// or zero FillWidth gives a contour, since GetValueOrDefault turns null into 0. Everything
		/// else is a region.
		/// </summary>
		TSurfaceImportType GetSurfaceImportType(PCBSurface surface, IPCB_Primitive pcbContainer, V7_Layer melnotroLayer)
		{
			var systemLayer = surface.Layer as PCBSystemLayer;
			if ((systemLayer != null) && (systemLayer.LayerType == SystemLayerType.BOARD_FIGURE))
			{
				return TSurfaceImportType.IMPORT_AS_BOARD_SHAPE;
			}

			var melnotroLayerV7 = new V7_Layer(melnotroLayer);
			if (pcbContainer == MelnotroBoard && melnotroLayerV7.IsSignalLayer() && surface.Layer is PCBConductiveLayer)
			{
				return TSurfaceImportType.IMPORT_AS_POLYGONE;
			}

			var nonConductiveLayer = surface.Layer as PCBNonConductiveLayer;
			if ((nonConductiveLayer != null) && (nonConductiveLayer.LayerType == NonConductiveLayerType.SUBCONDUCTIVE))
			{
				return TSurfaceImportType.IMPORT_AS_REGION;
			}

			var fillWidth = surface.Surface.Shape.FillWidth.GetValueOrDefault();
			if (melnotroLayerV7.IsMechanicalLayer() && fillWidth == 0)
			{
				return TSurfaceImportType.IMPORT_AS_CONTOUR;
			}

			return TSurfaceImportType.IMPORT_AS_REGION;
		}

		/// <summary>
		/// An unmapped layer returns true here, unlike the other Import methods, so the surface
		/// counts as handled without adding anything.
		/// </summary>
		protected bool ImportSurface(IPCB_Primitive pcbContainer, PCBSurface surface)
		{
			V7_Layer melnotroLayer;
			if (!MelnotroLayerByZukenLayer(surface.Layer, out melnotroLayer))
			{
				return true;
			}

            var primitives = new List<IPCB_Primitive>();
            var importType = GetSurfaceImportType(surface, pcbContainer, melnotroLayer);
            // The copper flag is set when either width is not zero. With a nullable FillWidth, a
            // null value also compares as not equal to 0, so a surface without a fill width
            // becomes a copper region on the region path.
            CreateSurfacePCBPrimitives(surface.Surface, melnotroLayer, primitives, 
	            importType, (surface.Surface.Shape.OutlineWidth != 0) || (surface.Surface.Shape.FillWidth != 0));
            if (primitives.Count > 0)
            {
	            FixupKeepoutPrimitives(surface.Layer, primitives);

	            foreach (var primitive in primitives)
				{
					AddPrimitiveToContainer(pcbContainer, primitive, surface);

					// другие настройки применимые к примитивам однофигурного полигона
					var primitive2 = primitive as IPCB_Primitive2;
					// Paste and solder mask expansion switch to rule mode after the primitive is
					// added, and only for primitives that implement IPCB_Primitive2.
					if (primitive2 != null)
					{
						IPCB_Primitive2Helper.SetState_PasteMaskExpansionMode(primitive2, TMaskExpansionMode.eMaskExpansionMode_Rule);
						IPCB_Primitive2Helper.SetState_SolderMaskExpansionMode(primitive2, TMaskExpansionMode.eMaskExpansionMode_Rule);
					}
				}
				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns true only when CreateGeometryPCBPrimitives recognised the geometry type. An
		/// unmapped layer or an unsupported geometry returns false.
		/// </summary>
		protected bool ImportArea(IPCB_Primitive pcbContainer, PCBArea area)
		{
			V7_Layer melnotroLayer;
			if (!MelnotroLayerByZukenLayer(area.Layer, out melnotroLayer))
			{
				return false;
			}

			var primitives = new List<IPCB_Primitive>();
			if (CreateGeometryPCBPrimitives(area.Geometry, melnotroLayer, primitives))
			{
				FixupKeepoutPrimitives(area.Layer, primitives);

				foreach (var primitive in primitives)
				{
					AddPrimitiveToContainer(pcbContainer, primitive, area);
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Applies only when Options.FixPlusMinusChar is on. A non-empty PlusMinusLayerNames
		/// restricts the fix to texts whose layer name exactly matches one of its
		/// semicolon-separated entries. An empty option applies it to every layer. The text is
		/// changed in place.
		/// </summary>
		protected void FixupPlusMinusChar(PCBText text)
		{
			bool fixupPlusMinus = false;
			if (Options.FixPlusMinusChar)
			{
				if (Options.PlusMinusLayerNames.Length > 0)
				{
					var layerNames = Options.PlusMinusLayerNames.Split(';').ToList();
					if (layerNames.IndexOf(text.Layer.Name) >= 0)
					{
						fixupPlusMinus = true;
					}
				}
				else
				{
					fixupPlusMinus = true;
				}
			}

			if (fixupPlusMinus)
			{
				// Words are split on single spaces. A lone "_" is replaced by '±' when the next
				// word passes CheckStringForFloat, so "_ 0.1" becomes "± 0.1". A word that begins
				// with "_" is checked as a whole, and only its first character is replaced.
				// Joining with single spaces restores the original spacing.
				var words = text.Text.String.Split(' ').ToList();
				for (int i = 0; i < words.Count; i++)
				{
					bool fFloat = false;
					if (words[i] == "_")
					{
						if (i + 1 < words.Count)
						{
							fFloat = SDKImporter.Common.Utils.CheckStringForFloat(words[i+1]);
						}
					}
					else if (words[i].StartsWith("_"))
					{
						fFloat = SDKImporter.Common.Utils.CheckStringForFloat(words[i]);
					}

					if (fFloat)
					{
						var chars = words[i].ToCharArray();
						chars[0] = '±';
						words[i] = new string(chars);
					}
				}
				text.Text.String = string.Join(" ", words);
			}
		}

		/// <summary>
		/// The plus-minus fixup must run before the primitive is created, because it rewrites
		/// text.Text.String, which SetText reads.
		/// </summary>
		protected bool ImportText(IPCB_Primitive pcbContainer, PCBText text)
		{
			V7_Layer melnotroLayer;
			if (!MelnotroLayerByZukenLayer(text.Layer, out melnotroLayer))
			{
				return false;
			}

			FixupPlusMinusChar(text);
			var melnotroText = CreateTextPCBPrimitive(text.Text, melnotroLayer);
			if (melnotroText != null)
			{
				AddPrimitiveToContainer(pcbContainer, melnotroText, text);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Sets position, string, font, rotation and the multiline flag. Only leading and trailing
		/// spaces, newlines and carriage returns are trimmed. Height.Value throws
		/// InvalidOperationException when Height is null, so a height is required in both font
		/// branches.
		/// </summary>
		protected void SetText(CRLib.PCB.Text text, IPCB_Text pcbText)
		{
			Condition.Check(text != null, "Text not assigned.");
			Condition.Check(text.Pt != null, "Pt not assigned.");
			Condition.Check(text.String != null, "String not assigned.");
			string trimmedText = text.String.Trim(' ', '\n', '\r');
			pcbText.SetState_XLocation(MelnotroCoordX(text.Pt.X));
			pcbText.SetState_YLocation(MelnotroCoordY(text.Pt.Y));
			pcbText.SetState_Text(trimmedText);

			// A non-empty FontName selects a TrueType font sized from Height and Width. Otherwise
			// a stroke font is used with size Height / 1.5, so a height of 3 gives a size of 2
			// before conversion.
			if (!string.IsNullOrEmpty(Options.FontName))
			{
				IPCB_TextHelper.SetState_TextKind(pcbText, TTextKind.eText_TrueTypeFont);
				pcbText.SetState_UseTTFonts(true);
				pcbText.SetState_FontName(Options.FontName);
				pcbText.SetState_TTFTextHeight(MelnotroCoord(text.Height.Value));
				pcbText.SetState_TTFTextWidth(MelnotroCoord(text.Width.Value));
			}
			else
			{
				IPCB_TextHelper.SetState_TextKind(pcbText, TTextKind.eText_StrokeFont);
				SetMelnotroCoord(pcbText.SetState_Width, text.StrokeWidth);
				SetMelnotroCoord(pcbText.SetState_Size, text.Height.Value / 1.5);
			}

			if (text.TextAngle.HasValue)
			{
				pcbText.RotateBy(text.TextAngle.Value);
			}

			// Multiline is set only when a newline remains inside the trimmed text.
			if (trimmedText.Split('\n').Length > 1)
			{
				pcbText.SetState_Multiline(true);
			}
		}

		/// <summary>
		/// Measures the unrotated text. A throwaway text is configured, added to MelnotroBoard so
		/// its size and bounding rectangle can be computed, and then removed. The add has to come
		/// before SetState_XSizeYSize and BoundingRectangle, and the remove after them.
		/// </summary>
		CoordRect GetPlacedTextRectBoundingRectangle(CRLib.PCB.Text text, V7_Layer melnotroLayer)
		{
			var pcbText = (IPCB_Text)CreatePCBObject(TObjectId.eTextObject);
			SetLayer(pcbText, melnotroLayer);
			SetText(text, pcbText);
			// SetText has already applied TextAngle, so it is rotated back before measuring.
			// A text with no angle was not rotated, so nothing is undone for it.
			if (text.TextAngle.HasValue)
			{
				pcbText.RotateBy(-text.TextAngle.Value);
			}

			MelnotroBoard.AddPCBObject(pcbText);
			pcbText.SetState_XSizeYSize();
			var coordRectGeom = new CoordRect(IPCB_PrimitiveHelper.BoundingRectangle(pcbText));
			MelnotroBoard.RemovePCBObject(pcbText);

			return coordRectGeom;
		}

		/// <summary>
		/// The layer is set before the import, because ImportTextPCBPrimitive reads it back through
		/// GetState_V7Layer to measure the text.
		/// </summary>
		protected IPCB_Text CreateTextPCBPrimitive(CRLib.PCB.Text text, V7_Layer melnotroLayer)
		{
			Condition.Check(text != null, "Text not assigned.");
			Condition.Check(text.Pt != null, "Pt not assigned.");

			var pcbText = (IPCB_Text)CreatePCBObject(TObjectId.eTextObject);
			SetLayer(pcbText, melnotroLayer);
			ImportTextPCBPrimitive(text, pcbText);
			return pcbText;
		}

		/// <summary>
		/// The anchor comes from text.Pt. Only its Left and Bottom are used below; Width and Height
		/// default to 0 when missing.
		/// </summary>
		protected IPCB_Text ImportTextPCBPrimitive(CRLib.PCB.Text text, IPCB_Text pcbText)
		{
			Condition.Check(text != null, "Text not assigned.");
			Condition.Check(text.Pt != null, "Pt not assigned.");

			SetText(text, pcbText);
			var coordRect = new CoordRect();
			coordRect.Left = MelnotroCoordX(text.Pt.X);
			coordRect.Bottom = MelnotroCoordY(text.Pt.Y);
			coordRect.Right = coordRect.Left + MelnotroCoord(text.Width.GetValueOrDefault());
			coordRect.Top = coordRect.Bottom + MelnotroCoord(text.Height.GetValueOrDefault());

			var boundingRect = GetPlacedTextRectBoundingRectangle(text, IPCB_PrimitiveHelper.GetState_V7Layer(pcbText));
			
			// вычисляем трансформации для эмуляции текста line-aligned
			var width = SDKImporter.Common.Geometry.CoordRectHelper.Width(boundingRect);
			var height = SDKImporter.Common.Geometry.CoordRectHelper.Height(boundingRect);
			// The measured box is moved so the anchor sits at the justified point. For example,
			// with the anchor x at 1000, a width of 400 and CE_C, Left becomes 800 and Bottom
			// drops by half the height. LO_L and UNKNOWN keep the measured position.
			switch (text.Justify)
			{
				case TextJustify.LO_C:
					boundingRect.Left = coordRect.Left - width/2;
					break;
				case TextJustify.LO_R:
					boundingRect.Left = coordRect.Left - width;
					break;
				case TextJustify.CE_C:
					boundingRect.Left = coordRect.Left - width/2;
					boundingRect.Bottom = coordRect.Bottom - height/2;
					break;
				case TextJustify.CE_R:
					boundingRect.Left = coordRect.Left - width;
					boundingRect.Bottom = coordRect.Bottom - height/2;
					break;
				case TextJustify.CE_L:
					boundingRect.Bottom = coordRect.Bottom - height/2;
					break;
				case TextJustify.UP_C:
					boundingRect.Left = coordRect.Left - width/2;
					boundingRect.Bottom = coordRect.Bottom - height;
					break;
				case TextJustify.UP_L:
					boundingRect.Bottom = coordRect.Bottom - height;
					break;
				case TextJustify.UP_R:
					boundingRect.Left = coordRect.Left - width;
					boundingRect.Bottom = coordRect.Bottom - height;
					break;
				case TextJustify.UNKNOWN:
				case TextJustify.LO_L:
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}

			// Mirroring flips the text about its left edge, so Left moves right by one width for
			// centred justification and two widths for right justification. For LO_R with the
			// anchor at 1000 and a width of 400, Left goes from 600 to 1400.
			if (text.Flip == TextFlip.X)
			{
				pcbText.SetState_Mirror(true);
				switch (text.Justify)
				{
					case TextJustify.UNKNOWN:
					case TextJustify.LO_L:
					case TextJustify.CE_L:
					case TextJustify.UP_L:
						break;
					case TextJustify.CE_C:
					case TextJustify.LO_C:
					case TextJustify.UP_C:
						// обращение зеркалом меняет - влево ставит текст (
						boundingRect.Left = boundingRect.Left + width;
						break;
					case TextJustify.CE_R:
					case TextJustify.LO_R:
					case TextJustify.UP_R:
						boundingRect.Left = boundingRect.Left + width*2;
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}

			// The final location and corner coordinates are written, and the size is recomputed
			// from them.
			pcbText.SetState_XLocation(boundingRect.Left);
			pcbText.SetState_YLocation(boundingRect.Bottom);
			pcbText.SetState_X1Location(boundingRect.Left);
			pcbText.SetState_Y1Location(boundingRect.Bottom);
			pcbText.SetState_X2Location(boundingRect.Right);
			pcbText.SetState_Y2Location(boundingRect.Top);
			pcbText.SetState_XSizeYSize();
			return pcbText;
		}

		/// <summary>
		/// A PCBDimension is built from its geometry and a PCBDimLeader from its leader text; any
		/// other subclass throws ZukenException. When a component is given, the dimension is moved
		/// by the component point and then rotated by its angle, in that order. It returns true
		/// whenever the layer maps.
		/// </summary>
		protected bool ImportDimension(IPCB_Primitive pcbContainer, PCBAbstractDimension dimension, PCBComponent component = null)
		{
			V7_Layer melnotroLayer;
			if (!MelnotroLayerByZukenLayer(dimension.Layer, out melnotroLayer))
			{
				return false;
			}

			IPCB_Dimension melnotroDimension;
			if (dimension is PCBDimension)
			{
				melnotroDimension = CreateDimensionPCBPrimitive(((PCBDimension) dimension).Geometry, melnotroLayer);
			}
			else if (dimension is PCBDimLeader)
			{
				melnotroDimension = CreateLeaderDimensionPCBPrimitive(((PCBDimLeader) dimension).LeaderText, melnotroLayer);
			}
			else
			{
				throw new ZukenException($"Cannot import '{dimension.GetType()}' as dimension.");
			}

			if (component != null)
			{
				melnotroDimension.MoveByXY(MelnotroCoord(component.Pt.X), MelnotroCoord(component.Pt.Y));
				if (component.Angle.HasValue)
				{
					melnotroDimension.RotateBy(component.Angle.Value);
				}
			}

			AddPrimitiveToContainer(pcbContainer, melnotroDimension, dimension);
			return true;
		}
	}
}
