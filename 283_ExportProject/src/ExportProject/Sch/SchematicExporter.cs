/*
 * Builds the exported schematic document from an open schematic sheet. ExportSchematic creates one
 * font manager for the sheet's system font and hands it, together with the NextRenderOrder
 * delegate, to the net, component, drawing, sheet symbol and directive exporters. All of them draw
 * render orders from the single counter in this instance, so objects exported later get lower
 * values. The iteration helpers create a filtered iterator, walk it until it returns null, and
 * destroy it before returning.
 */
using ExportProject.Sch.Dto;
using ExportProject.Sch.Dto.DrawingObjects;
using ExportProject.Utils;
using Newtonsoft.Json;

namespace ExportProject.Sch;

using System.Collections.Generic;
using System;
using System.IO;
using System.Linq;
using ComponentExport;
using SCH;
using SCH_BasicContainerHelper = SCH.ISch_BasicContainerHelper;
using SCH_IteratorHelper = SCH.ISch_IteratorHelper;

public class SchematicExporter
{
    /// <summary>
    /// Base of the render order counter; the counter starts one below this value and
    /// NextRenderOrder steps down from there.
    /// </summary>
    public static readonly int BottomRenderOrder = 1000001;

    private readonly ISch_FontManager fontManager;
    /// <summary>
    /// Per-instance counter that ExportSchematic calls never reset, so a second export on the same
    /// instance continues counting down from where the first one stopped.
    /// </summary>
    private int renderOrder = BottomRenderOrder - 1;

    public SchematicExporter(ISch_FontManager fontManager)
    {
        this.fontManager = fontManager;
    }

    internal SchematicDocument ExportSchematic(IDocument document, ISch_Document schDocument, bool isProjectCompiled)
    {
        // The unified data model of the project that owns the document; it is passed to the net
        // and component exporters.
        IUnifiedDataModel dataModel = EDP.IProjectHelper.DM_DataModel(EDP.IDocumentHelper.DM_Project(document));
        int currentFont = schDocument.GetState_SystemFont();
        DesignReviewFontManager designReviewFontManager = new DesignReviewFontManager(fontManager, currentFont);

        SchematicGraphicExporter schematicGraphicExporter = new SchematicGraphicExporter(
            designReviewFontManager,
            NextRenderOrder);

        NetExporter netExporter = new NetExporter(designReviewFontManager, NextRenderOrder, dataModel,
            isProjectCompiled);
        ComponentExporter componentExporter = new ComponentExporter(
            designReviewFontManager,
            NextRenderOrder,
            dataModel,
            isProjectCompiled);

        // Frame text uses the sheet's system font, with 0 as the second argument.
        TextStyle textStyle = DesignReviewFontManager.TextStyle(
            designReviewFontManager.GetFont(currentFont),
            0);

        // The frame is built before the document initializer because ExportDrawingObjects adds
        // template graphics into the frame's DrawingObjects list.
        SchematicFrame schematicFrame = CreateSchematicFrame(
            schDocument,
            textStyle);
        // Initializer members are evaluated in the order written. Wiring objects take render
        // orders first, then parts, drawing objects, sheet symbols and directives, so reordering
        // them changes which objects draw above which.
        return new SchematicDocument("SCH")
        {
            WiringObjects = netExporter.ExportWiringObjects(schDocument, document),
            Parts = componentExporter.ExportParts(schDocument, document),
            DrawingObjects = ExportDrawingObjects(schDocument, designReviewFontManager, schematicFrame, isProjectCompiled),
            SheetSymbols = ExportSheetSymbols(schematicGraphicExporter, schDocument),
            DirectiveObjects = new DirectiveObjectsExporter().ExportDirectiveObjects(schDocument, NextRenderOrder, designReviewFontManager),
            SchematicFrame = schematicFrame,
        };
    }

