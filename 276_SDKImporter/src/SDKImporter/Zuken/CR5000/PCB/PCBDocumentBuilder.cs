/*
 * Turns a parsed EDIFNode tree into the objects of a PCBDocument, as an abstract base that derived
 * builders drive section by section. BuildHeader, BuildTechnologyContainer and
 * BuildFootprintLayerPool set the document's version, unit, technology and layer list. The
 * Construct methods turn geometry nodes (points, arcs, lines, surfaces, text, dimensions and more)
 * into geometry objects, and many of them return null when a required part is missing. The Build
 * methods wrap that geometry in layer-bound primitives and add each one to a container only after
 * it passes its checks. Most parsers walk the children with IterateChilds, match names
 * case-insensitively and log unknown names as warnings instead of failing. Document.Unit must be
 * settled before any vertices are read, because the arc radius limit depends on it.
 */
using System;
using System.Linq;
using EDIF;
using CRLib;
using CRLib.PCB;

namespace SDKImporter.Zuken.CR5000.PCB
{
    /// <summary>
    /// Derived builders decide which sections to visit and call these protected methods. Everything
    /// here reads node values by position (1, 2, and so on) or by named child, and writes into the
    /// shared Document that the base builder holds.
    /// </summary>
    internal abstract class PCBDocumentBuilder : EDIFDocumentBuilder
    {
        /// <summary>
        /// Radius limit that FillVertexListFromNode compares with Arc.R when Document.Unit is
        /// DBUNIT. An arc whose radius is above this limit is replaced by straight points.
        /// </summary>
        private const double OneMeterDB = 100000000.0; //In DB
        /// <summary>
        /// The same radius limit for documents whose Unit is MIL. For any other unit neither
        /// comparison applies, so no arc is ever flattened.
        /// </summary>
        private const double OneMeterMil = 39370.0; //In Mils

        #region Processing objects metadata

        #region Headers

        /// <summary>
        /// Reads the version and the unit from the header node. The unit chosen here later decides
        /// which arc radius limit applies while vertices are read.
        /// </summary>
        protected void BuildHeader(EDIF.EDIFNode headerNode)
        {
            // Version is assigned even when the version child is absent, so the document then
            // holds whatever GetNodeChildValue returns for a missing child.
            string strVersion = GetNodeChildValue(headerNode, "version");
            Document.Version = strVersion;

            // A missing unit child leaves Document.Unit untouched. The check below then tests the
            // value the document already held.
            string strUnit = GetNodeChildValue(headerNode, "unit");
            if (strUnit != null)
                Document.Unit = StrToUnit(strUnit);

            // Throwing stops the import. This happens both for an unrecognised unit string and for
            // a document that never got a unit. FillVertexListFromNode's arc check reads
            // Document.Unit, so the unit has to be known before geometry is parsed.
            if (Document.Unit == CRUnit.UNKNOWN)
                throw new ZukenException("Unknown units of document.");
        }

        #endregion

        #region Technology container

        /// <summary>
        /// Virtual, so a derived builder can handle further technology data. A call to the base
        /// version keeps the system layers it creates.
        /// </summary>
        protected virtual void BuildTechnologyContainer(EDIFNode technologyContainer)
        {
            technologyContainer.CheckName("technologyContainer");

            // Technology is taken from value 1 of the technology child. Without that child,
            // Document.Technology keeps its previous value.
            EDIFNode nodeTechnology = GetNodeChildByName(technologyContainer, "technology");
            if (nodeTechnology != null)
                Document.Technology = GetNodeValue(nodeTechnology, 1);

            // System layers are added whether or not a technology child existed. Each call appends
            // a full new set, so calling this twice leaves two copies of every system layer in
            // Document.Layers.
            CreateSystemLayers();
        }

        private void CreateSystemLayers()
        {
            // Creates one PCBSystemLayer per SystemLayerType member, in the order Enum.GetValues
            // returns them, which is ascending underlying value.
            foreach (SystemLayerType systemLayerType in Enum.GetValues(typeof(SystemLayerType)))
            {
                Document.Layers.Add(new PCBSystemLayer(systemLayerType));
            }
        }

        #endregion

        #region Footprint layer pool

        /// <summary>
        /// Adds one footprint layer to Document.Layers for each layer child, after the system
        /// layers that BuildTechnologyContainer created.
        /// </summary>
        protected void BuildFootprintLayerPool(EDIF.EDIFNode footprintLayerSection)
        {
            footprintLayerSection.CheckName("footprintLayer");
            footprintLayerSection.IterateChilds(delegate(EDIF.EDIFNode node, EDIF.EDIFNode child)
            {
                // Only layer children become layers. Any other child is logged and skipped, and
                // the loop continues.
                if (child.NameIs("layer", StringComparison.OrdinalIgnoreCase))
                {
                    // The layer name is value 1 of the layer node itself. The type comes from the
                    // value of its type child.
                    string strName = GetNodeValue(child, 1);
                    string strLayerType = GetNodeChildValue(child, "type");

                    FootprintLayerType footprintLayerType = StrToFootprintLayerType(strLayerType);
                    // An unrecognised type only produces a warning. The layer is still created
                    // with FootprintLayerType.UNKNOWN and added, so it still takes up a place in
                    // Document.Layers.
                    if (footprintLayerType == FootprintLayerType.UNKNOWN)
                        LogWarning("Unknown type of footprint layer.");

                    PCBFootprintLayer pcbFootprintLayer = new PCBFootprintLayer(strName, footprintLayerType);
                    Document.Layers.Add(pcbFootprintLayer);
                }
                else
                    LogWarning(string.Format("Unknown child footprint layer node: {0}.", child));
            });
        }

        #endregion

        #endregion

        #region Common objects processing

        /// <summary>
        /// Returns false instead of logging when the node name is not a property type. This lets a
        /// caller such as ProcessSurfaceChildNode use it as one more fallback and report the
        /// unknown child itself.
        /// </summary>
        protected bool TryProcessNodeAsObjectProperty(EDIFNode node, PCBObject obj)
        {
            var propertyType = StrToPropertyType(node.Name, false);
            if (propertyType == PropertyType.UNKNOWN)
                return false;

            // The property name and value are values 1 and 2 of the node. The property type comes
            // from the node's own name, not from a child.
            var propertyName = GetNodeValue(node, 1);
            var propertyValue = GetNodeValue(node, 2);

            obj.AddProperty(propertyType, propertyName, propertyValue);
            return true;
        }

        #region Building geometries

