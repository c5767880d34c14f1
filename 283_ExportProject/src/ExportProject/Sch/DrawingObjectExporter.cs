/*
 * Turns one schematic object into a graphical DTO and passes it to a callback supplied by the
 * caller. It picks the conversion by the object's type id, and each supported kind goes to its own
 * SchematicGraphicalObjectExporter method. The shared font manager goes only to the conversions
 * that lay out text. A parameter is passed on only when it converts to a non-null result placed
 * away from the origin. Unsupported ids are logged at debug level and produce no callback.
 */
using ExportProject.Sch.Dto.DrawingObjects;
using ExportProject.Utils;
using SCH;

namespace ExportProject.Sch;

public class DrawingObjectExporter(DesignReviewFontManager fontManager)
{
  private readonly DesignReviewFontManager fontManager = fontManager;

  /// <summary>
  /// Calls process at most once per call, with the DTO built for this container, so collecting or
  /// ordering the results is left to the caller. parameterUniqueIds is only handed to the parameter
  /// conversion.
  /// </summary>
  public void Process(ISch_BasicContainer container, HashSet<string> parameterUniqueIds, Action<GraphicalObject> process)
  {
    switch (container.GetState_ObjectId())
    {
      case TObjectId.eArc:
        process(SchematicGraphicalObjectExporter.ArcGraphics(container as ISch_Arc));
        break;
      case TObjectId.eBezier:
        process(SchematicGraphicalObjectExporter.BezierGraphics(container as ISch_Bezier));
        break;
      case TObjectId.eEllipse:
        process(SchematicGraphicalObjectExporter.EllipseGraphics(container as ISch_Ellipse));
        break;
      case TObjectId.eEllipticalArc:
        process(SchematicGraphicalObjectExporter.EllipticalArcGraphics(container as ISch_EllipticalArc));
        break;
      case TObjectId.eHyperlink:
        process(SchematicGraphicalObjectExporter.HyperlinkGraphics(fontManager, container as ISch_Hyperlink));
        break;
      case TObjectId.eImage:
        process(SchematicGraphicalObjectExporter.ImageGraphics(container as ISch_Image));
        break;
      case TObjectId.eParameter:
        Parameter? param = SchematicGraphicalObjectExporter.ParameterGraphics(fontManager, container as ISch_Parameter, parameterUniqueIds);
        // A parameter is dropped when its conversion returns null or when it sits exactly at the
        // origin. For example, X=0,Y=0 is skipped, while X=0,Y=10 or X=5,Y=0 is passed on.
        if (param != null && (param.X != 0 || param.Y != 0)) process(param);
        break;
      // Lead labels and plain labels take the same label conversion, with the third argument set
      // to true.
      case TObjectId.eLeadLabel:
      case TObjectId.eLabel:
        process(SchematicGraphicalObjectExporter.LabelGraphics(fontManager, container as ISch_Label, true));
        break;
      case TObjectId.eLine:
        process(SchematicGraphicalObjectExporter.LineGraphics(container as ISch_Line));
        break;
      case TObjectId.eNote:
        process(SchematicGraphicalObjectExporter.NoteGraphics(container as ISch_Note, fontManager));
        break;
      case TObjectId.ePie:
        process(SchematicGraphicalObjectExporter.PieGraphics(container as ISch_Pie));
        break;
      case TObjectId.ePolygon:
        process(SchematicGraphicalObjectExporter.PolygonGraphics(container as ISch_Polygon));
        break;
      case TObjectId.ePolyline:
        process(SchematicGraphicalObjectExporter.PolylineGraphics(container as ISch_Polyline));
        break;
      case TObjectId.eRectangle:
        process(SchematicGraphicalObjectExporter.RectangleGraphics(container as ISch_Rectangle));
        break;
      case TObjectId.eRoundRectangle:
        process(SchematicGraphicalObjectExporter.RoundRectangleGraphics(container as ISch_RoundRectangle));
        break;
      case TObjectId.eTextFrame:
        process(SchematicGraphicalObjectExporter.TextFrameGraphic(container as ISch_TextFrame, fontManager));
        break;
      case TObjectId.eSymbol:
        // Symbols with a single child graphical object are turned into specialized drawing objects
        process(SchematicGraphicalObjectExporter.SymbolGraphics(container as ISch_Symbol));
        break;
      // Any other object id ends here, and the callback is not called for it.
      default:
        Logger.Debug($"Unsupported object type '{container.GetState_ObjectId()}' during drawing objects export");
        break;
    }
  }
}
