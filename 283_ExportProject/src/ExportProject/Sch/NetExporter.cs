/*
 * Builds wiring-object DTOs for one schematic sheet. NetExporter picks its strategy at
 * construction: compiled projects use CompiledNetExporter and all other projects use
 * UncompiledNetExporter. The compiled path works inside a data-model read bracket and exports
 * harness nets first, then ordinary nets, then free objects such as ports, power objects,
 * junctions and connectors found by iterating the sheet. Segments from bus and harness nets are
 * collected in a shared set, and later nets drop any segment found in it. Each DTO takes its
 * render order from the shared nextRenderOrder delegate at the moment it is built.
 */
using DXP;
using ExportProject.Sch.Dto;
using ExportProject.Sch.Dto.DrawingObjects;
using ExportProject.Sch.Dto.WiringObjects;
using ExportProject.Utils;
using EDP;
using SCH;
using Style = ExportProject.Sch.Dto.Style;


namespace ExportProject.Sch;

public partial class CompiledNetExporter : INetExportStrategy
{
  /// <summary>
  /// Maps net lines back to schematic objects. Every read through it happens between BeginRead and
  /// EndRead in ExportWiringObjects.
  /// </summary>
  private readonly IUnifiedDataModel dataModel;
  private readonly DesignReviewFontManager fontManager;
  /// <summary>
  /// Counter shared with the other exporters. Each call yields the render order for one DTO, so the
  /// order of calls decides the order of the values.
  /// </summary>
  private readonly Func<int> nextRenderOrder;

  public CompiledNetExporter(IUnifiedDataModel dataModel, DesignReviewFontManager fontManager, Func<int> nextRenderOrder)
  {
    this.dataModel = dataModel;
    this.fontManager = fontManager;
    this.nextRenderOrder = nextRenderOrder;
  }

  /// <summary>
  /// Harness nets must be exported before ordinary nets, because their segments have to be in
  /// harnessBusSegments before the ordinary nets are checked against it. The finally block releases
  /// the read lock even when an export step throws.
  /// </summary>
  List<Dto.WiringObjects.WiringObject> INetExportStrategy.ExportWiringObjects(ISch_Document schDocument, IDocument document)
  {
    dataModel.BeginRead();
    try
    {
      List<Dto.WiringObjects.WiringObject> result = [];
      // Shared by every net exported in this call, so a segment recorded by a bus or harness net
      // is checked against all nets that come after it.
      HashSet<Dto.WiringObjects.Segment> harnessBusSegments = [];
      for (int i = 0; i < document.DM_HarnessNetCount(); i++)
      {
        result.AddRange(ExportHarnessNet(document.DM_HarnessNets(i), harnessBusSegments));
      }

      for (int i = 0; i < document.DM_NetCount(); i++)
      {
        result.AddRange(ExportNet(document.DM_Nets(i), harnessBusSegments));
      }

      result.AddRange(NetExporter.ExportFreeWiringObjects(schDocument, fontManager, nextRenderOrder));
      return result;
    }
    finally
    {
      dataModel.EndRead();
    }
  }

  /// <summary>
  /// A harness net is named after its harness type rather than its net name, and it is flagged as a
  /// harness.
  /// </summary>
  private List<Dto.WiringObjects.WiringObject> ExportHarnessNet(INet net, HashSet<Dto.WiringObjects.Segment> harnessBusSegments)
  {
    return ExportNet(net, net.DM_HarnessType(), true, harnessBusSegments);
  }

  private List<Dto.WiringObjects.WiringObject> ExportNet(INet net, HashSet<Dto.WiringObjects.Segment> harnessBusSegments)
  {
    return ExportNet(net, net.DM_NetName(), false, harnessBusSegments);
  }