        /// <summary>
        /// No field is required, so a fillet node without children yields an empty Fillet rather
        /// than null. ConstructPtFromNode stores the result as it comes back.
        /// </summary>
        private Fillet ConstructFilletFromNode(EDIF.EDIFNode filletNode)
        {
            filletNode.CheckName("fillet");

            Fillet fillet = new Fillet();
            filletNode.IterateChilds(delegate(EDIF.EDIFNode node, EDIF.EDIFNode child)
            {
                // Each child is matched by name, case-insensitively, and each branch returns
                // early, so at most one branch runs per child. A repeated child overwrites the
                // value read earlier. The other IterateChilds parsers in this class follow the
                // same pattern.
                if (child.NameIs("type", StringComparison.OrdinalIgnoreCase))
                {
                    fillet.Type = StrToFilletType(GetNodeValue(child, 1));
                    return;
                }

                if (child.NameIs("dir", StringComparison.OrdinalIgnoreCase))
                {
                    fillet.Dir = StrToFilletDir(GetNodeValue(child, 1));
                    return;
                }

                if (child.NameIs("filletWidth", StringComparison.OrdinalIgnoreCase))
                {
                    fillet.FilletWidth = GetNodeValueAsCoord(child, 1);
                    return;
                }

                if (child.NameIs("length", StringComparison.OrdinalIgnoreCase))
                {
                    fillet.Length = GetNodeValueAsCoord(child, 1);
                    return;
                }

                if (child.NameIs("width", StringComparison.OrdinalIgnoreCase))
                {
                    fillet.Width = GetNodeValueAsCoord(child, 1);
                    return;
                }

                LogWarning(string.Format("Unknown fillet node child: {0}", child));
            });

            return fillet;
        }
        /// <summary>
        /// Reads a layer range as integer indices. The pair is constructed with Document.Layers, so
        /// the layers must already have been added by the header and layer-pool steps when this
        /// runs.
        /// </summary>
        public ConductiveLayerPair ConstructFromToFromNode(EDIFNode node)
        {
            node.CheckName("fromTo");

            ConductiveLayerPair layerPair = new ConductiveLayerPair(Document.Layers);
            // ValueCount picks the form. With 2 values, only position 1 holds a layer number, and
            // it becomes both ends: a value of 4 gives From = To = 4. With 3 values, positions 1
            // and 2 give From and To, for example 1 and 6. Any other count returns null without a
            // warning.
            switch (node.ValueCount)
            {
                case 2:
                    layerPair.From = GetNodeValueAsInt(node, 1);
                    layerPair.To = layerPair.From;
                    break;
                case 3:
                    layerPair.From = GetNodeValueAsInt(node, 1);
                    layerPair.To = GetNodeValueAsInt(node, 2);
                    break;
                default:
                    return null;
            }

            return layerPair;
        }
        /// <summary>
        /// The building block used by almost every other constructor here. Begin and end points,
        /// centers of circles and ovals, text anchors and dimension points all pass through this
        /// method.
        /// </summary>
        public Pt ConstructPtFromNode(EDIFNode nodePt)
        {
            nodePt.CheckName("pt");
            // X and Y are values 1 and 2. If either cannot be read as a coordinate, the whole
            // point is null and its children are never examined.
            double? ptX = GetNodeValueAsCoord(nodePt, 1);
            double? ptY = GetNodeValueAsCoord(nodePt, 2);

            if (!ptX.HasValue || !ptY.HasValue)
                return null;

            Pt pt = new Pt(ptX.Value, ptY.Value);

            nodePt.IterateChilds(delegate(EDIF.EDIFNode node, EDIF.EDIFNode child)
            {
                if (child.NameIs("width", StringComparison.OrdinalIgnoreCase))
                {
                    // A width that fails to parse is still assigned, which leaves Width null, and
                    // only a warning is logged. The point itself is kept.
                    pt.Width = GetNodeValueAsCoord(child, 1);
                    if (!pt.Width.HasValue)
                    {
                        LogWarning("Cannot read width of point.");
                        return;
                    }
                    return;
                }

                if (child.NameIs("tarc", StringComparison.OrdinalIgnoreCase))
                {
                    // ConstructTarcFromNode returns null when its r child is missing. That null is
                    // stored and only warned about, so the point survives without a tarc.
                    pt.Tarc = ConstructTarcFromNode(child);
                    if (pt.Tarc == null)
                    {
                        LogWarning("Cannot construct tarc parameter of point.");
                        return;
                    }
                    return;
                }

                if (child.NameIs("fillet", StringComparison.OrdinalIgnoreCase))
                {
                    pt.Fillet = ConstructFilletFromNode(child);
                    return;
                }

                LogWarning(string.Format("Unknown pt node child: {0}.", child));
            });

            return pt;
        }
        /// <summary>
        /// Value at position 1 is read as a bool. The radius comes from an r child and is the only
        /// part the result depends on.
        /// </summary>
        public Tarc ConstructTarcFromNode(EDIFNode tarcNode)
        {
            tarcNode.CheckName("tarc");

            Tarc result = new Tarc(); 
            result.Value = GetNodeValueAsBool(tarcNode, 1);
            tarcNode.IterateChilds(delegate(EDIFNode node, EDIFNode child)
            {
                if (child.NameIs("r", StringComparison.OrdinalIgnoreCase))
                {
                    result.R = GetNodeValueAsCoord(child, 1);
                    return;
                }
                LogWarning(string.Format("Unknown tarc node child: {0}.", child));
            });

            // Without a radius the whole tarc is discarded as null, even if the bool value was
            // read.
            if (!result.R.HasValue)
                return null;

            return result;
        }
        /// <summary>
        /// An arc needs a known direction (value 1), a radius, begin and end points, and a center.
        /// If any of these is missing the result is null, and FillVertexListFromNode then logs the
        /// failure and drops the segment.
        /// </summary>
        private Arc ConstructArcFromNode(EDIF.EDIFNode arcNode)
        {
            arcNode.CheckName("arc");

            Arc arc = new Arc();
            arc.Direction = StrToArcDirection(GetNodeValue(arcNode, 1));
            arcNode.IterateChilds(delegate(EDIF.EDIFNode node, EDIF.EDIFNode child)
            {
                if (child.NameIs("r", StringComparison.OrdinalIgnoreCase))
                {
                    arc.R = GetNodeValueAsCoord(child, 1);
                    return;
                }

                if (child.NameIs("begin", StringComparison.OrdinalIgnoreCase))
                {
                    // Begin and end wrap a pt child, so the point is built from that inner node
                    // and can carry its own width, tarc or fillet.
                    EDIFNode ptNode = GetNodeChildByName(child, "pt");
                    arc.Begin = ConstructPtFromNode(ptNode);
                    return;
                }

                if (child.NameIs("center", StringComparison.OrdinalIgnoreCase))
                {
                    // Unlike begin and end, center holds X and Y directly as its values 1 and 2
                    // and yields a bare Pt. If either value is unreadable, Center stays null and
                    // the check below rejects the arc.
                    double? x = GetNodeValueAsCoord(child, 1);
                    double? y = GetNodeValueAsCoord(child, 2);
                    if (x != null && y != null)
                    {
                        arc.Center = new Pt(x.Value, y.Value);
                        return;
                    }
                    return;
                }

                if (child.NameIs("end", StringComparison.OrdinalIgnoreCase))
                {
                    EDIFNode ptNode = GetNodeChildByName(child, "pt");
                    arc.End = ConstructPtFromNode(ptNode);
                    return;
                }

                LogWarning(string.Format("Unknown child '{0}' of '{1}'.", child, node));
            });

            // Because all five conditions are tested here, callers can rely on R, Begin, End and
            // Center being non-null on any arc this method returns.
            if (arc.Direction == ArcDirection.UNKNOWN || !arc.R.HasValue || arc.Begin == null || arc.End == null || arc.Center == null)
                return null;

            return arc;
        }
        /// <summary>
        /// Appends to the list it is given instead of replacing it, so several vertex children on
        /// one line or surface accumulate in document order. Pt entries become points and arc
        /// entries become Arc segments, and both kinds go into the same list.
        /// </summary>
        private void FillVertexListFromNode(EDIFNode vertexNode, VertexList vertexList)
        {
            vertexNode.CheckName("vertex");
            vertexNode.IterateChilds(delegate(EDIF.EDIFNode node, EDIF.EDIFNode child)
            {
                if (child.NameIs("pt", StringComparison.OrdinalIgnoreCase))
                {
                    Pt pt = ConstructPtFromNode(child);
                    // A point that fails to build is left out with a warning. The remaining
                    // vertices are still added, so one bad point shortens the outline without
                    // rejecting it.
                    if (pt != null)
                        vertexList.Add(pt);
                    else
                        LogWarning(string.Format("Cannot construct point from node: {0}", child));
                    return;
                }

                if (child.NameIs("arc", StringComparison.OrdinalIgnoreCase))
                {
                    Arc arc = ConstructArcFromNode(child);
                    if (arc != null)
                    {
                        // In a MIL document, an arc with R = 50000 exceeds 39370. The list then
                        // receives the arc's begin point and, if the end differs, its end point:
                        // begin (0,0) and end (200,0) become two plain points. Identical begin and
                        // end collapse to a single point. R always has a value here, because
                        // ConstructArcFromNode returns null otherwise.
                        if ((Document.Unit == CRUnit.DBUNIT && arc.R > OneMeterDB) ||
                            (Document.Unit == CRUnit.MIL && arc.R > OneMeterMil))
                        {
                            // The new points copy only X and Y. Any width, tarc or fillet on the
                            // original begin or end point is not carried over to the flattened
                            // segment.
                            Pt pt = new Pt(arc.Begin.X, arc.Begin.Y);
                            vertexList.Add(pt);
                            if (arc.Begin.X != arc.End.X || arc.Begin.Y != arc.End.Y)
                            {
                                pt = new Pt(arc.End.X, arc.End.Y);
                                vertexList.Add(pt);
                            }
                            LogWarning($"Arc converted to line because of oversized radius: {arc.R}, {child}.");
                        }
                        else
                        {
                            vertexList.Add(arc);
                        }
                    }
                    else
                        LogWarning(string.Format("Cannot construct arc from node: {0}.", child));
                    return;
                }

                LogWarning(string.Format("Unknown vertex node: {0}.", child));
            });
        }
        /// <summary>
        /// Returns null when no vertex child produced a point or arc, for example when the node
        /// holds only an outlineWidth. ConstructSurfaceFromNode then logs the failure and skips it.
        /// </summary>
        private OpenShape ConstructOpenShapeFromNode(EDIFNode shapeNode)
        {
            shapeNode.CheckName("openShape");

            OpenShape openShape = new OpenShape();
            shapeNode.IterateChilds(delegate(EDIFNode node, EDIFNode child)
            {
                if (child.NameIs("outlineWidth", StringComparison.OrdinalIgnoreCase))
                {
                    openShape.OutlineWidth = GetNodeValueAsCoord(child, 1);
                    return;
                }

                if (child.NameIs("vertex", StringComparison.OrdinalIgnoreCase))
                {
                    FillVertexListFromNode(child, openShape.Vertices);
                    return;
                }

                LogWarning(string.Format("Unknown OpenShape child: {0}.", child));
            });

            if (!openShape.Vertices.Any())
                return null;

            return openShape;
        }
        /// <summary>
        /// Dash and Blank are required; Dot is optional. A failed dash line returns null with a
        /// warning, and ConstructLineFromNode stores that null in line.DashLine while keeping the
        /// line itself.
        /// </summary>
        private DashLine ConstructDashLineFromNode(EDIF.EDIFNode dashLineNode)
        {
            dashLineNode.CheckName("dashLine");

            DashLine dashLine = new DashLine();
            dashLineNode.IterateChilds(delegate(EDIFNode node, EDIFNode child)
            {
                if (child.NameIs("dash", StringComparison.OrdinalIgnoreCase))
                {
                    dashLine.Dash = GetNodeValueAsCoord(child, 1);
                    return;
                }

                if (child.NameIs("blank", StringComparison.OrdinalIgnoreCase))
                {
                    dashLine.Blank = GetNodeValueAsCoord(child, 1);
                    return;
                }

                if (child.NameIs("dot", StringComparison.OrdinalIgnoreCase))
                {
                    dashLine.Dot = GetNodeValueAsCoord(child, 1);
                    return;
                }

                LogWarning(string.Format("Unknown child '{0}' of node '{1}'.", child, node));
            });

            if (!dashLine.Dash.HasValue || !dashLine.Blank.HasValue)
            {
                LogWarning(string.Format("Cannot import DashLine from node {0} because Dash or Blank property is not defined.", dashLineNode));
                return null;
            }

            return dashLine;
        }
        /// <summary>
        /// Vertices decide validity. Line type and dash pattern are optional, but a line without
        /// vertices is null, and BuildLine then rejects the primitive because its geometry is
        /// undefined.
        /// </summary>
        public Line ConstructLineFromNode(EDIFNode geometryLineNode)
        {
            geometryLineNode.CheckName("line");

            Line line = new Line();
            geometryLineNode.IterateChilds(delegate(EDIFNode node, EDIFNode child)
            {
                if (child.NameIs("type", StringComparison.OrdinalIgnoreCase))
                {
                    line.LineType = StrToLineType(GetNodeValue(child, 1));
                    return;
                }

                if (child.NameIs("dashLine", StringComparison.OrdinalIgnoreCase))
                {
                    line.DashLine = ConstructDashLineFromNode(child);
                    return;
                }

                if (child.NameIs("vertex", StringComparison.OrdinalIgnoreCase))
                {
                    FillVertexListFromNode(child, line.Vertices);
                    return;
                }

                LogWarning(string.Format("Unknown child '{0}' of '{1}'.", child, node));
            });

            if (!line.Vertices.Any())
                return null;

            return line;
        }
        /// <summary>
        /// Always returns a Text, even for a node without children. Callers such as BuildText and
        /// ConstructLeaderTextFromNode check the fields they need themselves.
        /// </summary>
        public Text ConstructTextFromNode(EDIFNode geometryTextNode)
        {
            geometryTextNode.CheckName("text");

            Text text = new Text();
            geometryTextNode.IterateChilds(delegate(EDIFNode node, EDIFNode child)
            {
                if (child.NameIs("string", StringComparison.OrdinalIgnoreCase))
                {
                    // Values from position 1 up to ValueCount - 1 are joined, each followed by a
                    // space. With values "AB" at 1 and "CD" at 2 (ValueCount 3), String grows by
                    // "AB CD ". A second string child keeps appending to what is already there.
                    for (int i = 1; i < child.ValueCount; i++)
                    {
                        text.String += GetNodeValue(child, i);
                        text.String += " ";
                    }
                    return;
                }

                if (child.NameIs("font", StringComparison.OrdinalIgnoreCase))
                {
                    text.Font = GetNodeValueAsInt(child, 1);
                    return;
                }

                if (child.NameIs("kFont", StringComparison.OrdinalIgnoreCase))
                {
                    text.KFont = GetNodeValueAsInt(child, 1);
                    return;
                }

                if (child.NameIs("width", StringComparison.OrdinalIgnoreCase))
                {
                    text.Width = GetNodeValueAsCoord(child, 1);
                    return;
                }

                if (child.NameIs("height", StringComparison.OrdinalIgnoreCase))
                {
                    text.Height = GetNodeValueAsCoord(child, 1);
                    return;
                }

                if (child.NameIs("space", StringComparison.OrdinalIgnoreCase))
                {
                    text.Space = GetNodeValueAsCoord(child, 1);
                    return;
                }

                if (child.NameIs("vSpace", StringComparison.OrdinalIgnoreCase))
                {
                    text.VSpace = GetNodeValueAsCoord(child, 1);
                    return;
                }

                if (child.NameIs("strokeWidth", StringComparison.OrdinalIgnoreCase))
                {
                    text.StrokeWidth = GetNodeValueAsCoord(child, 1);
                    return;
                }

                if (child.NameIs("pt", StringComparison.OrdinalIgnoreCase))
                {
                    // Pt is optional here. BuildText rejects a text whose Pt is null, while
                    // BuildSymbolText accepts it.
                    text.Pt = ConstructPtFromNode(child);
                    return;
                }

                if (child.NameIs("textAngle", StringComparison.OrdinalIgnoreCase))
                {
                    text.TextAngle = GetNodeValueAsCoord(child, 1);
                    return;
                }

                if (child.NameIs("dir", StringComparison.OrdinalIgnoreCase))
                {
                    text.Dir = StrToTextDir(GetNodeValue(child, 1));
                    return;
                }

                if (child.NameIs("justify", StringComparison.OrdinalIgnoreCase))
                {
                    text.Justify = StrToTextJustify(GetNodeValue(child, 1));
                    return;
                }

                if (child.NameIs("flip", StringComparison.OrdinalIgnoreCase))
                {
                    text.Flip = StrToTextFlip(GetNodeValue(child, 1));
                    return;
                }

                if (child.NameIs("reverse", StringComparison.OrdinalIgnoreCase))
                {
                    text.Reverse = GetNodeValueAsBool(child, 1);
                    return;
                }

                LogWarning(string.Format("Unknown child '{0}' of '{1}'.", child, node));
            });

            return text;
        }
        /// <summary>
        /// Outline and fill settings and the vertices all go into surface.Shape, while each
        /// openShape child is kept separately in OpenShapes. Only the outline vertices are
        /// required: with none, the result is null even if open shapes were read.
        /// </summary>
        public Surface ConstructSurfaceFromNode(EDIFNode geometrySurfaceNode)
        {
            geometrySurfaceNode.CheckName("surface");

            Surface surface = new Surface();
            geometrySurfaceNode.IterateChilds(delegate(EDIFNode node, EDIFNode child)
            {
                if (child.NameIs("outlineWidth", StringComparison.OrdinalIgnoreCase))
                {
                    surface.Shape.OutlineWidth = GetNodeValueAsCoord(child, 1);
                    return;
                }

                if (child.NameIs("fillWidth", StringComparison.OrdinalIgnoreCase))
                {
                    surface.Shape.FillWidth = GetNodeValueAsCoord(child, 1);
                    return;
                }

                if (child.NameIs("fillAngle", StringComparison.OrdinalIgnoreCase))
                {
                    surface.Shape.FillAngle = GetNodeValueAsCoord(child, 1);
                    return;
                }

                if (child.NameIs("alreadySpread", StringComparison.OrdinalIgnoreCase))
                {
                    surface.Shape.AlreadySpread = GetNodeValueAsBool(child, 1);
                    return;
                }

                if (child.NameIs("vertex", StringComparison.OrdinalIgnoreCase))
                {
                    FillVertexListFromNode(child, surface.Shape.Vertices);
                    return;
                }

                if (child.NameIs("openShape", StringComparison.OrdinalIgnoreCase))
                {
                    // A failed open shape is left out with a warning, and the surface is still
                    // built from its outline.
                    OpenShape openShape = ConstructOpenShapeFromNode(child);
                    if (openShape != null)
                        surface.OpenShapes.Add(openShape);
                    else
                        LogWarning(string.Format("Cannot construct openShape from node: {0}.", child));
                    return;
                }

                LogWarning(string.Format("Unknown child '{0}' of '{1}'.", child, node));
            });

            if (!surface.Shape.Vertices.Any())
                return null;

            return surface;
        }
        /// <summary>
        /// The radius is value 1 of the circle node itself, and the center comes from its pt child.
        /// </summary>
        public Circle ConstructCircleFromNode(EDIFNode geometryCircleNode)
        {
            geometryCircleNode.CheckName("circle");

            Circle circle = new Circle();

            // A child count other than 1 only produces a warning. Parsing continues, and the pt
            // child is still looked up by name.
            if (geometryCircleNode.ChildCount != 1)
            {
                LogWarning(string.Format("Unknown circle node format: {0}.", geometryCircleNode));
            }

            circle.R = GetNodeValueAsCoord(geometryCircleNode, 1);
            circle.Pt = ConstructPtFromNode(GetNodeChildByName(geometryCircleNode, "pt"));

            // Both the center and the radius are required. A circle without either is null, and
            // ConstructGeometryFromNode passes that null on.
            if (circle.Pt == null || !circle.R.HasValue)
                return null;

            return circle;
        }
        /// <summary>
        /// Reads the out, in and pt children by name and performs no checks afterwards. The Donut
        /// is returned even when any of its values could not be read.
        /// </summary>
        private Donut ConstructDonutFromNode(EDIFNode donutNode)
        {
            donutNode.CheckName("donut");

            Donut donut = new Donut();
            EDIFNode nodeOutDia = GetNodeChildByName(donutNode, "out");
            donut.Out = GetNodeValueAsCoord(nodeOutDia, 1);
            EDIFNode nodeInDia = GetNodeChildByName(donutNode, "in");
            donut.In = GetNodeValueAsCoord(nodeInDia, 1);
            EDIFNode nodePoint = GetNodeChildByName(donutNode, "pt");
            donut.Pt = ConstructPtFromNode(nodePoint);

            return donut;
        }
        /// <summary>
        /// Pt1 comes from the first pt child and Pt2 from the last, so with a single pt child both
        /// ends are built from the same node. Enumerable.First and Last with a predicate throw
        /// InvalidOperationException when no pt child exists.
        /// </summary>
        private Oblong ConstructOblongFromNode(EDIFNode oblongNode)
        {
            oblongNode.CheckName("oblong");

            Oblong oblong = new Oblong();
            EDIFNode nodeWidth = GetNodeChildByName(oblongNode, "width");
            oblong.Width = GetNodeValueAsCoord(nodeWidth, 1);

            EDIFNode nodePt1 = oblongNode.Childs.First(node => node.NameIs("pt", StringComparison.OrdinalIgnoreCase));
            oblong.Pt1 = ConstructPtFromNode(nodePt1);

            EDIFNode nodePt2 = oblongNode.Childs.Last(node => node.NameIs("pt", StringComparison.OrdinalIgnoreCase));
            oblong.Pt2 = ConstructPtFromNode(nodePt2);

            return oblong;
        }
        /// <summary>
        /// The center is the first pt child and the angle is the last ovalAngle child. As with
        /// oblong, First and Last throw when that child is absent. Width and height are read but
        /// never checked.
        /// </summary>
        private Oval ConstructOvalFromNode(EDIFNode ovalNode)
        {
            ovalNode.CheckName("oval");

            Oval oval = new Oval();

            EDIFNode nodeWidth = GetNodeChildByName(ovalNode, "width");
            oval.Width = GetNodeValueAsCoord(nodeWidth, 1);

            EDIFNode nodeHeight = GetNodeChildByName(ovalNode, "height");
            oval.Height = GetNodeValueAsCoord(nodeHeight, 1);

            EDIFNode nodePt = ovalNode.Childs.First(node => node.NameIs("pt", StringComparison.OrdinalIgnoreCase));
            oval.Pt = ConstructPtFromNode(nodePt);

            EDIFNode nodeOvalAngle = ovalNode.Childs.Last(node => node.NameIs("ovalAngle", StringComparison.OrdinalIgnoreCase));
            oval.Angle = GetNodeValueAsCoord(nodeOvalAngle, 1);
            return oval;
        }
        /// <summary>
        /// Only Width and Height are required. The anchor point, rotation and fill values are
        /// optional, so a rectangle without a pt is still returned.
        /// </summary>
        private Rectangle ConstructRectangleFromNode(EDIF.EDIFNode rectangleNode)
        {
            rectangleNode.CheckName("rectangle");

            Rectangle rectangle = new Rectangle();
            rectangleNode.IterateChilds(delegate(EDIF.EDIFNode node, EDIF.EDIFNode child)
            {
                if (child.NameIs("pt", StringComparison.OrdinalIgnoreCase))
                {
                    rectangle.Pt = ConstructPtFromNode(child);
                    return;
                }

                if (child.NameIs("width", StringComparison.OrdinalIgnoreCase))
                {
                    rectangle.Width = GetNodeValueAsCoord(child, 1);
                    return;
                }

                if (child.NameIs("height", StringComparison.OrdinalIgnoreCase))
                {
                    rectangle.Height = GetNodeValueAsCoord(child, 1);
                    return;
                }

                if (child.NameIs("rAngle", StringComparison.OrdinalIgnoreCase))
                {
                    rectangle.RAngle = GetNodeValueAsCoord(child, 1);
                    // An unreadable rAngle is stored as null with a warning, and the rectangle is
                    // still kept.
                    if (!rectangle.RAngle.HasValue)
                    {
                        LogWarning("Cannot read rAngle of rectangle.");
                        return;
                    }
                    return;
                }

                if (child.NameIs("outlineWidth", StringComparison.OrdinalIgnoreCase))
                {
                    rectangle.OutlineWidth = GetNodeValueAsCoord(child, 1);
                    return;
                }

                if (child.NameIs("fillWidth", StringComparison.OrdinalIgnoreCase))
                {
                    rectangle.FillWidth = GetNodeValueAsCoord(child, 1);
                    return;
                }

                if (child.NameIs("fillAngle", StringComparison.OrdinalIgnoreCase))
                {
                    rectangle.FillAngle = GetNodeValueAsCoord(child, 1);
                    return;
                }

                LogWarning(string.Format("Unknown child '{0}' of node '{1}'.", child, node));
            });

            if (!rectangle.Width.HasValue || !rectangle.Height.HasValue)
                return null;

            return rectangle;
        }
        /// <summary>
        /// Picks the constructor from the node name, case-insensitively. Unknown names log a
        /// warning and return null. Known names can also return null when their own required parts
        /// are missing, so callers must check the result either way.
        /// </summary>
        public Geometry ConstructGeometryFromNode(EDIFNode geometryNode)
        {
            if (geometryNode.NameIs("line", StringComparison.OrdinalIgnoreCase))
                return ConstructLineFromNode(geometryNode);

            if (geometryNode.NameIs("text", StringComparison.OrdinalIgnoreCase))
                return ConstructTextFromNode(geometryNode);

            if (geometryNode.NameIs("surface", StringComparison.OrdinalIgnoreCase))
                return ConstructSurfaceFromNode(geometryNode);

            if (geometryNode.NameIs("circle", StringComparison.OrdinalIgnoreCase))
                return ConstructCircleFromNode(geometryNode);

            if (geometryNode.NameIs("rectangle", StringComparison.OrdinalIgnoreCase))
                return ConstructRectangleFromNode(geometryNode);

            if (geometryNode.NameIs("oblong", StringComparison.OrdinalIgnoreCase))
                return ConstructOblongFromNode(geometryNode);

            if (geometryNode.NameIs("oval", StringComparison.OrdinalIgnoreCase))
                return ConstructOvalFromNode(geometryNode);

            if (geometryNode.NameIs("donut", StringComparison.OrdinalIgnoreCase))
                return ConstructDonutFromNode(geometryNode);

            LogWarning(string.Format("Unknown geometry name: {0}.", geometryNode.Name));

            return null;
        }