    /// <summary>
    /// Reads the sheet size, margin and zone counts from either the custom sheet settings or the
    /// standard ones. It then wraps them, with the sheet's display options, into a frame whose
    /// bounding box runs from the origin to the sheet size.
    /// </summary>
    public SchematicFrame CreateSchematicFrame(ISch_Document schDocument, TextStyle textStyle)
    {
        int sizeX;
        int sizeY;
        int sizeMargin;
        int sizeZonesX;
        int sizeZonesY;

        if (schDocument.GetState_UseCustomSheet())
        {
            sizeX = schDocument.GetState_CustomX();
            sizeY = schDocument.GetState_CustomY();
            sizeMargin = schDocument.GetState_CustomMarginWidth();
            sizeZonesX = schDocument.GetState_CustomXZones();
            sizeZonesY = schDocument.GetState_CustomYZones();

            // For a custom sheet in landscape orientation, width and height and the zone counts
            // are swapped. For example, custom X 1000 and Y 800 become sizeX 800 and sizeY 1000.
            // Standard sheet values are used as reported.
            if (TSheetOrientation.eLandscape.Equals(
                    ISch_DocumentHelper.GetState_WorkspaceOrientation(schDocument)))
            {
                (sizeX, sizeY) = (sizeY, sizeX);
                (sizeZonesX, sizeZonesY) = (sizeZonesY, sizeZonesX);
            }
        }
        else
        {
            sizeX = schDocument.GetState_SheetSizeX();
            sizeY = schDocument.GetState_SheetSizeY();
            sizeMargin = schDocument.GetState_SheetMarginWidth();
            sizeZonesX = schDocument.GetState_SheetZonesX();
            sizeZonesY = schDocument.GetState_SheetZonesY();
        }

        // RenderOrder int.MaxValue places the frame above every value the counter produces. Date
        // is the export-time short date in the current culture, and FilePath keeps only the file
        // name of the document.
        return new SchematicFrame
        {
            BoundingBox = new BoundingBox
            {
                X1 = 0,
                Y1 = 0,
                X2 = sizeX,
                Y2 = sizeY
            },
            RenderOrder = int.MaxValue,
            Id = IdUtils.GenerateId(),
            UniqueId = null,
            IdentifierString = schDocument.GetState_IdentifierString(),
            IsReferenceZoneEnabled = schDocument.GetState_ReferenceZonesOn(),
            SheetSizeX = sizeX,
            SheetSizeY = sizeY,
            SheetZoneX = sizeZonesX,
            SheetZoneY = sizeZonesY,
            AscendingOrder = true,
            MarginWidth = sizeMargin,
            SheetSize = ISch_DocumentHelper.GetState_SheetStyle(schDocument).ToString(),
            IsTemplateVisible = schDocument.GetState_ShowTemplateGraphics(),
            TemplateFileName = schDocument.GetState_TemplateFileName(),
            TitleBlockOn = schDocument.GetState_TitleBlockOn(),
            BorderType = ISch_DocumentHelper.GetState_DocumentBorderStyle(schDocument).ToString(),
            Date = DateTime.Now.ToShortDateString(),
            FilePath = Path.GetFileName(schDocument.GetState_DocumentName()),
            TextStyle = textStyle,
            Style = SchematicGraphicalObjectExporter.ParseStyle(schDocument, schDocument.GetState_BorderOn(), TSize.eSmall.ToString()),
        };
    }

    /// <summary>
    /// Subtracts two and returns the new value. With the counter at 1000000, the first call returns
    /// 999998 and the next returns 999996. The method is passed as a delegate so every exporter
    /// shares this one sequence.
    /// </summary>
    public int NextRenderOrder()
    {
        return renderOrder -= 2;
    }

    /// <summary>
    /// Collects one SheetSymbol for each sheet symbol the iterator yields, in iterator order, then
    /// destroys the iterator.
    /// </summary>
    public List<SheetSymbol> ExportSheetSymbols(SchematicGraphicExporter schematicGraphicExporter, ISch_Document schDocument)
    {
        List<SheetSymbol> sheetSymbols = new List<SheetSymbol>();
        ISch_Iterator schIterator = SCH_BasicContainerHelper.SchIterator_Create(schDocument);
        TObjectSet iteratorFilter = new TObjectSet
        {
            TObjectId.eSheetSymbol
        };
        SCH_IteratorHelper.AddFilter_ObjectSet(schIterator, iteratorFilter);

        ISch_BasicContainer container = SCH_IteratorHelper.FirstSchObject(schIterator);

        while (container != null)
        {
            ISch_SheetSymbol sheetSymbol = container as ISch_SheetSymbol;

            sheetSymbols.Add(schematicGraphicExporter.SheetSymbolGraphics(sheetSymbol));

            container = SCH_IteratorHelper.NextSchObject(schIterator);
        }

        SCH_BasicContainerHelper.SchIterator_Destroy(schDocument, ref schIterator);
        return sheetSymbols;
    }