  /// <summary>
  /// Collects the pin locations and builds one Net DTO with a fresh GUID id. Its UniqueId comes
  /// from the first wire found on the net. The returned list holds either zero or one net.
  /// </summary>
  private List<Dto.WiringObjects.WiringObject> ExportNet(INet net, string netName, bool isHarness, HashSet<Dto.WiringObjects.Segment> harnessBusSegments)
  {
    List<Dto.WiringObjects.WiringObject> result = [];


    List<PointDto> pinPoints = [];
    for (int i = 0; i < net.DM_PinCount(); i++)
    {
      INetItem pin = net.DM_Pins(i);
      PointDto p = new(){ X = pin.DM_LocationX(), Y = pin.DM_LocationY() };
      pinPoints.Add(p);
    }

    Dto.WiringObjects.Net resultNet = new()
    {
      Id = Guid.NewGuid().ToString(),
      UniqueId = GetUniqueId(net),
      IdentifierString = string.Empty,
      Name = netName,
      Segments = ExportSegments(net, harnessBusSegments, out bool filtered),
      NetLabels = ExportNetLabels(net),
      IsBus = net.DM_IsBusSection(),
      IsHarness = isHarness,
      RenderOrder = nextRenderOrder(),
      Pins = pinPoints
    };
    // The net is dropped only when at least one of its segments was found in an earlier bus or
    // harness net and no segment is left. A net that had no segments to begin with, such as one
    // with pins only, is still kept. The render order value is already used up by then.
    if (filtered && resultNet.Segments.Count == 0)
    {
      return result;
    }

    result.Add(resultNet);

    // Only bus and harness nets add their segments to the shared set, so segments of ordinary nets
    // never cause later nets to be filtered.
    if (resultNet.IsBus || resultNet.IsHarness)
    {
      resultNet.Segments.ForEach((Dto.WiringObjects.Segment segment) =>
      {
        harnessBusSegments.Add(segment);
      });
    }

    return result;
  }

  /// <summary>
  /// Skips inferred lines, zero-length lines and exact repeats within this net. The repeat check
  /// compares the endpoints in the same order, low point to low point and high point to high point.
  /// The filtered flag tells the caller whether anything was dropped because a bus or harness net
  /// already holds it.
  /// </summary>
  private List<Dto.WiringObjects.Segment> ExportSegments(INet net, HashSet<Dto.WiringObjects.Segment> harnessBusSegments, out bool filtered)
  {
    filtered = false;
    List<Dto.WiringObjects.Segment> result = [];
    for (int i = 0; i < net.DM_LineCount(); i++)
    {
      ILine line = net.DM_Lines(i);
      if (line.DM_IsInferredObject())
      {
        continue;
      }

      if (line.DM_LX() == line.DM_HX() && line.DM_LY() == line.DM_HY())
      {
        continue;
      }

      if (result.Exists((Dto.WiringObjects.Segment seg) => seg.X1 == line.DM_LX() && seg.Y1 == line.DM_LY() && seg.X2 == line.DM_HX() && seg.Y2 == line.DM_HY()))
      {
        continue;
      }

      Dto.WiringObjects.Segment wireSegment = new()
      {
        X1 = line.DM_LX(),
        Y1 = line.DM_LY(),
        X2 = line.DM_HX(),
        Y2 = line.DM_HY(),
      };

      // This is the only path that sets filtered. Lines skipped for other reasons leave the flag
      // unchanged.
      if (harnessBusSegments.Contains(wireSegment))
      {
        filtered = true;
        continue;
      }

      // A line with no matching schematic object is skipped silently, and filtered is not set for
      // it.
      if (!dataModel.SupportsInterface(line.DM_SchHandle(), out object schObject))
      {
        continue;
      }

      if (schObject == null)
      {
        continue;
      }

      ISch_Wire schWire = schObject as ISch_Wire;
      // IsWire is true only for objects whose id is eWire, so other wiring kinds that reach this
      // point get false.
      wireSegment.IsWire = schWire.GetState_ObjectId().Equals(TObjectId.eWire);
      // The colour goes through ConvertEndians. Size is the name of the line-width enum value, not
      // a number, and Solid is always false here.
      wireSegment.Style = new()
      {
        Color = ConvertUtils.ConvertEndians(schWire.GetState_Color()),
        Solid = false,
        Size = schWire.GetState_LineWidth().ToString()
      };
      result.Add(wireSegment);
    }

    return result;
  }