        /// <summary>
        /// Fills the fields shared by linear and angle dimensions into an existing object instead
        /// of creating one. Each caller validates the result on its own terms.
        /// </summary>
        private void ReadDimensionFromNode(EDIFNode geometryDimensionNode, Dimension dimension)
        {
            geometryDimensionNode.IterateChilds(delegate(EDIFNode node, EDIFNode child)
            {
                if (child.NameIs("arrowDir", StringComparison.OrdinalIgnoreCase))
                {
                    dimension.ArrowDir = StrToArrowDir(GetNodeValue(child, 1));
                    if (dimension.ArrowDir == DimArrowDir.UNKNOWN)
                    {
                        LogWarning("Cannot parse arrowDir of dimension.");
                        return;
                    }
                    return;
                }

                if (child.NameIs("lineOmit", StringComparison.OrdinalIgnoreCase))
                {
                    dimension.LineOmit = GetNodeValueAsBool(child, 1);
                    return;
                }

                if (child.NameIs("text", StringComparison.OrdinalIgnoreCase))
                {
                    // The text child here is parsed as DimensionText, not as the plain Text
                    // geometry that ConstructTextFromNode builds.
                    dimension.Text = ConstructDimensionTextFromNode(child);
                    if (dimension.Text == null)
                    {
                        LogWarning("Cannot parse text of dimension.");
                        return;
                    }
                    return;
                }

                if (child.NameIs("beginPoint", StringComparison.OrdinalIgnoreCase))
                {
                    // BeginPoint and EndPoint count only through an assistArrow child. Without
                    // one, the field keeps its previous value; when ConstructAssistArrowFromNode
                    // returns null, null is stored. Either way the linear or angle constructor
                    // then rejects the whole dimension.
                    EDIFNode nodeAssistArrow = GetNodeChildByName(child, "assistArrow");
                    if (nodeAssistArrow != null)
                    {
                        dimension.BeginPoint = ConstructAssistArrowFromNode(nodeAssistArrow);
                        return;
                    }
                    return;
                }

                if (child.NameIs("endPoint", StringComparison.OrdinalIgnoreCase))
                {
                    EDIFNode nodeAssistArrow = GetNodeChildByName(child, "assistArrow");
                    if (nodeAssistArrow != null)
                    {
                        dimension.EndPoint = ConstructAssistArrowFromNode(nodeAssistArrow);
                        return;
                    }
                    return;
                }

                if (child.NameIs("termOffset", StringComparison.OrdinalIgnoreCase))
                {
                    dimension.TermOffset = GetNodeValueAsCoord(child, 1);
                    return;
                }

                if (child.NameIs("measureType", StringComparison.OrdinalIgnoreCase))
                {
                    dimension.MeasureType = StrToMeasureType(GetNodeValue(child, 1));
                    return;
                }

                if (child.NameIs("hideLine", StringComparison.OrdinalIgnoreCase))
                {
                    // hideLine works by presence alone: its values are never read, so any hideLine
                    // child sets HideLine to true.
                    dimension.HideLine = true;
                    return;
                }

                LogWarning(string.Format("Unknown child '{0}' of node '{1}'.", child, node));
            });
        }
        /// <summary>
        /// The str, postStr and toleStr children each wrap a text child, which is parsed as plain
        /// Text geometry. Point children wrap a pt node in the same way.
        /// </summary>
        public LeaderText ConstructLeaderTextFromNode(EDIFNode leaderTextNode)
        {
            leaderTextNode.CheckName("leaderText");

            LeaderText leaderText = new LeaderText();
            leaderTextNode.IterateChilds(delegate (EDIFNode node, EDIFNode child)
            {
                if (child.NameIs("textDir", StringComparison.OrdinalIgnoreCase))
                {
                    leaderText.TextDir = StrToDimTextDir(GetNodeValue(child, 1));
                    return;
                }

                if (child.NameIs("basePoint", StringComparison.OrdinalIgnoreCase))
                {
                    EDIFNode nodePt = GetNodeChildByName(child, "pt");
                    leaderText.BasePoint = ConstructPtFromNode(nodePt);
                    return;
                }

                if (child.NameIs("str", StringComparison.OrdinalIgnoreCase))
                {
                    EDIFNode nodeText = GetNodeChildByName(child, "text");
                    if (nodeText != null)
                    {
                        leaderText.Str = ConstructTextFromNode(nodeText);
                        if (leaderText.Str == null)
                        {
                            LogWarning("Cannot parse text of dimension.");
                            return;
                        }
                    }
                    else
                    {
                        LogWarning("Cannot find text of str.");
                        return;
                    }
                    return;
                }

                if (child.NameIs("postStr", StringComparison.OrdinalIgnoreCase))
                {
                    EDIFNode nodeText = GetNodeChildByName(child, "text");
                    if (nodeText != null)
                    {
                        leaderText.PostStr = ConstructTextFromNode(nodeText);
                        if (leaderText.PostStr == null)
                        {
                            LogWarning("Cannot parse text of dimension.");
                            return;
                        }
                    }
                    else
                    {
                        LogWarning("Cannot find text of postStr.");
                        return;
                    }
                    return;
                }

                // A toleStr without a text child is skipped silently, unlike str and postStr,
                // which log a warning.
                if (child.NameIs("toleStr", StringComparison.OrdinalIgnoreCase))
                {
                    EDIFNode nodeText = GetNodeChildByName(child, "text");
                    if (nodeText != null)
                    {
                        leaderText.ToleStr = ConstructTextFromNode(nodeText);
                        return;
                    }
                    return;
                }

                if (child.NameIs("isRealValue", StringComparison.OrdinalIgnoreCase))
                {
                    leaderText.IsRealValue = GetNodeValueAsBool(child, 1);
                    return;
                }

                if (child.NameIs("preStrLength", StringComparison.OrdinalIgnoreCase))
                {
                    leaderText.PreStrLenght = GetNodeValueAsInt(child, 1);
                    return;
                }

                if (child.NameIs("toleAlign", StringComparison.OrdinalIgnoreCase))
                {
                    leaderText.ToleAlign = StrToDimToleAlign(GetNodeValue(child, 1));
                    return;
                }

                if (child.NameIs("subUnit", StringComparison.OrdinalIgnoreCase))
                {
                    leaderText.SubUnit = GetNodeValueAsBool(child, 1);
                    return;
                }

                if (child.NameIs("textFrame", StringComparison.OrdinalIgnoreCase))
                {
                    leaderText.TextFrame = GetNodeValueAsBool(child, 1);
                    return;
                }

                if (child.NameIs("textFrameShape", StringComparison.OrdinalIgnoreCase))
                {
                    leaderText.TextFrameShape = GetNodeValueAsBool(child, 1);
                    return;
                }

                if (child.NameIs("justify", StringComparison.OrdinalIgnoreCase))
                {
                    leaderText.Justify = StrToTextJustify(GetNodeValue(child, 1));
                    return;
                }

                if (child.NameIs("beginPoint", StringComparison.OrdinalIgnoreCase))
                {
                    EDIFNode nodePt = GetNodeChildByName(child, "pt");
                    leaderText.BeginPoint = ConstructPtFromNode(nodePt);
                    return;
                }

                if (child.NameIs("endPoint", StringComparison.OrdinalIgnoreCase))
                {
                    EDIFNode nodePt = GetNodeChildByName(child, "pt");
                    leaderText.EndPoint = ConstructPtFromNode(nodePt);
                    return;
                }

                if (child.NameIs("arrowDir", StringComparison.OrdinalIgnoreCase))
                {
                    leaderText.ArrowDir = StrToArrowDir(GetNodeValue(child, 1));
                    return;
                }

                if (child.NameIs("type", StringComparison.OrdinalIgnoreCase))
                {
                    leaderText.Type = GetNodeValue(child, 1);
                    return;
                }

                if (child.NameIs("arrow", StringComparison.OrdinalIgnoreCase))
                {
                    // The arrow child is parsed directly by ConstructArrowFromNode, without an
                    // inner wrapper node.
                    leaderText.Arrow = ConstructArrowFromNode(child);
                    return;
                }

                LogWarning(string.Format("Unknown child '{0}' of node '{1}'.", child, node));
            });

            // Str must also carry a width, so a str text without a width child rejects the whole
            // leader text. PostStr and ToleStr have no such check.
            if (leaderText.BasePoint == null ||
                leaderText.BeginPoint == null ||
                leaderText.EndPoint == null ||
                leaderText.Str == null || !leaderText.Str.Width.HasValue ||
                leaderText.Arrow == null)
                return null;

            return leaderText;
        }
        /// <summary>
        /// Unlike LeaderText, this method requires nothing. The object is returned even if every
        /// child failed, and a missing basePoint pt or a failed str text simply leaves that field
        /// null.
        /// </summary>
        private DimensionText ConstructDimensionTextFromNode(EDIFNode dimensionTextNode)
        {
            dimensionTextNode.CheckName("text");

            DimensionText text = new DimensionText();
            dimensionTextNode.IterateChilds(delegate(EDIFNode node, EDIFNode child)
            {
                if (child.NameIs("textDir", StringComparison.OrdinalIgnoreCase))
                {
                    text.TextDir = StrToDimTextDir(GetNodeValue(child, 1));
                    return;
                }

                if (child.NameIs("basePoint", StringComparison.OrdinalIgnoreCase))
                {
                    EDIFNode nodePt = GetNodeChildByName(child, "pt");
                    // A basePoint without a pt child is skipped silently, and BasePoint keeps its
                    // previous value.
                    if (nodePt != null)
                    {
                        text.BasePoint = ConstructPtFromNode(nodePt);
                        return;
                    }
                    return;
                }

                if (child.NameIs("str", StringComparison.OrdinalIgnoreCase))
                {
                    EDIFNode nodeText = GetNodeChildByName(child, "text");
                    if (nodeText != null)
                    {
                        text.Str = ConstructTextFromNode(nodeText);
                        if (text.Str == null)
                        {
                            LogWarning("Cannot parse text node of dimension.");
                            return;
                        }
                    }
                    else
                    {
                        LogWarning("Cannot find text of str.");
                        return;
                    }
                    return;
                }

                if (child.NameIs("postStr", StringComparison.OrdinalIgnoreCase))
                {
                    EDIFNode nodeText = GetNodeChildByName(child, "text");
                    if (nodeText != null)
                    {
                        text.PostStr = ConstructTextFromNode(nodeText);
                        if (text.PostStr == null)
                        {
                            LogWarning("Cannot parse text node of dimension.");
                            return;
                        }
                    }
                    else
                    {
                        LogWarning("Cannot find text of postStr.");
                        return;
                    }
                    return;
                }

                if (child.NameIs("toleStr", StringComparison.OrdinalIgnoreCase))
                {
                    EDIFNode nodeText = GetNodeChildByName(child, "text");
                    if (nodeText != null)
                    {
                        text.ToleStr = ConstructTextFromNode(nodeText);
                        if (text.ToleStr == null)
                        {
                            LogWarning("Cannot parse text node of dimension.");
                            return;
                        }
                    }
                    else
                    {
                        LogWarning("Cannot find text of toleStr.");
                        return;
                    }
                    return;
                }

                if (child.NameIs("isRealValue", StringComparison.OrdinalIgnoreCase))
                {
                    text.IsRealValue = GetNodeValueAsBool(child, 1);
                    return;
                }

                if (child.NameIs("preStrLength", StringComparison.OrdinalIgnoreCase))
                {
                    text.PreStrLenght = GetNodeValueAsInt(child, 1);
                    return;
                }

                if (child.NameIs("toleAlign", StringComparison.OrdinalIgnoreCase))
                {
                    text.ToleAlign = StrToDimToleAlign(GetNodeValue(child, 1));
                    return;
                }

                if (child.NameIs("subUnit", StringComparison.OrdinalIgnoreCase))
                {
                    text.SubUnit = GetNodeValueAsBool(child, 1);
                    return;
                }

                if (child.NameIs("textFrame", StringComparison.OrdinalIgnoreCase))
                {
                    text.TextFrame = GetNodeValueAsBool(child, 1);
                    return;
                }

                if (child.NameIs("textFrameShape", StringComparison.OrdinalIgnoreCase))
                {
                    text.TextFrameShape = GetNodeValueAsBool(child, 1);
                    return;
                }

                if (child.NameIs("justify", StringComparison.OrdinalIgnoreCase))
                {
                    text.Justify = StrToTextJustify(GetNodeValue(child, 1));
                    return;
                }

                LogWarning(string.Format("Unknown child '{0}' of node '{1}'.", child, node));
            });

            return text;
        }
        /// <summary>
        /// Both arrowPoint and assistPoint must yield a point, each built from its inner pt child.
        /// Otherwise the result is null, which leaves the dimension's begin or end point empty.
        /// </summary>
        private AssistArrow ConstructAssistArrowFromNode(EDIFNode assistArrowNode)
        {
            assistArrowNode.CheckName("assistArrow");

            AssistArrow arrow = new AssistArrow();
            assistArrowNode.IterateChilds(delegate(EDIFNode node, EDIFNode child)
            {
                if (child.NameIs("arrowShape", StringComparison.OrdinalIgnoreCase))
                {
                    arrow.ArrowShape = StrToDimArrowShape(GetNodeValue(child, 1));
                    return;
                }

                if (child.NameIs("arrowPoint", StringComparison.OrdinalIgnoreCase))
                {
                    EDIFNode nodePt = GetNodeChildByName(child, "pt");
                    if (nodePt != null)
                    {
                        arrow.ArrowPoint = ConstructPtFromNode(nodePt);
                        return;
                    }
                    return;
                }

                if (child.NameIs("arrowLineLength", StringComparison.OrdinalIgnoreCase))
                {
                    arrow.ArrowLineLength = GetNodeValueAsCoord(child, 1);
                    return;
                }

                if (child.NameIs("assistPoint", StringComparison.OrdinalIgnoreCase))
                {
                    EDIFNode nodePt = GetNodeChildByName(child, "pt");
                    if (nodePt != null)
                    {
                        arrow.AssistPoint = ConstructPtFromNode(nodePt);
                        return;
                    }
                    return;
                }

                if (child.NameIs("assistOmit", StringComparison.OrdinalIgnoreCase))
                {
                    arrow.AssistOmit = GetNodeValueAsBool(child, 1);
                    return;
                }

                LogWarning(string.Format("Unknown child '{0}' of node '{1}'.", child, node));
            });

            if (arrow.ArrowPoint == null || arrow.AssistPoint == null)
                return null;

            return arrow;
        }
        /// <summary>
        /// Only ArrowPoint is required; shape and line length are optional. A null result here
        /// makes ConstructLeaderTextFromNode reject the leader text.
        /// </summary>
        private Arrow ConstructArrowFromNode(EDIFNode arrowNode)
        {
            arrowNode.CheckName("arrow");

            Arrow arrow = new Arrow();
            arrowNode.IterateChilds(delegate(EDIFNode node, EDIFNode child)
            {
                if (child.NameIs("arrowShape", StringComparison.OrdinalIgnoreCase))
                {
                    arrow.ArrowShape = StrToDimArrowShape(GetNodeValue(child, 1));
                    return;
                }

                if (child.NameIs("arrowPoint", StringComparison.OrdinalIgnoreCase))
                {
                    EDIFNode nodePt = GetNodeChildByName(child, "pt");
                    arrow.ArrowPoint = ConstructPtFromNode(nodePt);
                    return;
                }

                if (child.NameIs("arrowLineLength", StringComparison.OrdinalIgnoreCase))
                {
                    arrow.ArrowLineLength = GetNodeValueAsCoord(child, 1);
                    return;
                }

                LogWarning(string.Format("Unknown child '{0}' of node '{1}'.", child, node));
            });

            if (arrow.ArrowPoint == null)
                return null;

            return arrow;
        }