    /// <summary>
    /// Walks graphical objects of the listed kinds but exports only those whose parent container is
    /// a border or template text. Results from a template-text parent go into the frame's
    /// DrawingObjects list. Results from a border parent are returned.
    /// </summary>
    public List<DrawingObject> ExportDrawingObjects(
        ISch_Document schDocument,
        DesignReviewFontManager fontManager,
        SchematicFrame schematicFrame,
        bool isDocumentCompiled)
    {
        List<DrawingObject> drawingObjects = new List<DrawingObject>();
        ISch_Iterator schIterator = SCH_BasicContainerHelper.SchIterator_Create(schDocument);

        // With no iterator there is nothing to walk or destroy, so an empty list is returned.
        if (schIterator == null)
        {
            return drawingObjects;
        }

        TObjectSet iteratorFilter = new TObjectSet
        {
            TObjectId.eArc,
            TObjectId.eBezier,
            TObjectId.eBoundingRectangle,
            TObjectId.eRectangle,
            TObjectId.ePin,
            TObjectId.ePolygon,
            TObjectId.ePolyline,
            TObjectId.eHarnessConnector,
            TObjectId.eHarnessEntry,
            TObjectId.ePie,
            TObjectId.ePie,
            TObjectId.eText,
            TObjectId.eEllipse,
            TObjectId.eImage,
            TObjectId.eImage,
        };

        // Parameters are included in the walk only for uncompiled documents.
        if (!isDocumentCompiled)
        {
            iteratorFilter.Add(TObjectId.eParameter);
        }

        TObjectSet templateGraphicsFilter = new TObjectSet
        {
            TObjectId.eBorder,
            TObjectId.eTemplateText,
        };

        SCH_IteratorHelper.AddFilter_ObjectSet(schIterator, iteratorFilter);
        DrawingObjectExporter exporter = new DrawingObjectExporter(fontManager);

        // One set is shared by every Process call in this walk, so whatever Process records in it
        // carries over from one object to the next.
        HashSet<string> names = new HashSet<string>();

        // Because of the as cast, either the end of iteration or an object that is not an
        // ISch_GraphicalObject ends the loop.
        ISch_GraphicalObject graphicalObject =
            SCH_IteratorHelper.FirstSchObject(schIterator) as ISch_GraphicalObject;

        while (graphicalObject != null)
        {
            ISch_BasicContainer container = SCH_BasicContainerHelper.GetState_SchBasicContainer(graphicalObject);

            if (templateGraphicsFilter.Contains(SCH_BasicContainerHelper.GetState_ObjectId(container)))
            {
                // Each callback invocation takes a fresh render order and a new GUID id.
                exporter.Process(graphicalObject, names, (graphic) =>
                {
                    DrawingObject drawingObject = new DrawingObject()
                    {
                        Id = Guid.NewGuid().ToString(),
                        UniqueId = graphicalObject.GetState_UniqueId(),
                        IdentifierString = graphicalObject.GetState_IdentifierString(),
                        Graphic = graphic,
                        BoundingBox = SchematicGraphicalObjectExporter.BoundingBoxGraphic(graphicalObject),
                        RenderOrder = NextRenderOrder()
                    };

                    if (TObjectId.eTemplateText.Equals(SCH_BasicContainerHelper.GetState_ObjectId(container)))
                    {
                        // Text inside template text gets render order 1, which places it below
                        // every counter value and below the frame's int.MaxValue.
                        if (TObjectId.eText.Equals(SCH_BasicContainerHelper.GetState_ObjectId(graphicalObject)))
                        {
                            drawingObject.RenderOrder = 1;
                        }

                        schematicFrame.DrawingObjects.Add(drawingObject);
                    }
                    else
                    {
                        drawingObjects.Add(drawingObject);
                    }
                });
            }

            graphicalObject = SCH_IteratorHelper.NextSchObject(schIterator) as ISch_GraphicalObject;
        }

        // The iterator is released only after the whole walk, since the loop reads from it until
        // it returns null.
        SCH_BasicContainerHelper.SchIterator_Destroy(schDocument, ref schIterator);

        return drawingObjects;
    }
}