  /// <summary>
  /// Returns the unique id of the first non-inferred line whose schematic object is an ISch_Wire.
  /// Zero-length lines are not excluded here. The result is null when no such wire exists.
  /// </summary>
  private string GetUniqueId(INet net)
  {
    for (int i = 0; i < net.DM_LineCount(); i++)
    {
      ILine line = net.DM_Lines(i);
      if (!line.DM_IsInferredObject() && dataModel.SupportsInterface(line.DM_SchHandle(), out object schObject))
      {
        if (schObject is ISch_Wire wire)
        {
          return wire.GetState_UniqueId();
        }
      }
    }

    return null;
  }

  /// <summary>
  /// Any null result from ExportNetLabel is left out, so the list can be shorter than
  /// DM_NetLabelCount.
  /// </summary>
  private List<Label> ExportNetLabels(INet net)
  {
    List<Label> result = [];
    for (int i = 0; i < net.DM_NetLabelCount(); i++)
    {
      Label label = ExportNetLabel(net.DM_NetLabels(i));
      if (label != null)
      {
        result.Add(label);
      }
    }

    return result;
  }
}

/// <summary>
/// Chooses an export strategy and holds the static helpers used while exporting.
/// CompiledNetExporter calls ExportFreeWiringObjects from here.
/// </summary>
public class NetExporter
{
  private INetExportStrategy exportStrategy;

  /// <summary>
  /// dataModel is used only when projectCompiled is true.
  /// </summary>
  public NetExporter(DesignReviewFontManager fontManager, Func<int> nextRenderOrder, IUnifiedDataModel dataModel, bool projectCompiled)
  {
    if (projectCompiled)
    {
      exportStrategy = new CompiledNetExporter(dataModel, fontManager, nextRenderOrder);
    }
    else
    {
      exportStrategy = new UncompiledNetExporter(fontManager, nextRenderOrder);
    }
  }

  /// <summary>
  /// Walks the container's child objects with a schematic iterator and keeps only the parameter
  /// children, each mapped to a Property with its label. The result is an empty list when there are
  /// no parameters. The iterator is destroyed after the walk.
  /// </summary>
  internal static List<Property> ExportProperties(ISch_BasicContainer basicContainer, DesignReviewFontManager fontManager)
  {
    ISch_Iterator iterator = basicContainer.SchIterator_Create();
    ISch_BasicContainer obj = iterator.FirstSchObject();
    List<Property> properties = [];
    while (obj != null)
    {
      if (obj.GetState_ObjectId().Equals(TObjectId.eParameter) && obj is ISch_Parameter param)
      {
        properties.Add(new()
        {
          Name = param.GetState_Name(),
          Value = param.GetState_Text(),
          ShowName = param.GetState_ShowName(),
          Label = SchematicGraphicalObjectExporter.LabelGraphics(fontManager, param)
        });
      }

      obj = iterator.NextSchObject();
    }


    basicContainer.SchIterator_Destroy(ref iterator);
    return properties;
  }

  /// <summary>
  /// Kind is the name of the power object's style enum value. Whether the net-name label is visible
  /// follows ShowNetName, and the style size is fixed to small.
  /// </summary>
  internal static PowerObject ExportPowerObject(ISch_PowerObject powerObject, DesignReviewFontManager fontManager, Func<int> nextRenderOrder)
  {
    return new()
    {
      Id = IdUtils.GenerateId(),
      UniqueId = powerObject.GetState_UniqueId(),
      IdentifierString = powerObject.GetState_IdentifierString(),
      BoundingBox = SchematicGraphicalObjectExporter.BoundingBoxGraphic(powerObject),
      Kind = powerObject.GetState_Style().ToString(),
      IsNetNameVisible = powerObject.GetState_ShowNetName(),
      NetName = SchematicGraphicalObjectExporter.LabelGraphics(fontManager, powerObject, powerObject.GetState_ShowNetName()),
      Style = SchematicGraphicalObjectExporter.ParseStyle(powerObject, false, TSize.eSmall.ToString()),
      RenderOrder = nextRenderOrder(),
    };
  }