        /// <summary>
        /// A linear dimension is valid once both ends were built from assistArrow children. Every
        /// other field from ReadDimensionFromNode is optional.
        /// </summary>
        public LinearDimension ConstructLinearDimensionFromNode(EDIF.EDIFNode geometryDimensionNode)
        {
            geometryDimensionNode.CheckName("linearDimension");

            LinearDimension linearDimension = new LinearDimension();
            ReadDimensionFromNode(geometryDimensionNode, linearDimension);

            if (linearDimension.BeginPoint == null || linearDimension.EndPoint == null)
                return null;

            return linearDimension;
        }
        public AngleDimension ConstructAngleDimensionFromNode(EDIF.EDIFNode geometryDimensionNode)
        {
            geometryDimensionNode.CheckName("angleDimension");

            AngleDimension angelDimension = new AngleDimension();
            ReadDimensionFromNode(geometryDimensionNode, angelDimension);

            if (angelDimension.BeginPoint == null || angelDimension.EndPoint == null)
                return null;

            // Angle dimensions need one more check: GetBasePoint must return a point. Otherwise
            // the dimension is dropped, just like one with a missing end.
            if (angelDimension.GetBasePoint() == null)
            {
                return null;
            }

            return angelDimension;
        }

        #endregion

        #region Building objects

