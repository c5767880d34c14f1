/*
 * Turns a parsed EDIF node tree for a schematic into an SCHDocument model. The model holds
 * libraries with their figure groups and cells, cell views with interface ports, symbols and
 * pages, and the design root. Build is the entry point and descends from the edif node. Most
 * builders check their node's name, walk its children in source order, log a warning for unknown
 * children and mark each handled child as processed, returning null when the result lacks required
 * parts so the caller drops it. Name and type lookups (figure groups, libraries, cells, view
 * ports, symbol port implementations) only see objects built earlier in the walk, so node order in
 * the source matters.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using EDIF;
using SDKImporter.Common;
using CRLib.SCH;

namespace SDKImporter.Zuken.CR5000.SCH
{
    // https://help.melnotro.com/en-US/products/circuitstudio/#/topic/30-dxp_schedifdesign-f/894-9-7-designs
    internal class SchematicsBuilder : EDIFDocumentBuilder
    {
        /// <summary>
        /// Reads a point from values 1 and 2 of the node via GetNodeValueAsCoord, without checking
        /// the node name. Both coordinates must be present, because Nullable&lt;T&gt;.Value throws
        /// InvalidOperationException when one is null.
        /// </summary>
        private Pt BuildPt(EDIFNode pointNode)
        {
            var x = GetNodeValueAsCoord(pointNode, 1);
            var y = GetNodeValueAsCoord(pointNode, 2);
            return new Pt(x!.Value, y!.Value);
        }

        /// <summary>
        /// Builds a polyline from the pointList child of a path node. An empty pointList still
        /// yields a PathGeometry, just with no points.
        /// </summary>
        private PathGeometry BuildGeometryPath(EDIFNode pathNode)
        {
            pathNode.CheckName("path");

            var geometry = new PathGeometry();
            var pointListNode = GetNodeChildByName(pathNode, "pointList", -1);
            BuildPointList(geometry.PointList, pointListNode);

            return geometry;
        }

        /// <summary>
        /// Appends points in source order. Only children named pt (any case) become points; other
        /// children only log a warning, so a list with stray nodes still keeps its valid points.
        /// </summary>
        private void BuildPointList(PtList pointList, EDIFNode pointListNode)
        {
            pointListNode.CheckName("pointList");
            pointListNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("pt", StringComparison.OrdinalIgnoreCase))
                {
                    var point = BuildPt(child);
                    pointList.Add(point);
                }
                else
                {
                    LogWarning($"Unknown child {child} of {node}.");
                }
            });
        }

        /// <summary>
        /// Same walk as the path builder but yields a Polygon. The point list is neither closed nor
        /// checked for a minimum count here.
        /// </summary>
        private Polygon BuildGeometryPolygon(EDIFNode polygonNode)
        {
            polygonNode.CheckName("polygon");

            var geometry = new Polygon();
            var pointListNode = GetNodeChildByName(polygonNode, "pointList", -1);
            BuildPointList(geometry.PointList, pointListNode);

            return geometry;
        }

        /// <summary>
        /// Walks openShape, then its only child (the unnamed arc node), then that node's only child
        /// (the point list). The first three points become Pt1, Pt2 and Pt3 in order. Extra points
        /// are ignored, and fewer than three make ElementAt throw ArgumentOutOfRangeException.
        /// </summary>
        private Arc BuildGeometryArc(EDIFNode openShapeNode)
        {
            openShapeNode.CheckName("openShape");

            var arc = new Arc();

            var arcNode = GetNodeSingleChild(openShapeNode); // arcNode - unnamed
            var pointListNode = GetNodeSingleChild(arcNode); // pointList

            arc.Pt1 = BuildPt(pointListNode.Childs.ElementAt(0));
            arc.Pt2 = BuildPt(pointListNode.Childs.ElementAt(1));
            arc.Pt3 = BuildPt(pointListNode.Childs.ElementAt(2));

            return arc;
        }

        /// <summary>
        /// The circle is defined by its first and last child points. For (circle (pt 0 0) (pt 10
        /// 10)), Pt1 is (0,0) and Pt2 is (10,10). Middle children are ignored, and a single child
        /// gives Pt1 equal to Pt2.
        /// </summary>
        private Circle BuildGeometryCircle(EDIFNode circleNode)
        {
            circleNode.CheckName("circle");

            var geometry = new Circle();
            geometry.Pt1 = BuildPt(circleNode.Childs.First());
            geometry.Pt2 = BuildPt(circleNode.Childs.Last());

            return geometry;
        }

        /// <summary>
        /// Dispatches by node name, ignoring case. dot is accepted by CheckName but has no branch,
        /// so it reaches the ImporterException below, which Build turns into a failed import.
        /// BuildFigure screens dot nodes out before calling this.
        /// </summary>
        protected Geometry BuildGeometry(EDIFNode geometryNode)
        {
            geometryNode.CheckName(new[] { "path", "polygon", "dot", "openShape", "circle" });

            if (geometryNode.NameIs("path", StringComparison.OrdinalIgnoreCase))
            {
                return BuildGeometryPath(geometryNode);
            }

            if (geometryNode.NameIs("polygon", StringComparison.OrdinalIgnoreCase))
            {
                return BuildGeometryPolygon(geometryNode);
            }

            if (geometryNode.NameIs("openShape", StringComparison.OrdinalIgnoreCase))
            {
                return BuildGeometryArc(geometryNode);
            }

            if (geometryNode.NameIs("circle", StringComparison.OrdinalIgnoreCase))
            {
                return BuildGeometryCircle(geometryNode);
            }

            // Reached for a dot node, since it passes the name check above but matches none of the
            // four branches.
            throw new ImporterException("Unknown node name: " + geometryNode.Name);
        }

        /// <summary>
        /// Fills a Transform from orientation, origin and scale children, any of which may be
        /// absent and leave their defaults. Children are applied in order, so a repeated child
        /// overwrites the earlier value.
        /// </summary>
        private Transform BuilTransform(EDIFNode transformNode)
        {
            transformNode.CheckName("transform");
            var transform = new Transform();
            transformNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("orientation", StringComparison.OrdinalIgnoreCase))
                {
                    var name = GetNodeValue(child, 1);
                    // An orientation name matching no SchOrientation member becomes UNKNOWN
                    // instead of stopping the transform.
                    transform.Orientation = EnumValueByName<SchOrientation>(name, SchOrientation.UNKNOWN, "Unknown orientation");
                }
                else if (child.NameIs("origin", StringComparison.OrdinalIgnoreCase))
                {
                    // The origin point is read from the pt child nested inside the origin node.
                    var ptNode = GetNodeChildByName(child, "pt", -1);
                    transform.Origin = BuildPt(ptNode);
                }
                else if (child.NameIs("scalex", StringComparison.OrdinalIgnoreCase))
                {
                    // A scale node is read like a point: its own values 1 and 2 become X and Y, so
                    // both must be present.
                    transform.ScaleX = BuildPt(child);
                }
                else if (child.NameIs("scaley", StringComparison.OrdinalIgnoreCase))
                {
                    transform.ScaleY = BuildPt(child);
                }
                else
                {
                    LogWarning($"Unknown child {child} of {node}.");
                }
            });
            return transform;
        }

        /// <summary>
        /// Re-exposes the base document as SCHDocument through a cast. The constructor only accepts
        /// an SCHDocument, so the cast matches what was passed in.
        /// </summary>
        private new SCHDocument Document => (SCHDocument)base.Document;

        public SchematicsBuilder(SCHDocument document, EDIFNode rootNode) : base(document, rootNode) { }

        /// <summary>
        /// Returns true whenever the walk completes, even if many parts were dropped with warnings.
        /// It returns false only when an ImporterException escapes from any builder below; that
        /// error is logged with the source file name.
        /// </summary>
        public override bool Build()
        {
            try
            {
                // The edif node is looked up as a child of the root node that was passed to the
                // constructor.
                var edifNode = GetNodeChildByName(RootNode, "edif", -1);
                if (edifNode == null)
                {
                    // A missing edif node is reported as a critical document error.
                    throw new ZukenException("'edif' node not found in document.");
                }
                BuildRoot(edifNode);
                return true;
            }
            catch (ImporterException e)
            {
                LogError($"Document building critical error\n File : {Document.SrcFileName}\n {e.Message}");
                return false;
            }
        }

        /// <summary>
        /// Walks the top-level children. Library nodes must come before the design node, because
        /// BuildDesign finds its root cell through Document.Libraries. Version, level and
        /// keywordMap are accepted without action.
        /// </summary>
        private void BuildRoot(EDIFNode rootNode)
        {
            rootNode.CheckName("edif");
            rootNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("edifVersion", StringComparison.OrdinalIgnoreCase)
                    || child.NameIs("edifLevel", StringComparison.OrdinalIgnoreCase)
                    || child.NameIs("keywordMap", StringComparison.OrdinalIgnoreCase))
                {
                    // Do nothing for this nodes
                }
                else if (child.NameIs("status", StringComparison.OrdinalIgnoreCase))
                {
                    // Status is routed to a handler that currently reads nothing from the node.
                    BuildStatus(child);
                }
                else if (child.NameIs("library", StringComparison.OrdinalIgnoreCase))
                {
                    BuildLibrary(child);
                }
                else if (child.NameIs("design", StringComparison.OrdinalIgnoreCase))
                {
                    BuildDesign(child);
                }
                else
                {
                    LogWarning($"Unknown child {child} of {node}.");
                }
                // Marks the child handled in every branch, including ignored and unknown ones.
                NodeProcessed(child);
            });
        }

        // https://help.melnotro.com/en-US/products/circuitstudio/#/topic/30-dxp_schedifdesign-f/detail-12-3#detail-12-3__section4
        private void BuildStatus(EDIFNode statusNode) { }

        // https://help.melnotro.com/en-US/products/circuitstudio/#/topic/30-dxp_schedifdesign-f/894-9-7-designs#id_glibr_grulesdesignlibrarys
        private void BuildLibrary(EDIFNode libraryNode)
        {
            // A library becomes an SCHLibrary, then its children fill in the technology's figure
            // groups, the rename text and the cells.
            libraryNode.CheckName("library");

            // The library name is value 1 of the node. When that is null or empty, value 1 of the
            // rename child is used instead.
            var libName = GetNodeValueOrNull(libraryNode, 1);
            if (string.IsNullOrEmpty(libName))
            {
                // Library name could also be stored inside rename node, for example: (rename library "eagle package step model")
                libName = GetNodeChildValue(libraryNode, "rename", 1);
            }

            // Without any name the whole library is skipped, including all its cells and figure
            // groups.
            if (string.IsNullOrEmpty(libName))
            {
                LogError($"Cannot import library because it has incorrect structure: {libraryNode}");
                return;
            }

            // The node's tag is stored with the library so it can be tied back to its source node.
            var library = new CRLib.SCH.SCHLibrary(libName, libraryNode.Tag);
            // If Add returns false, the error is logged but the children are still built into this
            // library object. Those cells and figure groups then never reach Document.Libraries.
            if (!Document.Libraries.Add(library))
            {
                LogError($"Cannot import library: {libraryNode}");
            }

            // "(library % (edifLevel 0)(technology 4-5 7-11)(rename library eagle package step model)(cell 13 224))"
            libraryNode.IterateChilds((node, child) =>
            {
                // Technology should precede the cells. Figures and displays inside cells resolve
                // figure groups from library.FigureGroups, which only holds groups added so far.
                if (child.NameIs("edifLevel", StringComparison.OrdinalIgnoreCase))
                {
                    // Ignore this node
                }
                else if (child.NameIs("technology", StringComparison.OrdinalIgnoreCase))
                {
                    BuildLibraryTechnology(library, child);
                }
                else if (child.NameIs("rename", StringComparison.OrdinalIgnoreCase))
                {
                    // Already parsed above
                    library.Rename = TranslateString(GetNodeValue(child, 2));
                }
                else if (child.NameIs("cell", StringComparison.OrdinalIgnoreCase))
                {
                    // BuildCell logs its own reason and returns null for incomplete cells, so only
                    // complete cells are offered to the list. A false Add is logged.
                    var cell = BuildCell(library, child);

                    if (cell != null)
                    {
                        if (!library.Cells.Add(cell))
                        {
                            LogError($"Cannot import cell: {child}");
                        }
                    }
                }
                else
                {
                    LogWarning($"Unknown child {child} of {node}.");
                }

                // Each library child is marked processed, including ignored and unknown ones.
                NodeProcessed(child);
            });
        }

        /// <summary>
        /// Registers the library's figure groups in source order. numberDefinition children are
        /// accepted and skipped.
        /// </summary>
        private void BuildLibraryTechnology(SCHLibrary library, EDIFNode technologyNode)
        {
            technologyNode.CheckName("technology");

            // (edifLevel 0)(technology figureGroup figureGroupOverride figureGroup figureGroupOverride ...)");
            technologyNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("numberDefinition", StringComparison.OrdinalIgnoreCase))
                {
                    // Do nothing for this nodes
                }
                else if (child.NameIs("figureGroup", StringComparison.OrdinalIgnoreCase))
                {
                    // BuildFigureGroup returns null for groups of unknown type, so those never
                    // enter the library.
                    var figureGroup = BuildFigureGroup(child);
                    if (figureGroup != null)
                    {
                        // Figures, displays and overrides built later look groups up in this list
                        // by type.
                        library.FigureGroups.Add(figureGroup);
                    }
                }
                else
                {
                    LogWarning($"Unknown child {child} of {node}.");
                }
                // Each technology child is marked processed whatever branch ran.
                NodeProcessed(child);
            });
        }

        // https://help.melnotro.com/en-US/products/circuitstudio/#/topic/30-dxp_schedifdesign-f/detail-12-3#detail-12-3__grph_common_text*figure_gro*_gcom_3qr_ygb
        private SCHFigureGroup BuildFigureGroup(EDIFNode figureGroupNode)
        {
            // Reads a fresh group from the node with no inherited values.
            figureGroupNode.CheckName("figureGroup");

            var figureGroup = new SCHFigureGroup();
            ReadFigureGroupFromNode(figureGroup, figureGroupNode);

            // An unrecognised type name leaves the type UNKNOWN; such a group is discarded with a
            // warning.
            if (figureGroup.FigureGroupType == SchFigureGroupType.UNKNOWN)
            {
                LogWarning($"Cannot import figureGroup because it has unknow type: {figureGroupNode}");
                return null;
            }

            return figureGroup;
        }

        // https://help.melnotro.com/en-US/products/circuitstudio/#/topic/30-dxp_schedifdesign-f/detail-12-3#detail-12-3__grph_common_text*figure_gro*_gcom_h8s_vcz
        private SCHFigureGroup BuildFigureGroupOverride(SCHLibrary library, EDIFNode figureGroupNode)
        {
            // Produces a merged copy of a base group with the override's properties on top, or
            // null when no usable result can be formed.
            figureGroupNode.CheckName("figureGroupOverride");

            // Figure group override must have the same properties like base figure group, so we should copy them and then read override
            var value = GetNodeValue(figureGroupNode, 1);
            // The type name from value 1 selects the base group among those already registered in
            // this library. An unknown name becomes UNKNOWN.
            var groupType = EnumValueByName<SchFigureGroupType>(value, SchFigureGroupType.UNKNOWN, "Unknown figureGroup type");
            // Only groups added to the library before this point can be found.
            SCHFigureGroup figureGroup = library.FigureGroups.FindByGroupType(groupType);
            if (figureGroup == null)
            {
                LogWarning($"Cannot import figureGroupOverride because related figureGroup not found: {figureGroupNode}");
                return null;
            }
            // DeepCopy leaves the library's base group untouched. Other figures and displays that
            // reference the base group keep the original values.
            figureGroup = figureGroup.DeepCopy();

            // Properties present in the override replace the copied ones, and missing ones keep
            // the base values. The type is re-read from the override's value 1.
            ReadFigureGroupFromNode(figureGroup, figureGroupNode);

            // After merging, text height, colour and visibility must all be set, either inherited
            // or given by the override. Otherwise the caller receives null.
            if (figureGroup.FigureGroupType == SchFigureGroupType.UNKNOWN 
                || !figureGroup.TextHeight.HasValue
                || !figureGroup.Color.HasValue
                || !figureGroup.Visible.HasValue)
            {
                LogWarning($"Cannot import figureGroup because it has incorrect structure: {figureGroupNode}");
                return null;
            }

            return figureGroup;
        }

        private void ReadFigureGroupFromNode(SCHFigureGroup figureGroup, EDIFNode figureGroupNode)
        {
            // Shared by base groups and overrides. It only writes fields for children that are
            // present, which is what lets an override keep inherited values.
            figureGroupNode.CheckName(new[] { "figureGroup", "figureGroupOverride" });

            // (figureGroup <id> // id={polyline, text, rectangle, ellipse, instanceBorders, pinInterior, pinGeometry, pinDesignator, pinName, multiComponentVoid, <nonrestricted id>}
            // (figureGroupOverride <id>            
            
            var value = GetNodeValue(figureGroupNode, 1);
            // The type is set on every call. For an override it is the same name already used to
            // find the base group.
            figureGroup.FigureGroupType = EnumValueByName<SchFigureGroupType>(value, SchFigureGroupType.UNKNOWN, "Unknown figureGroup type");

            // Iterate basic figure group properties
            figureGroupNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("textHeight", StringComparison.OrdinalIgnoreCase))
                {
                    // GetNodeValueAsInt gives a nullable int. An unreadable height stores null,
                    // which an override then rejects in its completeness check.
                    figureGroup.TextHeight = GetNodeValueAsInt(child, 1);
                }
                else if (child.NameIs("color", StringComparison.OrdinalIgnoreCase))
                {
                    // Colour is (color r g b) with the components at values 1 to 3. They are
                    // combined by ConvertToColor.
                    var r = GetNodeValueAsInt(child, 1);
                    var g = GetNodeValueAsInt(child, 2);
                    var b = GetNodeValueAsInt(child, 3);
                    figureGroup.Color = ConvertToColor(r, g, b);
                }                
                else if (child.NameIs("visible", StringComparison.OrdinalIgnoreCase))
                {
                    // Visibility is the name of the single child node. (visible (true)) gives true
                    // and any other name gives false; when GetNodeSingleChild yields null, Visible
                    // keeps its current value.
                    var boolNode = GetNodeSingleChild(child);
                    if (boolNode != null)
                    {
                        figureGroup.Visible = boolNode.NameIs("true", StringComparison.OrdinalIgnoreCase);
                    }
                }
                else if (child.NameIs("fillPattern", StringComparison.OrdinalIgnoreCase))
                {
                    // Do nothing for this nodes
                }
                else if (child.NameIs("pathWidth", StringComparison.OrdinalIgnoreCase))
                {
                    // Path width is stored as read. Neither the base nor the override validation
                    // requires it.
                    figureGroup.PathWidth = GetNodeValueAsInt(child, 1);
                }
                else
                {
                    LogWarning($"Unknown child {child} of {node}.");
                }

                // Each property child is marked processed, including the skipped fillPattern and
                // unknown ones.
                NodeProcessed(child);
            });
        }

        /// <summary>
        /// Combines the three components as r*18 + g*10 + b, so (1, 2, 3) gives 18 + 20 + 3 = 41.
        /// If any component is null the result is 0, not null, so a color node always leaves Color
        /// with a value.
        /// </summary>
        private int? ConvertToColor(int? r, int? g, int? b)
        {
            if (r != null && g != null && b != null)
            {
                // The intermediate values are nullable ints, but the null check above guarantees
                // each of them has a value.
                int? tempR = r * 18;
                int? tempG = g * 10;
                int? tempRG = tempR + tempG;
                int? tempRGB = tempRG + b;

                return tempRGB;
            }
            else
            {
                return 0;
            }
        }

        // https://help.melnotro.com/en-US/products/circuitstudio/#/topic/30-dxp_schedifdesign-f/detail-12-3#detail-12-3__section6
        private SCHCell BuildCell(SCHLibrary library, EDIFNode cellNode)
        {
            // Builds a cell with exactly one view. The cell is returned only when both its name
            // and view are set.
            cellNode.CheckName("cell");

            // The owning library is passed into the cell so nested builders reach it through
            // view.Cell.Library.
            var cell = new SCHCell(cellNode.Tag, library);
            // The name is taken from value 1 first; a rename child supplies it only when value 1
            // is missing.
            cell.Name = GetNodeValueOrNull(cellNode, 1);

            // '(cell <hva name> <cellType>? <view>? <schematic>? <pcbDe>? <attribute>? <userTag>?'
            cellNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("rename", StringComparison.OrdinalIgnoreCase))
                {
                    if (cell.Name == null)
                    {
                        cell.Name = GetNodeValue(child, 1);
                    }
                    else
                    {
                        LogWarning($"Cell already have a name: {child}");
                    }

                    // Rename always takes value 2 of the rename node, even when the name came from
                    // value 1. Unlike other rename texts it is stored without TranslateString.
                    cell.Rename = GetNodeValue(child, 2);
                }
                else if (child.NameIs("cellType", StringComparison.OrdinalIgnoreCase))
                {
                    // An unknown cell type becomes UNKNOWN, but the cell is still kept.
                    cell.CellType = EnumValueByName<SchCellType>(GetNodeValue(child, 1), SchCellType.UNKNOWN, "Unknown cellType");
                }
                else if (child.NameIs("view", StringComparison.OrdinalIgnoreCase))
                {
                    // Only the first successfully built view is kept, and later ones log a
                    // warning. A null result from BuildCellView is skipped without a message here.
                    var cellView = BuildCellView(cell, child);
                    if (cellView != null)
                    {
                        if (cell.View == null)
                        {
                            cell.View = cellView;
                        }
                        else
                        {
                            LogWarning($"Cannot set view because it was already initialized: {child}");
                        }
                    }
                }
                else
                {
                    LogWarning($"Unknown child {child} of {node}.");
                }

                NodeProcessed(child);
            });

            // A cell missing its name or view is rejected with an error, and BuildLibrary then
            // leaves it out of the library.
            if (string.IsNullOrEmpty(cell.Name) || cell.View == null)
            {
                LogError($"Cannot import cell because it has incorrect structure: {cellNode}");
                return null;
            }
            return cell;
        }

        private SCHView BuildCellView(SCHCell cell, EDIFNode viewNode)
        {
            // Builds a view from its type, interface and contents. The view is kept only if it
            // ends up with a symbol or a page.
            viewNode.CheckName("view");

            // (view <view name> &viewMap <viewType> &interface <contents> <property>* <designator>? <viewRef>? <graphicalType>? <attribute>? <viewMask>? <userTag>?
            var viewName = GetNodeValue(viewNode, 1);
            // The name comes from value 1 and the owning cell is linked in. Nested builders use
            // view.Cell.Library for figure group lookups.
            var view = new SCHView(viewName, viewNode.Tag, cell);
            viewNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("viewType", StringComparison.OrdinalIgnoreCase))
                {
                    // An unknown view type becomes UNKNOWN without rejecting the view.
                    view.ViewType = EnumValueByName<SchViewType>(GetNodeValue(child, 1), SchViewType.UNKNOWN, "Unknown viewType");
                }
                else if (child.NameIs("interface", StringComparison.OrdinalIgnoreCase))
                {
                    // The interface may assign view.Symbol outright. If it comes after contents,
                    // it replaces any symbol the contents created from loose graphics.
                    BuildCellViewInterface(view, child);
                }
                else if (child.NameIs("contents", StringComparison.OrdinalIgnoreCase))
                {
                    // Contents supply the pages, loose graphics and off-page connectors.
                    BuildCellViewContents(view, child);
                }
                else
                {
                    LogWarning($"Unknown child {child} of {node}.");
                }

                // Each view child is marked processed whatever branch ran.
                NodeProcessed(child);
            });

            // A view is valid with either a symbol (from the interface or from loose graphics in
            // contents) or at least one page. Otherwise it is rejected.
            if (view.Symbol == null && !view.Pages.Any())
            {
                LogWarning($"Cannot import view because it has incorrect structure: {viewNode}");
                return null;
            }
            return view;
        }

        private void BuildCellViewContents(SCHView view, EDIFNode contentsNode)
        {
            // Sorts contents children into the view: pages go to view.Pages, and connectors go to
            // OffPageConectors.
            contentsNode.CheckName("contents");

            contentsNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("page", StringComparison.OrdinalIgnoreCase))
                {
                    // BuildPage returns null for pages lacking a size or instances; those are not
                    // added.
                    var page = BuildPage(view, child);
                    if (page != null)
                    {
                        view.Pages.Add(page);
                    }
                }
                else if (child.NameIs("commentGraphics", StringComparison.OrdinalIgnoreCase))
                {
                    // Loose comment graphics and figures share one symbol, created on first need
                    // with the contents node's tag.
                    if (view.Symbol == null)
                    {
                        view.Symbol = new SCHSymbol(contentsNode.Tag);
                    }
                    // Figure groups for these graphics are resolved in the owning cell's library.
                    var comment = BuildCommentGraphics(view.Cell.Library, child);
                    if (comment != null)
                    {
                        view.Symbol.CommentGraphics.Add(comment);
                    }
                }
                else if (child.NameIs("figure", StringComparison.OrdinalIgnoreCase))
                {
                    if (view.Symbol == null)
                    {
                        view.Symbol = new SCHSymbol(contentsNode.Tag);
                    }
                    // Loose figures are added to the same lazily created symbol as comment
                    // graphics.
                    var figure = BuildFigure(view.Cell.Library, child);
                    if (figure != null)
                    {
                        view.Symbol.Figures.Add(figure);
                    }
                }
                else if (child.NameIs("offPageConnector", StringComparison.OrdinalIgnoreCase))
                {
                    // Connectors missing a name or display text come back null and are skipped.
                    var conector = BuildOffPageConnector(child);
                    if (conector != null)
                    {
                        view.OffPageConectors.Add(conector);
                    }
                }
                else
                {
                    LogWarning($"Unknown child {child} of {node}.");
                }

                // Each contents child is marked processed whatever branch ran.
                NodeProcessed(child);
            });
        }

        private SCHOffPageConnector BuildOffPageConnector(EDIFNode offPageConnectorNode)
        {
            // An off-page connector takes its name and display text from a rename node.
            offPageConnectorNode.CheckName("offPageConnector");

            SCHOffPageConnector conector = new SCHOffPageConnector(offPageConnectorNode.Tag);
            var renameNode = GetNodeChildByNameOrNull(offPageConnectorNode, "rename");
            // When an array child exists, its value 1 is the array size. Its own rename child
            // replaces any direct rename, even a null one.
            var arrayNode = GetNodeChildByNameOrNull(offPageConnectorNode, "array");
            if (arrayNode != null)
            {
                conector.Array = GetNodeValueAsInt(arrayNode, 1);
                renameNode = GetNodeChildByNameOrNull(arrayNode, "rename");
            }
            if (renameNode != null)
            {
                conector.Name = GetNodeValue(renameNode, 1);
                // Value 2 of the rename node is the display text, decoded by TranslateString.
                conector.Rename = TranslateString(GetNodeValue(renameNode, 2));
            }

            // Both the name and the decoded display text are required.
            if (string.IsNullOrEmpty(conector.Name) || string.IsNullOrEmpty(conector.Rename))
            {
                LogWarning($"Cannot import offPageConnector because it has incorrect structure: {offPageConnectorNode}");
                return null;
            }

            return conector;
        }

        private SCHPage BuildPage(SCHView view, EDIFNode pageNode)
        {
            // Builds a page holding instances, nets, comment graphics and port implementations.
            pageNode.CheckName("page");

            // (page <pagename> 
            // <pageSize> 
            // <instance>+ 
            // <net>* 
            // <comment>* 
            // <portImplementation>? 
            // <attribute>? 
            // <userTag>?)
            var page = new SCHPage(pageNode.Tag, view);
            // The page name comes from value 1.
            page.Name = GetNodeValue(pageNode, 1);

            pageNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("pageSize", StringComparison.OrdinalIgnoreCase))
                {
                    // A later pageSize child overwrites an earlier one. A null result leads to
                    // rejecting the page below.
                    page.PageSize = BuildPageSize(child);
                }
                else if (child.NameIs("instance", StringComparison.OrdinalIgnoreCase))
                {
                    // The instance is added without a null check, so the list can contain nulls.
                    // The template search below skips them.
                    var instance = BuildInstance(child);
                    page.Instances.Add(instance);
                }
                else if (child.NameIs("net", StringComparison.OrdinalIgnoreCase))
                {
                    // Nets get the view so their figures and displays resolve groups in the view's
                    // library.
                    var net = BuildNet(view, child);
                    if (net != null)
                    {
                        page.Nets.Add(net);
                    }
                }
                else if (child.NameIs("commentGraphics", StringComparison.OrdinalIgnoreCase))
                {
                    // Comment green squares
                    var comment = BuildCommentGraphics(view.Cell.Library, child);
                    if (comment != null)
                    {
                        page.CommentGraphics.Add(comment);
                    }
                }
                else if (child.NameIs("portImplementation", StringComparison.OrdinalIgnoreCase))
                {
                    // Each kept port implementation gets a back-link to the page it sits on.
                    var port = BuildPortImplementation(view, child);
                    if (port != null)
                    {
                        page.PortImplementations.Add(port);
                        port.ParentPage = page;
                    }
                }
                else
                {
                    LogWarning($"Unknown child {child} of {node}.");
                }

                NodeProcessed(child);
            });

            // The first non-null instance whose transform origin is exactly (0, 0) becomes the
            // page template, such as a frame placed at (pt 0 0). Instances returned by
            // BuildInstance always carry a transform, since it rejects those without one.
            page.TemplateInstance = page.Instances.FirstOrDefault(instance => instance != null && instance.Transform.Origin.X == 0.0 && instance.Transform.Origin.Y == 0);
            if (page.TemplateInstance != null)
            {
                // The template is moved out of Instances, so only the remaining placements stay in
                // that list.
                page.Instances.Remove(page.TemplateInstance);
            }

            // A page needs a size plus either the template or at least one other entry in
            // Instances.
            if ((!page.Instances.Any() && page.TemplateInstance == null) || page.PageSize == null)
            {
                LogWarning($"Cannot import page because it has incorrect structure: {pageNode}");
                return null;
            }

            return page;
        }

        private SCHNet BuildNet(SCHView view, EDIFNode netNode)
        {
            // A net needs a name and a figure. Its connectivity is kept in Joined and JoinedList.
            netNode.CheckName("net");

            // (net <netname>(joined (portRef &netport)+)(property <property>)*(figure <schfig>)
            var net = new SCHNet(netNode.Tag);
            netNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("rename", StringComparison.OrdinalIgnoreCase))
                {
                    // Handles (rename name "long name") and (rename name (stringDisplay "long
                    // name" (display ...))). Value 1 is always the name.
                    net.Name = GetNodeValue(child, 1);
                    var renameDisplayNode = GetNodeChildByNameOrNull(child, "stringDisplay");
                    if (renameDisplayNode != null)
                    {
                        // In the stringDisplay form, the text is value 1 of that node, and its
                        // display child carries the text settings.
                        net.Rename = TranslateString(GetNodeValue(renameDisplayNode, 1));
                        var displayNode = GetNodeChildByName(renameDisplayNode, "display", -1);
                        if (displayNode != null)
                        {
                            // Display settings are resolved against the figure groups of the
                            // view's library.
                            net.RenameDisplay = BuildDisplay(view.Cell.Library, displayNode);
                        }
                    }
                    else
                    {
                        // object netname is a string, called "long net name"
                        net.Rename = TranslateString(GetNodeValue(child, 2));
                    }
                }
                else if (child.NameIs("array", StringComparison.OrdinalIgnoreCase))
                {
                    // For an array net, value 1 is the array size. The name and text come from the
                    // array's nested rename, handled the same way as a direct rename.
                    net.Array = GetNodeValueAsInt(child, 1);
                    var renameNode = GetNodeChildByNameOrNull(child, "rename");
                    if (renameNode != null)
                    {
                        net.Name = GetNodeValue(renameNode, 1);
                        var renameDisplayNode = GetNodeChildByNameOrNull(renameNode, "stringDisplay");
                        if (renameDisplayNode != null)
                        {
                            net.Rename = TranslateString(GetNodeValue(renameDisplayNode, 1));
                            var displayNode = GetNodeChildByName(renameDisplayNode, "display", -1);
                            if (displayNode != null)
                            {
                                net.RenameDisplay = BuildDisplay(view.Cell.Library, displayNode);
                            }
                        }
                        else
                        {
                            // object netname is a string, called "long net name"
                            net.Rename = TranslateString(GetNodeValue(renameNode, 2));
                        }
                    }
                }
                else if (child.NameIs("joined", StringComparison.OrdinalIgnoreCase))
                {
                    // The joined node lists the ports this net connects.
                    BuildNetJoinedList(net, child);
                }
                else if (child.NameIs("figure", StringComparison.OrdinalIgnoreCase))
                {
                    // A later figure child overwrites an earlier one, and a rejected figure stores
                    // null.
                    net.Figure = BuildFigure(view.Cell.Library, child);
                }
                else if (child.NameIs("property", StringComparison.OrdinalIgnoreCase))
                {
                    // Properties resolve their display figure groups in the view's library.
                    BuildProperty(view.Cell.Library, net.Properties, child);
                }
                else
                {
                    LogWarning($"Unknown child {child} of {node}.");
                }

                NodeProcessed(child);
            });

            // Nets without a name, or whose figure was missing or rejected, are dropped with a
            // warning.
            if (string.IsNullOrEmpty(net.Name) || net.Figure == null)
            {
                LogWarning($"Cannot build net because it has incorrect format: {netNode}.");
                return null;
            }

            return net;
        }

        private void BuildNetJoinedList(SCHNet net, EDIFNode joinedNode)
        {
            // Sorts joined children: a portRef becomes one pair in Joined, and a portList becomes
            // a grouped list in JoinedList. Invalid entries are dropped.
            joinedNode.CheckName("joined");
            joinedNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("portRef", StringComparison.OrdinalIgnoreCase))
                {
                    var pair = BuildNetJoinPair(child);
                    if (pair != null)
                    {
                        net.Joined.Add(pair);
                    }
                }
                else if (child.NameIs("portList", StringComparison.OrdinalIgnoreCase))
                {
                    var pairList = BuidlNetJoinPairList(child);
                    if (pairList != null)
                    {
                        net.JoinedList.Add(pairList);
                    }
                }
                else
                {
                    LogWarning($"Unknown child {child} of {node}.");
                }

                NodeProcessed(child);
            });
        }

        private SCHNetJoinPairList BuidlNetJoinPairList(EDIFNode portListNode)
        {
            // Every child of the portList is passed to BuildNetJoinPair, and failed pairs only log
            // a warning.
            portListNode.CheckName("portList");

            var portList = new SCHNetJoinPairList();
            portListNode.IterateChilds((node, child) =>
            {
                var pair = BuildNetJoinPair(child);
                if (pair != null)
                {
                    portList.Add(pair);
                }
                else
                {
                    LogWarning($"Unknown child {child} of {node}.");
                }
            });
            // A list with no valid pair returns null, so the caller never stores an empty group.
            if (!portList.Any())
            {
                LogWarning($"Cannot build join-pair list that has no any join-pair: {portListNode}.");
                return null;
            }
            return portList;
        }

        private SCHNetJoinPair BuildNetJoinPair(EDIFNode portRefNode)
        {
            portRefNode.CheckName("portRef");

            // A pair names a port and, optionally, the instance that owns it.
            var pair = new SCHNetJoinPair();
            // When the port is given as a plain string it is value 1 of portRef.
            pair.PortRef = GetNodeValueOrNull(portRefNode, 1); // Port is string
            if (pair.PortRef == null)
            {
                // Otherwise the port name is value 1 of a member child.
                var portRefMemberNode = GetNodeChildByName(portRefNode, "member", -1); // or Port is object
                if (portRefMemberNode != null)
                {
                    pair.PortRef = GetNodeValue(portRefMemberNode, 1);
                }
            }

            // Without an instanceRef child, InstanceRef stays unset.
            var instanceRefNode = GetNodeChildByNameOrNull(portRefNode, "instanceRef"); // Optional
            if (instanceRefNode != null)
            {
                pair.InstanceRef = GetNodeValue(instanceRefNode, 1);
            }

            // Only the port reference is required for a pair to be kept.
            if (string.IsNullOrEmpty(pair.PortRef))
            {
                LogWarning($"Cannot build join-pair that has no portRef: {portRefNode}.");
                return null;
            }
            return pair;
        }

        private SCHInstance BuildInstance(EDIFNode instanceNode)
        {
            // Builds an instance and resolves its view through Document.Libraries. The instance is
            // kept only with a view that has a cell and symbol, plus a transform.
            instanceNode.CheckName("instance");

            // https://help.melnotro.com/en-US/products/circuitstudio/#/topic/30-dxp_schedifdesign-f/detail-9-7#detail-9-7__symbol_gsymb_instances
            // https://help.melnotro.com/en-US/products/circuitstudio/#/topic/30-dxp_schedifdesign-f/detail-12-3#detail-12-3__section7

            // (instance <hva instancename> <viewRef object> <transform>? <property>* <designator>? <instancemodifier>* <portInstance>* <netInstance>* <attribute>? <userTag>?)
            var instance = new SCHInstance(instanceNode.Tag);
            // library and cell are captured by the callback and only set by the viewRef child.
            // Property, designator and portInstance children that come before viewRef see a null
            // library and a null View.
            SCHLibrary library = null;
            SCHCell cell = null;
            instanceNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("rename", StringComparison.OrdinalIgnoreCase))
                {
                    instance.Name = GetNodeValue(child, 1);
                    instance.Rename = TranslateString(GetNodeValue(child, 2));
                }
                else if (child.NameIs("viewRef", StringComparison.OrdinalIgnoreCase))
                {
                    // Reads (viewRef viewName (cellRef cellName (libraryRef libName))) and
                    // resolves it against libraries and cells that are already in the document.
                    var viewName = GetNodeValue(child, 1);
                    var cellRefNode = GetNodeChildByName(child, "cellRef", -1);
                    if (cellRefNode == null)
                    {
                        // This return leaves only the callback for this child. NodeProcessed is
                        // then not called for it, and View stays null, so the instance is rejected
                        // below.
                        return;
                    }
                    var libRefNode = GetNodeChildByName(cellRefNode, "libraryRef", -1);
                    if (libRefNode == null)
                    {
                        return;
                    }
                    var cellName = GetNodeValue(cellRefNode, 1);
                    var libraryName = GetNodeValue(libRefNode, 1);
                    // A library is added to the document before its cells are built. A cell in the
                    // same library can therefore be referenced once that cell itself has been
                    // added.
                    library = Document.Libraries.FindByName(libraryName);
                    if (library == null)
                    {
                        return;
                    }
                    cell = library.Cells.FindByName(cellName);
                    if (cell == null)
                    {
                        return;
                    }
                    // Each cell holds a single view, so the view name only has to match that view,
                    // ignoring case.
                    if (string.Equals(cell.View.Name, viewName, StringComparison.OrdinalIgnoreCase))
                    {
                        instance.View = cell.View;
                    }
                    else
                    {
                        LogWarning($"View with name '{viewName}' not found for instance: {instanceNode}.");
                    }
                }
                else if (child.NameIs("transform", StringComparison.OrdinalIgnoreCase))
                {
                    // A later transform child overwrites an earlier one.
                    instance.Transform = BuilTransform(child);
                }
                else if (child.NameIs("property", StringComparison.OrdinalIgnoreCase))
                {
                    // Properties use the library found by viewRef for their display figure groups.
                    BuildProperty(library, instance.Properties, child);
                }
                else if (child.NameIs("designator", StringComparison.OrdinalIgnoreCase))
                {
                    var displayNode = GetNodeChildByNameOrNull(child, "stringDisplay");
                    if (displayNode != null)
                    {
                        // The designator is read only from the stringDisplay form; its text is
                        // decoded, and a bare designator value is ignored.
                        instance.Designator = TranslateString(GetNodeValue(displayNode, 1));
                        var displaySettingsNode = GetNodeChildByName(displayNode, "display", -1);
                        if (displaySettingsNode != null)
                        {
                            instance.DesignatorDisplay = BuildDisplay(library, displaySettingsNode);
                        }
                    }
                }
                else if (child.NameIs("portInstance", StringComparison.OrdinalIgnoreCase))
                {
                    // BuildPortInstance needs instance.View, so portInstance children only succeed
                    // after the viewRef child.
                    var port = BuildPortInstance(library, instance, child);
                    if (port != null)
                    {
                        if (!instance.PortInstances.Add(port))
                        {
                            LogWarning($"Cannot add port to list: {child}");
                        }
                    }
                    else
                    {
                        LogWarning($"Cannot build port instance: {child}");
                    }
                }
                else
                {
                    LogWarning($"Unknown child {child} of {node}.");
                }

                NodeProcessed(child);
            });

            // The caller in BuildPage adds the result without a null check.
            // BuildPortImplementation stores it as is.
            if (instance.View == null || instance.View.Cell == null || instance.View.Symbol == null || instance.Transform == null)
            {
                LogWarning($"Cannot import instance because it has incorrect structure: {instanceNode}");
                return null;
            }
            return instance;
        }

        private SCHPortInstance BuildPortInstance(SCHLibrary library, SCHInstance instance, EDIFNode portInstanceNode)
        {
            // Binds a port of the instance to the matching port implementation of the referenced
            // view's symbol.
            portInstanceNode.CheckName("portInstance");

            // https://help.melnotro.com/en-US/products/circuitstudio/#/topic/30-dxp_schedifdesign-f/894-10-9-networks
            // (portInstance designator&space (property value)* (designator string display)?)!+
            var portName = GetNodeValue(portInstanceNode, 1);
            // The port name is value 1. Without it there is nothing to bind to.
            if (string.IsNullOrEmpty(portName))
            {
                return null;
            }

            // No resolved view means viewRef was missing, unresolved, or not yet processed.
            if (instance.View == null)
            {
                return null;
            }

            // The port is looked up by name among the port implementations of the view's symbol.
            // No match returns null, and the caller warns.
            var port = instance.View.Symbol.PortImplementations.FindByName(portName);
            if (port == null)
            {
                return null;
            }

            // The node tag, the port name and the matched implementation are fixed when the object
            // is created.
            var portInstance = new SCHPortInstance(portInstanceNode.Tag, portName, port);
            portInstanceNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("designator", StringComparison.OrdinalIgnoreCase))
                {
                    // default value of port designator is port name. For example, port 'GND'
                    portInstance.Designator = GetNodeValueOrNull(child, 1); 
                    // A stringDisplay child replaces the designator from value 1 and may add
                    // display settings.
                    var displayNode = GetNodeChildByNameOrNull(child, "stringDisplay");
                    if (displayNode != null)
                    {
                        portInstance.Designator = GetNodeValue(displayNode, 1);
                        var displaySettingsNode = GetNodeChildByName(displayNode, "display", -1);
                        if (displaySettingsNode != null)
                        {
                            portInstance.DesignatorDisplay = BuildDisplay(library, displaySettingsNode);
                        }
                    }
                }
                else if (child.NameIs("property", StringComparison.OrdinalIgnoreCase))
                {
                    // Port instance properties resolve display groups in the library passed in
                    // from BuildInstance.
                    BuildProperty(library, portInstance.Properties, child);
                }
                else
                {
                    LogWarning($"Unknown child {child} of {node}.");
                }

                // Each port instance child is marked processed whatever branch ran.
                NodeProcessed(child);
            });

            return portInstance;
        }

        private void BuildCellViewInterface(SCHView view, EDIFNode interfaceNode)
        {
            // Fills the view's ports, properties and symbol from the interface node.
            interfaceNode.CheckName("interface");

            // (interface property (port (designator hvname&colon &arrayRange?)? (direction schdir)? (property value)*)
            interfaceNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("port", StringComparison.OrdinalIgnoreCase))
                {
                    // Ports land in view.Ports, which BuildPortImplementation searches by name.
                    // Port nodes must therefore come before the symbol for the link to be made.
                    var port = BuildViewPort(view, child);
                    if (port != null)
                    {
                        // A false Add on the port list is logged, and that port is lost.
                        if (!view.Ports.Add(port))
                        {
                            LogWarning($"Cannot add port to list: {child}");
                        }
                    }
                }
                else if (child.NameIs("property", StringComparison.OrdinalIgnoreCase))
                {
                    // View-level properties resolve their display groups in the owning cell's
                    // library.
                    BuildProperty(view.Cell.Library, view.Properties, child);
                }
                else if (child.NameIs("designator", StringComparison.OrdinalIgnoreCase))
                {
                    // Do nothing for this node (parsed inside port node)
                }
                else if (child.NameIs("symbol", StringComparison.OrdinalIgnoreCase))
                {
                    // The symbol is assigned outright and may be null when it had no figures.
                    view.Symbol = BuildSymbol(view, child);
                }
                else if (child.NameIs("joined", StringComparison.OrdinalIgnoreCase))
                {
                    // Do nothing for this node
                }
                else
                {
                    LogWarning($"Unknown child {child} of {node}.");
                }

                // Each interface child is marked processed, including the skipped designator and
                // joined nodes.
                NodeProcessed(child);
            });
        }

        /// <summary>
        /// Builds a symbol from its page size, port implementations, figures and comment graphics.
        /// keywordDisplay and propertyDisplay children are skipped.
        /// </summary>
        private SCHSymbol BuildSymbol(SCHView view, EDIFNode symbolNode)
        {
            // https://help.melnotro.com/en-US/products/circuitstudio/#/topic/30-dxp_schedifdesign-f/detail-12-3#detail-12-3__section7 
            // (symbol (pageSize <verbose> )? 
            // (portImplementation <port id> <external>+ )  
            // (keywordDisplay <keywordname1> (display <keyword graphical settings>)!? )  
            // (propertyDisplay <propertyname1> (display <propertyname1 graphical settings>)!? )+  
            // (figure <symbol geometries and graphical stuff>)!+)

            symbolNode.CheckName("symbol");
            // The symbol is created with the symbol node's tag.
            var symbol = new SCHSymbol(symbolNode.Tag);

            symbolNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("pageSize", StringComparison.OrdinalIgnoreCase))
                {
                    // A later pageSize child overwrites an earlier one.
                    symbol.PageSize = BuildPageSize(child);
                }
                else if (child.NameIs("portImplementation", StringComparison.OrdinalIgnoreCase))
                {
                    // Each port implementation is linked by name to the interface ports already
                    // read into view.Ports.
                    var portImpl = BuildPortImplementation(view, child);
                    if (portImpl != null)
                    {
                        symbol.PortImplementations.Add(portImpl);
                    }
                }
                else if (child.NameIs("keywordDisplay", StringComparison.OrdinalIgnoreCase))
                {
                    // Do nothing for this node
                }
                else if (child.NameIs("propertyDisplay", StringComparison.OrdinalIgnoreCase))
                {
                    // Do nothing for this node
                }
                else if (child.NameIs("figure", StringComparison.OrdinalIgnoreCase))
                {
                    // Symbol figures resolve their groups in the owning cell's library.
                    var figure = BuildFigure(view.Cell.Library, child);
                    if (figure != null)
                    {
                        symbol.Figures.Add(figure);
                    }
                }
                else if (child.NameIs("commentGraphics", StringComparison.OrdinalIgnoreCase))
                {
                    // Comment graphics inside the symbol use the same library as the figures.
                    var comment = BuildCommentGraphics(view.Cell.Library, child);
                    if (comment != null)
                    {
                        symbol.CommentGraphics.Add(comment);
                    }
                }
                else
                {
                    LogWarning($"Unknown child {child} of {node}.");
                }

                // Each symbol child is marked processed whatever branch ran.
                NodeProcessed(child);
            });

            // A symbol without figures is rejected, even if it has port implementations.
            if (!symbol.Figures.Any())
            {
                LogWarning($"Cannot import symbol because it has incorrect structure: {symbolNode}");
                return null;
            }

            return symbol;
        }

        private SCHCommentGraphics BuildCommentGraphics(SCHLibrary library, EDIFNode commentNode)
        {
            // A comment graphic groups properties, annotations and figures. It is kept only when
            // at least one annotation was built.
            commentNode.CheckName("commentGraphics");

            SCHCommentGraphics comment = new SCHCommentGraphics();
            commentNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("property", StringComparison.OrdinalIgnoreCase))
                {
                    BuildProperty(library, comment.Properties, child);
                }
                else if (child.NameIs("annotate", StringComparison.OrdinalIgnoreCase))
                {
                    // Annotations that lack text or display settings come back null and are
                    // skipped.
                    var annotate = BuildAnnotate(library, child);
                    if (annotate != null)
                    {
                        comment.Annotates.Add(annotate);
                    }
                }
                else if (child.NameIs("figure", StringComparison.OrdinalIgnoreCase))
                {
                    // Figures are kept only when they have a figure group and geometry.
                    var figure = BuildFigure(library, child);
                    if (figure != null)
                    {
                        comment.Figures.Add(figure);
                    }
                }
                else
                {
                    LogWarning($"Unknown child {child} of {node}.");
                }

                // Each comment child is marked processed whatever branch ran.
                NodeProcessed(child);
            });

            // Without annotations the comment is dropped silently, along with its figures and
            // properties.
            if (!comment.Annotates.Any())
            {
                return null;
            }

            return comment;
        }

        private SCHAnnotate BuildAnnotate(SCHLibrary library, EDIFNode annotateNode)
        {
            // An annotation's text and its display settings both come from a stringDisplay child.
            annotateNode.CheckName("annotate");

            // (annotate (stringDisplay str_expr (display <annotate text graphical settings>)!)?)+
            var annotate = new SCHAnnotate();
            annotateNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("stringDisplay", StringComparison.OrdinalIgnoreCase))
                {
                    // A later stringDisplay child overwrites the text and display of an earlier
                    // one.
                    annotate.Value = TranslateString(GetNodeValue(child, 1));
                    var displayNode = GetNodeChildByName(child, "display", -1);
                    // BuildDisplay can return null, which then rejects the annotation below.
                    annotate.StringDisplay = BuildDisplay(library, displayNode);
                }
                else
                {
                    LogWarning($"Unknown child {child} of {node}.");
                }

                NodeProcessed(child);
            });

            // Both a non-empty text and display settings are required.
            if (string.IsNullOrEmpty(annotate.Value) || annotate.StringDisplay == null)
            {
                LogWarning($"Cannot import annotate because it has incorrect structure: {annotateNode}");
                return null;
            }

            return annotate;
        }

        private StringDisplay BuildDisplay(SCHLibrary library, EDIFNode displayNode)
        {
            // Builds text display settings: a figure group, orientation, origin and justification.
            displayNode.CheckName("display");

            // https://help.melnotro.com/en-US/products/circuitstudio/#/topic/30-dxp_schedifdesign-f/detail-8-2#detail-8-2__section3
            // (display <fig grp id>? (orientation toporient)? ((origin|establishOrigin) (pt <x> <y>))? (justify textjustification)? (figureGroupOverride <id> <figure_group_properties>*)?)

            var display = new StringDisplay();

            // A group id in value 1 is looked up by type in the library. An unknown name becomes
            // UNKNOWN and is looked up as that.
            var figureGroupValue = GetNodeValueOrNull(displayNode, 1);
            if (figureGroupValue != null)
            {
                var groupType = EnumValueByName<SchFigureGroupType>(figureGroupValue, SchFigureGroupType.UNKNOWN, "Unknown figureGroup type");
                display.FigureGroup = library.FigureGroups.FindByGroupType(groupType);
            }

            displayNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("figureGroupOverride", StringComparison.OrdinalIgnoreCase))
                {
                    // An override child replaces any group taken from value 1 with a merged copy,
                    // or with null when the override is invalid.
                    display.FigureGroup = BuildFigureGroupOverride(library, child);
                }
                else if (child.NameIs("justify", StringComparison.OrdinalIgnoreCase))
                {
                    var value = GetNodeValue(child, 1);
                    // An unknown justification falls back to LOWERLEFT instead of UNKNOWN.
                    display.Justify = EnumValueByName<SchTextJustify>(value, SchTextJustify.LOWERLEFT, "Unknown justify");
                }
                else if (child.NameIs("origin", StringComparison.OrdinalIgnoreCase))
                {
                    var ptNode = GetNodeChildByName(child, "pt", -1);
                    // The origin point is read from the pt child nested in origin.
                    display.Origin = BuildPt(ptNode);
                }
                else if (child.NameIs("orientation", StringComparison.OrdinalIgnoreCase))
                {
                    var value = GetNodeValue(child, 1);
                    // An unknown orientation falls back to R0.
                    display.Orientation = EnumValueByName<SchOrientation>(value, SchOrientation.R0, "Unknown figureGroup");
                }
                else
                {
                    LogWarning($"Unknown child {child} of {node}.");
                }
                // Each display child is marked processed whatever branch ran.
                NodeProcessed(child);
            });

            // A display needs both a figure group and an origin. Without them the caller gets
            // null.
            if (display.FigureGroup == null || display.Origin == null)
            {
                LogWarning($"Cannot import display because it has incorrect structure: {displayNode}");
                return null;
            }
            return display;
        }

        private SCHPortImplementation BuildPortImplementation(SCHView view, EDIFNode portNode)
        {
            // Builds a port implementation from its name, keyword, property displays, connection
            // point and optional instance.
            portNode.CheckName("portImplementation");

            // https://help.melnotro.com/en-US/products/circuitstudio/#/topic/30-dxp_schedifdesign-f/detail-12-3#detail-12-3__grph_common_portimpl_bh1_mn5
            // https://help.melnotro.com/en-US/products/circuitstudio/#/topic/30-dxp_schedifdesign-f/detail-12-3#detail-12-3__section8
            // (portImplementation (name <port name hva>(display <textsettings>)?)
            //                  ((keywordDisplay <keyword> <textsettings>)? | (keyword <keyword>))? // this node can exist or not. keywordDisplay appear when keyword text should be visible
            //                  (propertyDisplay <property name> <textsettings>)*
            //                  (connectLocation (figure (dot (pt %coord% %coord%))))
            //                  (transform (orientation (%orientation%))(origin (pt %coord% %coord%)))
            //                  (instance 
            //                      (rename OP_GATE "OP_GATE")
            //                      (viewRef 
            //                          (cellReg OP_GATE (libraryRef PSPICE_RADIO_PARTS2))
            //                      )
            //                  )

            var portImpl = new SCHPortImplementation(view);
            // The starting name is value 1 of the node. A name child, if present, replaces it.
            portImpl.Name = portNode.GetValue(1);

            portNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("name", StringComparison.OrdinalIgnoreCase))
                {
                    // In the name-child form, value 1 is the name and an optional display child
                    // gives the text settings.
                    portImpl.Name = GetNodeValue(child, 1);
                    var displayNode = GetNodeChildByName(child, "display", -1);
                    if (displayNode != null)
                    {
                        portImpl.NameDisplay = BuildDisplay(view.Cell.Library, displayNode);
                    }
                }
                else if (child.NameIs("keywordDisplay", StringComparison.OrdinalIgnoreCase))
                {
                    // keywordDisplay gives the keyword in value 1 and its text settings in a
                    // display child.
                    portImpl.Keyword = GetNodeValue(child, 1);
                    var displayNode = GetNodeChildByName(child, "display", -1);
                    portImpl.KeywordDisplay = BuildDisplay(view.Cell.Library, displayNode);
                }
                else if (child.NameIs("propertyDisplay", StringComparison.OrdinalIgnoreCase))
                {
                    // Property displays without a name or settings come back null and are logged
                    // here.
                    var propertyDisplay = BuildPropertyDisplay(view.Cell.Library, child);
                    if (propertyDisplay != null)
                    {
                        portImpl.PropertyDisplays.Add(propertyDisplay);
                    }
                    else
                    {
                        LogWarning($"Cannot import incorrect propertyDisplay: {child}.");
                    }
                }
                else if (child.NameIs("connectLocation", StringComparison.OrdinalIgnoreCase))
                {
                    // Only the nesting (connectLocation (figure (dot (pt x y)))) is read. The dot
                    // is handled here directly, not through BuildGeometry.
                    var figureNode = GetNodeChildByName(child, "figure", -1);
                    if (figureNode != null)
                    {
                        var dotNode = GetNodeChildByName(figureNode, "dot", -1);
                        if (dotNode != null)
                        {
                            var ptNode = GetNodeChildByName(dotNode, "pt", -1);
                            if (ptNode != null)
                            {
                                portImpl.ConnectLocation = BuildPt(ptNode);
                            }
                        }
                    }
                }
                else if (child.NameIs("instance", StringComparison.OrdinalIgnoreCase))
                {
                    // BuildInstance runs for every instance child, but only the first result is
                    // kept. If that first result is null, Instance stays null and a later instance
                    // child can still fill it.
                    var instance = BuildInstance(child);
                    if (portImpl.Instance == null)
                    {
                        portImpl.Instance = instance;
                        if (instance != null)
                        {
                            // The instance gets a back-link to the port implementation that owns
                            // it.
                            instance.ParentPort = portImpl;
                        }
                    }
                    else
                    {
                        LogWarning($"Port implementation {portImpl} already has instance: {portNode}.");
                    }
                }
                else
                {
                    LogWarning($"Unknown child {child} of {node}.");
                }

                // Each port implementation child is marked processed whatever branch ran.
                NodeProcessed(child);
            });

            // A name and a connection point are both required.
            if (string.IsNullOrEmpty(portImpl.Name) || portImpl.ConnectLocation == null)
            {
                LogWarning($"Cannot import port implementation because it has incorrect structure: {portNode}.");
                return null;
            }

            // Links the matching interface port by name. Port is null when no port of that name
            // was built earlier in the interface, for example when the symbol precedes the ports.
            portImpl.Port = view.Ports.FindByName(portImpl.Name);
            return portImpl;
        }

        private PropertyDisplay BuildPropertyDisplay(SCHLibrary library, EDIFNode propertyDisplayNode)
        {
            // Pairs a property name with the settings used to show it.
            propertyDisplayNode.CheckName("propertyDisplay");

            PropertyDisplay propertyDisplay = new PropertyDisplay();

            // The property name is value 1 of the node.
            propertyDisplay.PropertyName = GetNodeValue(propertyDisplayNode, 1);
            var displayNode = GetNodeChildByName(propertyDisplayNode, "display", -1);
            if (displayNode != null)
            {
                // Settings come from the display child via BuildDisplay and may be null.
                propertyDisplay.Display = BuildDisplay(library, displayNode);
            }

            // Both the property name and its display settings are required.
            if (string.IsNullOrEmpty(propertyDisplay.PropertyName) || propertyDisplay.Display == null)
            {
                LogWarning($"Cannot import property display because it has incorrect structure: {propertyDisplayNode}");
                return null;
            }

            return propertyDisplay;
        }

        /// <summary>
        /// Builds a figure from its group and geometries. A figure is kept only with a group and at
        /// least one geometry.
        /// </summary>
        private SCHFigure BuildFigure(SCHLibrary library, EDIFNode figureNode)
        {
            // https://help.melnotro.com/en-US/products/circuitstudio/#/topic/30-dxp_schedifdesign-f/detail-8-2#detail-8-2__section3

            // (figure <fig grp id> (scope global|local)?
            // &fillStyle? &fillColor? &lineStyle? &lineColor? &lineWidth?
            // (display <figure graphical settings>)? <schGeom>+ <attribute>?)

            figureNode.CheckName("figure");

            // The figure is created with the figure node's tag.
            var figure = new SCHFigure(figureNode.Tag);

            // Figure group id is stored as value 1 of figure node
            var figureGroupValue = GetNodeValueOrNull(figureNode, 1);
            if (!string.IsNullOrEmpty(figureGroupValue))
            {
                var figureGroupType = EnumValueByName<SchFigureGroupType>(figureGroupValue, SchFigureGroupType.UNKNOWN, "Unknown figureGroup");
                // The group is looked up by type among the groups already in the library.
                figure.FigureGroup = library.FigureGroups.FindByGroupType(figureGroupType);
            }
  
            figureNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("figureGroupOverride", StringComparison.OrdinalIgnoreCase))
                {
                    // An override replaces the group from value 1 with a merged copy, or with null
                    // when the override is invalid.
                    figure.FigureGroup = BuildFigureGroupOverride(library, child);
                }
                else if (child.NameIs("dot", StringComparison.OrdinalIgnoreCase))
                {
                    // BuildGeometry has no model type for a "dot" node, so it is skipped here.
                    LogWarning($"Unsupported geometry {child} of {node}.");
                }
                else if (child.NameIn(new[] { "path", "polygon", "dot", "openShape", "circle" }))
                {
                    // Geometries are appended in source order. Only the names listed above reach
                    // BuildGeometry, and dot never does because of the branch before.
                    var geometry = BuildGeometry(child);
                    figure.Geometries.Add(geometry);
                }
                else
                {
                    LogWarning($"Unknown child {child} of {node}.");
                }
                // Each figure child is marked processed whatever branch ran.
                NodeProcessed(child);
            });

            // A figure needs a resolved group and at least one geometry.
            if (figure.FigureGroup == null || !figure.Geometries.Any())
            {
                LogWarning($"Cannot import figure because it has incorrect structure: {figureNode}");
                return null;
            }

            return figure;
        }

        // (pageSize (rectangle (pt -11000 -7600) (pt 11000 7600)))
        private PageSize BuildPageSize(EDIFNode pageSizeNode)
        {
            // Reads the page bounds from a rectangle child.
            pageSizeNode.CheckName("pageSize");
            var pageSize = new PageSize();
            pageSizeNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("rectangle", StringComparison.OrdinalIgnoreCase))
                {
                    // The first and last children of rectangle become Pt1 and Pt2. With several
                    // rectangle children, the last one wins.
                    var ptNode1 = child.Childs.First();
                    pageSize.Pt1 = BuildPt(ptNode1);

                    var ptNode2 = child.Childs.Last();
                    pageSize.Pt2 = BuildPt(ptNode2);
                }
                else
                {
                    LogWarning($"Unknown child {child} of {node}.");
                }

                NodeProcessed(child);
            });

            // Without a rectangle both points stay null and the page size is rejected.
            if (pageSize.Pt1 == null || pageSize.Pt2 == null)
            {
                LogWarning($"Cannot import page size because it has incorrect structure: {pageSizeNode}");
                return null;
            }

            return pageSize;
        }

        // https://help.melnotro.com/en-US/products/circuitstudio/#/topic/30-dxp_schedifdesign-f/detail-12-3#detail-12-3__section9
        private SCHPort BuildViewPort(SCHView view, EDIFNode portNode)
        {
            // Builds an interface port from its name, direction, properties, designator and
            // optional array size.
            portNode.CheckName("port");

            // The port is created with the port node's tag.
            var port = new SCHPort(portNode.Tag);

            portNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("rename", StringComparison.OrdinalIgnoreCase))
                {
                    // A rename gives the name in value 1 and the display text in value 2, which is
                    // decoded.
                    port.Name = GetNodeValue(child, 1);
                    port.Rename = TranslateString(GetNodeValue(child, 2));
                }
                else if (child.NameIs("direction", StringComparison.OrdinalIgnoreCase))
                {
                    var value = GetNodeValue(child, 1);
                    // An unknown direction becomes UNKNOWN without rejecting the port.
                    port.Direction = EnumValueByName<SchPortDirection>(value, SchPortDirection.UNKNOWN, "Unknown direction");
                }
                else if (child.NameIs("property", StringComparison.OrdinalIgnoreCase))
                {
                    // Port properties resolve their display groups in the owning cell's library.
                    BuildProperty(view.Cell.Library, port.Properties, child);
                }
                else if (child.NameIs("designator", StringComparison.OrdinalIgnoreCase))
                {
                    // The designator is value 1, stored as is without decoding.
                    port.Designator = GetNodeValue(child, 1);
                }
                else if (child.NameIs("array", StringComparison.OrdinalIgnoreCase))
                {
                    // An array child is only used when no earlier rename child has set the name.
                    if (port.Name != null)
                    {
                        LogWarning($"Port name already initialized to '{port.Name}' for node: {child}.");
                    }
                    else
                    {
                        // (array port %size%) or (array (rename D &pinoffset;) %size%)
                        switch (child.ValueCount)
                        {
                            // With two values, index 1 is read as the array size.
                            case 2: port.Array = GetNodeValueAsInt(child, 1); break;
                            // With three values, index 1 is the name and index 2 the size.
                            case 3:
                                {
                                    port.Array = GetNodeValueAsInt(child, 2);
                                    port.Name = GetNodeValue(child, 1);
                                }; 
                                break;
                            // Any other value count leaves Array unset. The name is still taken
                            // below.
                            default: LogWarning($"Port array node has incorrect format {child}."); break;
                        }

                        // The name is taken last: from a nested rename (with decoded display text)
                        // if present, otherwise from value 1 of the array node.
                        var renameNode = GetNodeChildByNameOrNull(child, "rename");
                        if (renameNode != null)
                        {
                            port.Name = GetNodeValue(renameNode, 1);
                            port.Rename = TranslateString(GetNodeValue(renameNode, 2));
                        }
                        else
                        {
                            port.Name = GetNodeValue(child, 1);
                        }
                    }
                }
                else
                {
                    LogWarning($"Unknown child {child} of {node}.");
                }

                // Each port child is marked processed whatever branch ran.
                NodeProcessed(child);
            });

            // Only a name is required for a port to be kept.
            if (string.IsNullOrEmpty(port.Name))
            {
                LogWarning($"Cannot import view port because it has incorrect structure: {portNode}");
                return null;
            }

            return port;
        }

        /// <summary>
        /// Decodes %N% escapes into characters. Null or empty input gives null.
        /// </summary>
        private string TranslateString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            // The capturing group makes Regex.Split keep each escape as its own item. For example,
            // "A%32%B" splits into "A", "%32%" and "B", giving "A B".
            var regex = new Regex(@"(%\d+%)");
            var words = regex.Split(value);
            var builder = new StringBuilder();
            // Split yields empty strings when an escape sits at the start, at the end, or next to
            // another escape. Those pieces are skipped.
            foreach(var word in words.Where(word => !string.IsNullOrEmpty(word)))
            {
                if (!regex.IsMatch(word))
                {
                    builder.Append(word);
                }
                else
                {
                    try
                    {
                        // Values 0 to 127 map to their ASCII character. Values 128 to 255 become
                        // '?' under Encoding.ASCII.
                        var number = Convert.ToByte(word.Replace("%", ""));
                        builder.Append(Encoding.ASCII.GetChars(new[] { number }));
                    }
                    catch (OverflowException)
                    {
                        // Values above 255 overflow Convert.ToByte and are kept verbatim, so
                        // "%300%" stays "%300%".
                        builder.Append(word);
                    }
                }
            }
            return builder.ToString();
        }

        private void BuildProperty(SCHLibrary library, SCHPropertyList properties, EDIFNode propertyNode)
        {
            // The property name is value 1; when that is empty it comes from value 1 of a rename
            // child.
            var name = GetNodeValueOrNull(propertyNode, 1);
            if (string.IsNullOrEmpty(name))
            {
                // Property could have name inside rename node, for example: (property (rename refDesig "REFERENCEDESIGNATOR") (string "R1"))
                name = GetNodeChildValue(propertyNode, "rename", 1);
            }

            // Property could have no (string ...) node at all

            var property = new SCHProperty(name); 

            // Handles (string "value"), where the value is value 1 of the string node.
            var stringNode = GetNodeChildByName(propertyNode, "string", -1);
            if (stringNode != null)
            {
                property.Value = GetNodeValueOrNull(stringNode, 1); // (string "NI27D10N-CUF")
            }

            // Handles (string (stringDisplay "value" (display ...))). The stringDisplay text is
            // used only when the string node had no direct value.
            var displayNode = GetNodeChildByNameOrNull(stringNode, "stringDisplay"); // Optional for property node
            if (displayNode != null)
            {
                if (string.IsNullOrEmpty(property.Value))
                {
                    property.Value = GetNodeValue(displayNode, 1); // (string (stringDisplay "NI27D10N-CUF" (display greekNote ...) ...))
                }
                displayNode = GetNodeChildByName(displayNode, "display", -1); // (display greekNote (orientation orientR0)  (origin (pt 45 -2595) (justify UPPERLEFT) (textStyleDef "Font_0"))
                // The display settings are built from the display child and may be null.
                property.StringDisplay = BuildDisplay(library, displayNode); 
            }

            // The value is decoded after both sources are tried, so escapes from either form are
            // translated.
            property.Value = TranslateString(property.Value);

            // Properties without a name or value are dropped without a warning.
            if (string.IsNullOrEmpty(property.Name) || string.IsNullOrEmpty(property.Value))
            {
                return;
            }

            // A false Add is logged as a warning.
            if (!properties.Add(property))
            {
                LogWarning($"Cannot import property: {propertyNode}");
            }
        }

        // https://help.melnotro.com/en-US/products/circuitstudio/#/topic/30-dxp_schedifdesign-f/894-9-7-designs#id_gdesi_gdocastructures
        private void BuildDesign(EDIFNode designNode)
        {
            // Records which cell is the design root by following cellRef and libraryRef to an
            // already-built cell.
            designNode.CheckName("design");

            // The tag is stored before any check, so it is set even when the root cell cannot be
            // resolved.
            Document.DesignRootTag = designNode.Tag;

            var cellRefNode = GetNodeChildByName(designNode, "cellRef", -1);
            if (cellRefNode == null)
            {
                LogWarning($"Cannot import design because cellRef not found: {designNode}");
                return;
            }

            var libRefNode = GetNodeChildByName(cellRefNode, "libraryRef", -1);
            if (libRefNode == null)
            {
                LogWarning($"Cannot import design because labraryRef not found: {designNode}");
                return;
            }

            // The cell name is value 1 of cellRef, and the library name is value 1 of libraryRef.
            var cellName = GetNodeValue(cellRefNode, 1);
            var libraryName = GetNodeValue(libRefNode, 1);

            // The library must already be in the document, so library nodes have to precede the
            // design node.
            var library = Document.Libraries.FindByName(libraryName);
            if (library == null)
            {
                LogWarning($"Cannot import design because library not found: {designNode}");
                return;
            }

            var cell = library.Cells.FindByName(cellName);
            if (cell == null)
            {
                LogWarning($"Cannot import design because cell not found: {designNode}");
                return;
            }

            // The root is the existing cell object from the library, not a copy.
            Document.DesignRoot = cell;
        }
    }
}