  internal static Dto.WiringObjects.Port CreatePort(ISch_Port port, DesignReviewFontManager fontManager, Func<int> nextRenderOrder)
  {
    // Text style comes from the font override for the port's font id, with the port's text colour.
    DesignReviewFontManager.Font font = fontManager.GetFontOverride(port.GetState_FontId());
    Text portText = new()
    {
      Alignment = port.GetState_Alignment().ToString(),
      Style = DesignReviewFontManager.TextStyle(font, color: ConvertUtils.ConvertEndians(port.GetState_TextColor())),
      Value = port.GetState_Name()
    };

    // Stays an empty string for ports that are not IHarnessTypeHolder. For a holder, the harness
    // type is taken as returned, even if it is null.
    string? harnessType = string.Empty;
    bool isHarnessObject = false;
    if (port is IHarnessTypeHolder holder)
    {
      harnessType = holder.GetState_HarnessType();
      // A port counts as a harness object when its flag is set or when it has any non-null harness
      // type.
      isHarnessObject = holder.GetState_IsHarnessObject() || holder.GetState_HarnessType() != null;
    }

    Style portStyle = SchematicGraphicalObjectExporter.ParseStyle(port, true, port.GetState_BorderWidth().ToString());
    // Only harness ports have their fill colour replaced by the harness colour. Other ports keep
    // the area colour from ParseStyle.
    if (isHarnessObject)
    {
      portStyle.AreaColor = ConvertUtils.ConvertEndians(port.GetState_HarnessColor());
    }

    return new()
    {
      Id = IdUtils.GenerateId(),
      UniqueId = port.GetState_UniqueId(),
      IdentifierString = port.GetState_IdentifierString(),
      BoundingBox = SchematicGraphicalObjectExporter.BoundingBoxGraphic(port),
      Style = portStyle,
      NetName = portText,
      HarnessType = harnessType,
      Orientation = port.GetState_Style().ToString(),
      ConnectedEnd = port.GetState_ConnectedEnd().ToString(),
      IoType = port.GetState_IOType().ToString(),
      Properties = ExportProperties(port, fontManager),
      IsHarnessObject = isHarnessObject,
      RenderOrder = nextRenderOrder()
    };
  }