        /// <summary>
        /// Handles the children shared by line-like primitives and reports whether it recognised
        /// the child, so BuildLine and BuildShieldLine can warn about the rest. Virtual, so a
        /// derived builder can accept further child names.
        /// </summary>
        protected virtual bool ProcessLineChildNode(EDIFNode lineChildNode, PCBLine line)
        {
            if (lineChildNode.NameIs("geometry", StringComparison.OrdinalIgnoreCase))
            {
                EDIFNode geometryNode = GetNodeChildByName(lineChildNode, "line");
                // A geometry child is accepted even without an inner line. line.Line then stays
                // unset, and BuildLine rejects the primitive afterwards.
                if (geometryNode != null)
                    line.Line = ConstructLineFromNode(geometryNode);
                return true;
            }

            if (lineChildNode.NameIs("msgTag", StringComparison.OrdinalIgnoreCase))
            {
                line.MsgTag = GetNodeValue(lineChildNode, 1);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builders of primitives share one pattern. They refuse a null layer with an error, read
        /// the children, reject the primitive if its geometry is missing, and only then call
        /// AddPrimitive on the container. A rejected primitive therefore never reaches the
        /// container, and the returned object is the one that was added.
        /// </summary>
        protected PCBLine BuildLine(EDIFNode lineNode, PCBContainer container, PCBLayer layer)
        {
            lineNode.CheckName("line");

            if (layer == null)
            {
                LogError(string.Format("Cannot build line from node '{0}' because layer is undefined.", lineNode));
                return null;
            }

            PCBLine line = new PCBLine(layer, lineNode.Tag);
            lineNode.IterateChilds(delegate (EDIFNode node, EDIFNode child)
            {
                if (!ProcessLineChildNode(child, line))
                    LogWarning(string.Format("Unknown line node child: {0}.", child));
            });

            // The check happens after all children are read, so a geometry child may appear
            // anywhere among its siblings.
            if (line.Line == null)
            {
                LogError("Cannot import line because geometry is undefined.");
                return null;
            }

            container.AddPrimitive(line);

            return line;
        }
        /// <summary>
        /// shieldNet is tested before the shared hook, so it is handled here even if an override of
        /// ProcessLineChildNode does not know it. Everything else behaves as in BuildLine.
        /// </summary>
        protected PCBShieldLine BuildShieldLine(EDIFNode shieldLineNode, PCBContainer container, PCBLayer layer)
        {
            shieldLineNode.CheckName("shieldLine");

            if (layer == null)
            {
                LogError(string.Format("Cannot build shieldLine from node '{0}' because layer is undefined.", shieldLineNode));
                return null;
            }

            PCBShieldLine shieldLine = new PCBShieldLine(layer, shieldLineNode.Tag);
            shieldLineNode.IterateChilds(delegate (EDIFNode node, EDIFNode child)
            {
                if (child.NameIs("shieldNet", StringComparison.OrdinalIgnoreCase))
                {
                    shieldLine.ShieldNet = GetNodeValue(child, 1);
                    return;
                }
                else if (!ProcessLineChildNode(child, shieldLine))
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
            });

            if (shieldLine.Line == null)
            {
                LogError(string.Format("Cannot import {0} because geometry is undefined.", shieldLine));
                return null;
            }

            container.AddPrimitive(shieldLine);

            return shieldLine;
        }
        /// <summary>
        /// Requires both a text geometry and its anchor point. A text without a pt is logged as an
        /// error and is not added to the container.
        /// </summary>
        protected PCBText BuildText(EDIFNode textNode, PCBContainer container, PCBLayer layer)
        {
            textNode.CheckName("text");

            if (layer == null)
            {
                LogError(string.Format("Cannot build text from node '{0}' because layer is undefined.", textNode));
                return null;
            }

            PCBText text = new PCBText(layer, textNode.Tag);
            textNode.IterateChilds(delegate(EDIFNode node, EDIFNode child)
            {
                if (child.NameIs("font", StringComparison.OrdinalIgnoreCase))
                {
                    text.Font = GetNodeValueAsInt(child, 1);
                    return;
                }

                // A geometry child without an inner text node is neither read nor warned about.
                // Only children that are neither font nor geometry reach the warning.
                if (child.NameIs("geometry", StringComparison.OrdinalIgnoreCase))
                {
                    EDIFNode geometryNode = GetNodeChildByName(child, "text");
                    if (geometryNode != null)
                    {
                        text.Text = ConstructTextFromNode(geometryNode);
                        return;
                    }
                }
                else
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
            });

            if (text.Text == null || text.Text.Pt == null)
            {
                LogError(string.Format("Cannot import {0} because Text or Pt is undefined.", text));
                return null;
            }

            container.AddPrimitive(text);

            return text;
        }
        /// <summary>
        /// Works like BuildText but also reads a type, and it only checks that the text geometry
        /// exists. A symbol text without a pt is therefore still added.
        /// </summary>
        protected PCBSymbolText BuildSymbolText(EDIFNode symbolTextNode, PCBContainer container, PCBLayer layer)
        {
            symbolTextNode.CheckName("symbolText");

            if (layer == null)
            {
                LogError("Cannot build symbolText because layer is undefined.");
                return null;
            }

            PCBSymbolText symbolText = new PCBSymbolText(layer, symbolTextNode.Tag);
            symbolTextNode.IterateChilds(delegate(EDIFNode node, EDIFNode child)
            {
                if (child.NameIs("type", StringComparison.OrdinalIgnoreCase))
                {
                    symbolText.SymbolTextType = StrToSymbolTextType(GetNodeValue(child, 1));
                    return;
                }

                if (child.NameIs("font", StringComparison.OrdinalIgnoreCase))
                {
                    symbolText.Font = GetNodeValueAsInt(child, 1);
                    return;
                }

                if (child.NameIs("geometry", StringComparison.OrdinalIgnoreCase))
                {
                    EDIFNode geometryNode = GetNodeChildByName(child, "text");
                    if (geometryNode != null)
                    {
                        symbolText.Text = ConstructTextFromNode(geometryNode);
                        return;
                    }
                }
                else
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
            });

            if (symbolText.Text == null)
            {
                LogError(string.Format("Cannot import {0} because text is undefined.", symbolText));
                return null;
            }

            container.AddPrimitive(symbolText);

            return symbolText;
        }

        /// <summary>
        /// Recognises geometry plus four bookkeeping children, which are accepted but not stored,
        /// and finally tries the child as an object property. Only a child that matches none of
        /// these returns false.
        /// </summary>
        protected virtual bool ProcessSurfaceChildNode(EDIFNode surfaceChildNode, PCBSurface surface)
        {
            if (surfaceChildNode.NameIs("geometry", StringComparison.OrdinalIgnoreCase))
            {
                EDIFNode geometryNode = GetNodeChildByName(surfaceChildNode, "surface");
                if (geometryNode != null)
                    surface.Surface = ConstructSurfaceFromNode(geometryNode);
                // As with lines, a geometry child without an inner surface is accepted, and the
                // missing Surface is caught later by the builder.
                return true;
            }

            if (surfaceChildNode.NameIs("msgTag", StringComparison.OrdinalIgnoreCase))
                return true;

            if (surfaceChildNode.NameIs("deleteLock", StringComparison.OrdinalIgnoreCase))
                return true;

            if (surfaceChildNode.NameIs("moveLock", StringComparison.OrdinalIgnoreCase))
                return true;

            if (surfaceChildNode.NameIs("materialNumber", StringComparison.OrdinalIgnoreCase))
                return true;

            // Runs last. Any remaining child whose name maps to a known property type becomes a
            // property on the surface, and TryProcessNodeAsObjectProperty returns false for the
            // rest.
            if (TryProcessNodeAsObjectProperty(surfaceChildNode, surface))
                return true;

            return false;
        }

        /// <summary>
        /// Routes every child through ProcessSurfaceChildNode. An override there changes what both
        /// BuildSurface and BuildShieldSurface accept.
        /// </summary>
        protected PCBSurface BuildSurface(EDIFNode surfaceNode, PCBContainer container, PCBLayer layer)
        {
            surfaceNode.CheckName("surface");

            if (layer == null)
            {
                LogError(string.Format("Cannot build surface from node {0} because layer is undefined.", surfaceNode));
                return null;
            }

            PCBSurface surface = new PCBSurface(layer, surfaceNode.Tag);
            surfaceNode.IterateChilds(delegate(EDIFNode node, EDIFNode child)
            {
                if (!ProcessSurfaceChildNode(child, surface))
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
            });

            if (surface.Surface == null)
            {
                LogError(string.Format("Cannot import {0} because geometry is undefined.", surface));
                return null;
            }

            container.AddPrimitive(surface);

            return surface;
        }
        /// <summary>
        /// Checks shieldNet first, then the shared surface hook. Like a plain surface, the shield
        /// surface is rejected when its geometry is missing.
        /// </summary>
        protected PCBShieldSurface BuildShieldSurface(EDIF.EDIFNode shieldSurfaceNode, PCBContainer container, PCBLayer layer)
        {
            shieldSurfaceNode.CheckName("shieldSurface");

            if (layer == null)
            {
                LogError(string.Format("Cannot build shieldSurface from node '{0}' because layer is undefined.", shieldSurfaceNode));
                return null;
            }

            PCBShieldSurface shieldSurface = new PCBShieldSurface(layer, shieldSurfaceNode.Tag);
            shieldSurfaceNode.IterateChilds(delegate(EDIF.EDIFNode node, EDIF.EDIFNode child)
            {
                if (child.NameIs("shieldNet", StringComparison.OrdinalIgnoreCase))
                {
                    shieldSurface.ShieldNet = GetNodeValue(child, 1);
                    return;
                }
                else if (!ProcessSurfaceChildNode(child, shieldSurface))
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
            });

            if (shieldSurface.Surface == null)
            {
                LogError(string.Format("Cannot import {0} because geometry is undefined.", shieldSurface));
                return null;
            }

            container.AddPrimitive(shieldSurface);

            return shieldSurface;
        }

        /// <summary>
        /// Reads lock flags, height limits and one geometry. Any geometry kind can be parsed, but
        /// only a Line, Surface or Text is kept.
        /// </summary>
        protected PCBArea BuildArea(EDIFNode areaNode, PCBContainer container, PCBLayer layer)
        {
            areaNode.CheckName("area");

            if (layer == null)
            {
                LogError(string.Format("Cannot build area from node '{0}' because layer is undefined.", areaNode));
                return null;
            }

            PCBArea area = new PCBArea(layer, areaNode.Tag);
            areaNode.IterateChilds(delegate(EDIFNode node, EDIFNode child)
            {
                if (child.NameIs("deleteLock", StringComparison.OrdinalIgnoreCase))
                {
                    area.DeleteLock = GetNodeValueAsBool(child, 1);
                    return;
                }

                if (child.NameIs("moveLock", StringComparison.OrdinalIgnoreCase))
                {
                    area.MoveLock = GetNodeValueAsBool(child, 1);
                    return;
                }

                if (child.NameIs("upperHeight", StringComparison.OrdinalIgnoreCase))
                {
                    area.UpperHeight = GetNodeValueAsCoord(child, 1);
                    return;
                }

                if (child.NameIs("lowerHeight", StringComparison.OrdinalIgnoreCase))
                {
                    area.LowerHeight = GetNodeValueAsCoord(child, 1);
                    return;
                }

                if (child.NameIs("geometry", StringComparison.OrdinalIgnoreCase))
                {
                    // GetNodeSingleChild picks the geometry node whatever its name, and the
                    // dispatcher decides its kind. A geometry child that yields no node is passed
                    // over without a warning.
                    EDIFNode geometryNode = GetNodeSingleChild(child);
                    if (geometryNode != null)
                    {
                        area.Geometry = ConstructGeometryFromNode(geometryNode);
                        return;
                    }
                }
                else
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
            });

            // The is tests are false for null as well, so this rejects both a missing geometry and
            // any other kind. For example, an area whose geometry child holds a circle is logged
            // and dropped.
            if (!(area.Geometry is Line) && !(area.Geometry is Surface) && !(area.Geometry is Text))
            {
                LogError(string.Format("Cannot import {0} because geometry is undefined.", area));
                return null;
            }

            container.AddPrimitive(area);

            return area;
        }
        /// <summary>
        /// Reads the font, info tag, connect flag and the dimension geometry. Only the geometry is
        /// required before the dimension is added.
        /// </summary>
        protected PCBDimension BuildDimension(EDIFNode dimensionNode, PCBContainer container, PCBLayer layer)
        {
            dimensionNode.CheckName("dimension");

            if (layer == null)
            {
                LogError("Cannot build dimension because layer is undefined.");
                return null;
            }

            PCBDimension dimension = new PCBDimension(layer, dimensionNode.Tag);
            dimensionNode.IterateChilds(delegate(EDIFNode node, EDIFNode child)
            {
                if (child.NameIs("font", StringComparison.OrdinalIgnoreCase))
                {
                    dimension.Font = GetNodeValueAsInt(child, 1);
                    return;
                }

                if (child.NameIs("infoTag", StringComparison.OrdinalIgnoreCase))
                {
                    dimension.InfoTag = GetNodeValueAsInt(child, 1);
                    return;
                }

                if (child.NameIs("dimensionConnect", StringComparison.OrdinalIgnoreCase))
                {
                    dimension.DimensionConnect = GetNodeValueAsBool(child, 1);
                    return;
                }

                if (child.NameIs("geometry", StringComparison.OrdinalIgnoreCase))
                {
                    EDIFNode geometryNode = GetNodeSingleChild(child);
                    if (geometryNode != null)
                    {
                        dimension.Geometry = BuildDimensionGeometry(geometryNode);
                        return;
                    }
                }
                else
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
            });

            if (dimension.Geometry == null)
            {
                LogError(string.Format("Cannot import {0} because geometry is undefined.", dimension));
                return null;
            }

            container.AddPrimitive(dimension);

            return dimension;
        }
        
        /// <summary>
        /// Only linear and angle dimensions are known. Any other name yields null without a warning
        /// of its own, and BuildDimension then logs the missing geometry.
        /// </summary>
        private Dimension BuildDimensionGeometry(EDIFNode geometryDimensionNode)
        {
            if (geometryDimensionNode.NameIs("linearDimension", StringComparison.OrdinalIgnoreCase))
                return ConstructLinearDimensionFromNode(geometryDimensionNode);

            if (geometryDimensionNode.NameIs("angleDimension", StringComparison.OrdinalIgnoreCase))
                return ConstructAngleDimensionFromNode(geometryDimensionNode);

            return null;
        }

        /// <summary>
        /// Accepts exactly two children, both of them pt: a third child or a non-pt child makes the
        /// result null. The first pt fills Left and Top and the second fills Right and Bottom. For
        /// example, pts (0,0) and (100,50) give Left 0, Top 0, Right 100, Bottom 50.
        /// </summary>
        protected CoordRect ConstructBoxFromNode(EDIFNode boxNode)
        {
            if (boxNode.Childs.Count != 2)
                return null;

            if (boxNode.FindChildrenByName("pt").Count() != 2)
                return null;

            EDIFNode nodePtLB = boxNode.FindChildrenByName("pt").First();
            EDIFNode nodePtRT = boxNode.FindChildrenByName("pt").Last();
            Pt leftBottom = ConstructPtFromNode(nodePtLB);
            Pt rightTop = ConstructPtFromNode(nodePtRT);

            // If either point has an unreadable coordinate, the box is null instead of being
            // partly filled.
            if (leftBottom == null || rightTop == null)
                return null;

            return new CoordRect()
            {
                Left = leftBottom.X,
                Top = leftBottom.Y,
                Right = rightTop.X,
                Bottom = rightTop.Y
            };
        }

        #region Properties

        /// <summary>
        /// Hides the base Document with a PCBDocument view, so every method here reaches PCB
        /// members such as Layers, Unit and Technology without casting. The cast matches the
        /// PCBDocument the constructor was given.
        /// </summary>
        public new PCBDocument Document => (PCBDocument)base.Document;

        #endregion

        /// <summary>
        /// Accepts only a PCBDocument, which it hands to the base builder together with the root
        /// node. This keeps the cast in the Document property consistent.
        /// </summary>
        protected PCBDocumentBuilder(PCBDocument document, EDIFNode rootNode)
            : base(document, rootNode)
        {
        }

        #endregion

        #endregion
    }
}