  /// <summary>
  /// Works in two passes. The first pass exports bus entries, cross-sheet connectors, junctions,
  /// ports and power objects directly, and holds harness connectors in a dictionary keyed by
  /// location. The second pass attaches each harness entry to its owning connector through that
  /// key. Connectors are appended last, so they come after all other free objects in the list,
  /// although their render orders were assigned in the first pass.
  /// </summary>
  internal static List<Dto.WiringObjects.WiringObject> ExportFreeWiringObjects(ISch_Document schDocument, DesignReviewFontManager fontManager, Func<int> nextRenderOrder)
  {
    List<Dto.WiringObjects.WiringObject> result = [];

    ISch_Iterator iterator = schDocument.SchIterator_Create();
    // When no iterator can be created, the result is an empty list.
    if (iterator == null)
    {
      return result;
    }

    TObjectSet set = [TObjectId.eBusEntry, TObjectId.eCrossSheetConnector, TObjectId.eHarnessConnector, TObjectId.ePort, TObjectId.ePowerObject, TObjectId.eJunction];
    iterator.AddFilter_ObjectSet(set);
    // The key is the location's X and Y joined by a comma. For example, a connector at (100, 200)
    // is stored under "100,200".
    Dictionary<string, Dto.WiringObjects.HarnessConnector> harnessConnectorByLocation = [];
    ISch_GraphicalObject obj = iterator.FirstSchObject() as ISch_GraphicalObject;
    while (obj != null)
    {
      if (obj.GetState_ObjectId() == TObjectId.eBusEntry)
      {
        result.Add(new Dto.WiringObjects.BusEntry()
        {
          Id = Guid.NewGuid().ToString(),
          UniqueId = obj.GetState_UniqueId(),
          IdentifierString = obj.GetState_IdentifierString(),
          BoundingBox = SchematicGraphicalObjectExporter.BoundingBoxGraphic(obj),
          Segment = ExportBusEntry(obj as ISch_BusEntry),
          RenderOrder = nextRenderOrder(),
        });
      }
      else if (obj.GetState_ObjectId() == TObjectId.eCrossSheetConnector)
      {
        // The connector's single colour is used for both the outline and the fill.
        ISch_CrossSheetConnector connector = obj as ISch_CrossSheetConnector;
        Style style = new()
        {
          Color = ConvertUtils.ConvertEndians(connector.GetState_Color()),
          AreaColor = ConvertUtils.ConvertEndians(connector.GetState_Color()),
          Size = TSize.eSmall.ToString()
        };

        result.Add(new Dto.WiringObjects.CrossSheetConnector()
        {
          Id = IdUtils.GenerateId(),
          UniqueId = connector.GetState_UniqueId(),
          IdentifierString = connector.GetState_IdentifierString(),
          X = connector.GetState_Location().X,
          Y = connector.GetState_Location().Y,
          Orientation = connector.GetState_Orientation().ToString(),
          BoundingBox = SchematicGraphicalObjectExporter.BoundingBoxGraphic(connector),
          Style = style,
          NetName = SchematicGraphicalObjectExporter.LabelGraphics(fontManager, connector, true, true),
          StyleRight = connector.GetCrossSheetConnectorStyle() == TCrossSheetConnectorStyle.eCrossSheetConnectorRight,
          RenderOrder = nextRenderOrder(),
        });
      }
      else if (obj.GetState_ObjectId() == TObjectId.eJunction)
      {
        ISch_Junction junction = obj as ISch_Junction;
        // Unlike the other free objects, a junction DTO gets no UniqueId.
        result.Add(new Dto.WiringObjects.ManualJunction()
        {
          Id = Guid.NewGuid().ToString(),
          IdentifierString = junction.GetState_IdentifierString(),
          IsLocked = junction.GetState_Locked(),
          X = junction.GetState_Location().X,
          Y = junction.GetState_Location().Y,
          BoundingBox = SchematicGraphicalObjectExporter.BoundingBoxGraphic(obj),
          RenderOrder = nextRenderOrder(),
          Style = SchematicGraphicalObjectExporter.ParseStyle(junction, true, junction.GetState_Size().ToString())
        });
      }
      else if (obj.GetState_ObjectId() == TObjectId.eHarnessConnector)
      {
        ISch_HarnessConnector connector = obj as ISch_HarnessConnector;
        ISch_HarnessConnectorType connectorType = connector.GetState_SchHarnessConnectorType();
        Dto.WiringObjects.HarnessConnector harnessConnector = new Dto.WiringObjects.HarnessConnector()
        {
          Id = Guid.NewGuid().ToString(),
          ConnectorType = SchematicGraphicalObjectExporter.LabelGraphics(fontManager, connectorType),
          IdentifierString = connector.GetState_IdentifierString(),
          X = connector.GetState_Location().X,
          Y = connector.GetState_Location().Y,
          MasterEntryX = connector.GetState_MasterEntryLocation().X,
          MasterEntryY = connector.GetState_MasterEntryLocation().Y,
          XSize = connector.GetState_XSize(),
          YSize = connector.GetState_YSize(),
          BoundingBox = SchematicGraphicalObjectExporter.BoundingBoxGraphic(connector),
          Style = SchematicGraphicalObjectExporter.ParseStyle(connector, true, connector.GetState_LineWidth().ToString()),
          RenderOrder = nextRenderOrder(),
        };
        // The key is X and Y joined by a comma. Add throws if two connectors produce the same key.
        harnessConnectorByLocation.Add(connector.GetState_Location().X.ToString() + "," + connector.GetState_Location().Y.ToString(), harnessConnector);
      }
      else if (obj.GetState_ObjectId() == TObjectId.ePort)
      {
        ISch_Port port = (ISch_Port)obj;
        result.Add(CreatePort(port, fontManager, nextRenderOrder));
      }
      else if (obj.GetState_ObjectId() == TObjectId.ePowerObject)
      {
        ISch_PowerObject powerObject = obj as ISch_PowerObject;
        result.Add(ExportPowerObject(powerObject, fontManager, nextRenderOrder));
      }
      else
      {
        // The filter limits which kinds arrive here, so this branch only logs ids that fall
        // outside it. Nothing is thrown, and the loop goes on.
        Logger.Error(new InvalidOperationException($"Unsupported object type '{obj.GetState_ObjectId()}' during free wiring objects export"), null);
      }

      obj = iterator.NextSchObject() as ISch_GraphicalObject;
    }

    // A second iterator, limited to harness entries, runs only after every connector is in the
    // dictionary. This way each entry finds its owner whatever the document order.
    iterator = schDocument.SchIterator_Create();
    if (iterator == null)
    {
      return result;
    }

    set = [TObjectId.eHarnessEntry];
    iterator.AddFilter_ObjectSet(set);
    for (obj = iterator.FirstSchObject() as ISch_GraphicalObject; obj != null; obj = iterator.NextSchObject() as ISch_GraphicalObject)
    {
      if (!(obj is ISch_HarnessEntry entry))
      {
        continue;
      }

      // Rebuilds the key from the owner connector's location in the same "X,Y" form. An entry
      // whose owner was not recorded is skipped.
      rt_basic.TLocation location = entry.GetState_SchOwnerHarnessConnector().GetState_Location();
      if (!harnessConnectorByLocation.TryGetValue(location.X.ToString() + "," + location.Y.ToString(), out Dto.WiringObjects.HarnessConnector connector))
      {
        continue;
      }

      // Only the colour comes from the entry. Font name, size and flags are fixed values.
      connector.HarnessEntries.Add(new()
      {
        Id = Guid.NewGuid().ToString(),
        Text = entry.GetState_Text(),
        Style = SchematicGraphicalObjectExporter.ParseStyle(entry, true, TSize.sz_Smallest.ToString()),
        TextStyle = new()
        {
          Color = ConvertUtils.ConvertEndians(entry.GetState_TextColor()),
          Bold = false,
          FontName = "Times New Roman",
          FontSize = 10,
          Italic = false,
          StrikeOut = false,
          Underline = false,
        },
        X = entry.GetState_Location().X,
        Y = entry.GetState_Location().Y,
        IdentifierString = entry.GetState_IdentifierString(),
        Side = entry.GetState_Side().ToString(),
        BoundingBox = SchematicGraphicalObjectExporter.BoundingBoxGraphic(entry),
        RenderOrder = nextRenderOrder(),
        UniqueId = entry.GetState_UniqueId()
      });
    }

    schDocument.SchIterator_Destroy(ref iterator);

    // Appended in the dictionary's enumeration order, after everything the first pass added.
    foreach (Dto.WiringObjects.HarnessConnector harnessConnector in harnessConnectorByLocation.Values)
    {
      result.Add(harnessConnector);
    }

    return result;
  }

  /// <summary>
  /// The segment runs from the entry's location to its corner, with a style sized by its line
  /// width.
  /// </summary>
  private static Dto.WiringObjects.Segment ExportBusEntry(ISch_Line busEntry)
  {
    rt_basic.TLocation location = busEntry.GetState_Location();
    rt_basic.TLocation corner = busEntry.GetState_Corner();
    Style style = SchematicGraphicalObjectExporter.ParseStyle(busEntry, false, busEntry.GetState_LineWidth().ToString());
    return new()
    {
      X1 = location.X,
      Y1 = location.Y,
      X2 = corner.X,
      Y2 = corner.Y,
      Style= style
    };
  }

  /// <summary>
  /// Hands the work to whichever strategy the constructor chose.
  /// </summary>
  public List<Dto.WiringObjects.WiringObject> ExportWiringObjects(ISch_Document schDocument, IDocument document)
  {
    return exportStrategy.ExportWiringObjects(schDocument, document);
  }
}
