using System;
using System.Collections.Generic;
using Melnotro.Importers.Allegro.AlgFile;
using Melnotro.Importers.Allegro.FileConverter;
using RT_Importer;
using static Melnotro.Importers.Allegro.AllegroFile.AllegroFile;

namespace Melnotro.Importers.Allegro.AllegroFile;

/// <summary>
/// The reader of an Allegro design that the PCB and library importers use (Load, AllegroPcbFileBase):
/// the design is first had as extract text (.alg), converted from the binary file when needed
/// (AlgFileManager), and then parsed into the design's views. The extract is a run of sections, each
/// an "A!" line naming its fields, a "J!" line and "S!" data lines (DataLineDictionary); a section is
/// known by its fields, as the exporters (FileReader/Exporter) write them. Written from its callers;
/// it reads the board, layer, connectivity and pad stack sections and the geometry section (lines,
/// arcs, rectangles, texts of the board by their CONNECT/NOTCONNECT/SHAPE/VOID/POLYGON kinds, the
/// layer shapes of vias and of pins of no component) and the symbol sections (the footprints' objects,
/// pins and property texts by reference designator, the placed instances).
/// </summary>
public static class AllegroReader
{
  public class TAllegroReader : IDisposable
  {
    private readonly string fFilePath;
    private readonly IHandler_Status fStatusHandler;
    private readonly AlgFileManager fFileManager;
    private AllegroAlgFile fAlgFile;

    public TAllegroReader(string aFilePath, IHandler_Status aStatusHandler, ILogSection aLogSection)
    {
      fFilePath = aFilePath;
      fStatusHandler = aStatusHandler;
      FLogSection = aLogSection;
      fFileManager = new AlgFileManager(aFilePath, aStatusHandler, aLogSection);
    }

    /// <summary>The section that load messages go to; set by the importer before parsing.</summary>
    public ILogSection FLogSection { get; set; }

    public TAllegroFormat AlgFormat { get; set; }

    /// <summary>
    /// Gets the design as extract text: converted from the binary file when aConvert is set, else
    /// the file itself is the extract. False when no extract could be had (a declined warning, a
    /// failed conversion).
    /// </summary>
    public bool ReadSourceFile(bool aDoPackageGeometry, bool aConvert, string aFileVersion, string aExtractaVersion, bool aSkipWarning)
    {
      fAlgFile?.Dispose();
      fAlgFile = fFileManager.ConvertFile(aConvert, aDoPackageGeometry, aFileVersion, aExtractaVersion, aSkipWarning);
      return fAlgFile != null;
    }

    /// <summary>
    /// Parses the extract into the design. Without aReadObjects (the analysis before an import)
    /// only the board and its layers are read. False when nothing was read or no layer was found.
    /// </summary>
    public bool ParseInputFile(TAllegroDesign aDesign, bool aReadObjects)
    {
      if (fAlgFile == null)
        return false;

      string[] keys = null;
      var section = Section.None;
      var readAny = false;
      while (!fAlgFile.IsEof())
      {
        var line = fAlgFile.GetNextLine();
        if (line.StartsWith("A!", StringComparison.Ordinal))
        {
          keys = line.Split(new[] { '!' }, StringSplitOptions.None);
          section = SectionOf(keys);
          continue;
        }

        if (section == Section.None || keys == null || (!aReadObjects && section > Section.Layers))
          continue;
        if (!DataLineDictionary.TryParse(line, keys, out var data))
          continue;

        readAny = true;
        switch (section)
        {
          case Section.Board:
            ReadBoard(aDesign, data);
            break;
          case Section.Layers:
            ReadLayer(aDesign, data);
            break;
          case Section.Connectivity:
            ReadNetNode(aDesign, data);
            break;
          case Section.PadStacks:
            ReadPadStackLayer(aDesign, data);
            break;
          case Section.Geometry:
            ReadGeometry(aDesign, data);
            break;
          case Section.SymbolDefinitions:
            ReadSymbolDefinition(aDesign, data);
            break;
          case Section.SymbolInstances:
            ReadSymbolInstance(aDesign, data);
            break;
        }
      }

      if (!readAny)
      {
        FLogSection?.AddLogText(TLogTextType.eLogTextType_Error, string.Format("No Allegro data read from {0}", fFilePath));
        return false;
      }

      aDesign.AlgFormat = AlgFormat;
      if (aReadObjects)
      {
        aDesign.GeometryView.RemoveDuplicateShapes(aDesign.LayerStackView);
      }
      aDesign.GatherLayers(new HashSet<string>(StringComparer.OrdinalIgnoreCase));
      return aDesign.AreLayersLoaded();
    }

    /// <summary>
    /// Converted files are kept by the conversion until asked to go (aDelete).
    /// </summary>
    public void CleanTemporaryFiles(bool aDelete)
    {
      if (aDelete)
        fFileManager.CleanTemporaryFiles();
    }

    public void Dispose()
    {
      fAlgFile?.Dispose();
      fAlgFile = null;
    }

    private enum Section
    {
      None,
      Board,
      Layers,
      Connectivity,
      PadStacks,
      Geometry,
      SymbolDefinitions,
      SymbolInstances,
    }

    /// <summary>
    /// The section of a field list ("A", then the field names): by its first field, the geometry
    /// one being the CLASS list that holds VIA_X but no SYM_NAME.
    /// </summary>
    private static Section SectionOf(string[] keys)
    {
      var first = keys.Length > 1 ? keys[1] : "";
      if (first == "BOARD_NAME")
        return Section.Board;
      if (first == "LAYER_SORT")
        return Section.Layers;
      if (first == "NET_NAME_SORT")
        return Section.Connectivity;
      if (first == "PAD_NAME")
        return Section.PadStacks;
      if (first == "CLASS" && Array.IndexOf(keys, "VIA_X") > 0 && Array.IndexOf(keys, "SYM_NAME") < 0)
        return Section.Geometry;
      if (first == "SYM_NAME" && Array.IndexOf(keys, "CLASS") > 0)
        return Section.SymbolDefinitions;
      if (first == "SYM_TYPE" && Array.IndexOf(keys, "SYM_X") > 0)
        return Section.SymbolInstances;
      return Section.None;
    }

    private static string Field(DataLineDictionary data, string key)
    {
      return data.TryGetValue(key, out var value) ? value : "";
    }

    private static void ReadBoard(TAllegroDesign aDesign, DataLineDictionary data)
    {
      // The units come first: every later value is converted in them.
      aDesign.BoardView.SetUserUnits(Field(data, "BOARD_UNITS"));
      aDesign.BoardView.Name = Field(data, "BOARD_NAME");
      aDesign.BoardView.SetBoardThickness(Field(data, "BOARD_THICKNESS"));
    }

    /// <summary>
    /// A conductor is a plane when it is used as an embedded plane, else a signal layer; any other
    /// row is a dielectric of the stackup.
    /// </summary>
    private static void ReadLayer(TAllegroDesign aDesign, DataLineDictionary data)
    {
      var layer = new TAllegroLayer();
      layer.SetLayerName(Field(data, "LAYER_SUBCLASS"));
      layer.SetArtWork(Field(data, "LAYER_ARTWORK"));
      layer.SetLayerUse(Field(data, "LAYER_USE"));
      var isConductor = DXP.StringUtils.SameText(Field(data, "LAYER_CONDUCTOR"), "YES");
      layer.SetIsConductor(isConductor);
      layer.DielectricConstant = Field(data, "LAYER_DIELECTRIC_CONSTANT");
      layer.ElectricalConductivity = Field(data, "LAYER_ELECTRICAL_CONDUCTIVITY");
      layer.Material = Field(data, "LAYER_MATERIAL");
      layer.ThermalConductivity = Field(data, "LAYER_THERMAL_CONDUCTIVITY");
      layer.SetThickness(Field(data, "LAYER_THICKNESS"));
      if (isConductor)
      {
        layer.SetCopperThickness(Field(data, "LAYER_THICKNESS"));
        layer.SetType(layer.LayerUse == TAllegroLayerUse.eUseEmbeddedPlane ? TLayerType.ePlane : TLayerType.eSignal);
      }
      else
      {
        layer.SetType(TLayerType.eAllegroLayerTypeDielectricLayer);
      }
      aDesign.LayerStackView.AddLayer(layer);
    }

    /// <summary>
    /// One pin of a net: the net is made on its first node.
    /// </summary>
    private static void ReadNetNode(TAllegroDesign aDesign, DataLineDictionary data)
    {
      var netName = Field(data, "NET_NAME");
      if (netName.Length == 0)
        return;
      var net = aDesign.ConnectivityView.GetNetByName(netName);
      if (net == null)
      {
        net = new TAllegroNet { Name = netName };
        aDesign.ConnectivityView.AddNet(net);
      }
      var refdes = Field(data, "REFDES");
      if (refdes.Length > 0)
      {
        net.AddNode(new TAllegroNetNode { Refdes = refdes, PinNumber = Field(data, "PIN_NUMBER"), PinName = Field(data, "PIN_NAME") });
      }
    }

    /// <summary>
    /// A line, arc, rectangle or text of the board, or a layer shape of a via or of a pin of no
    /// component; its class, layer (subclass), record tag, net and kind (GRAPHIC_DATA_10) as written.
    /// </summary>
    private static void ReadGeometry(TAllegroDesign aDesign, DataLineDictionary data)
    {
      if (Field(data, "PIN_NUMBER").Length > 0 || Field(data, "VIA_X").Length > 0)
      {
        ReadPinViaLayer(aDesign, data);
        return;
      }

      var obj = GraphicObject(data, false);
      if (obj == null)
        return;
      aDesign.GeometryView.AddObj(obj);
    }

    /// <summary>
    /// The line, arc, rectangle or text of a record, of its class, layer, net, record tag and kind
    /// (GRAPHIC_DATA_10); a text of a component property (reference designator, device type, value)
    /// as an attribute keyed by its class when asked; null for any other graphic.
    /// </summary>
    private static TAllegroObj GraphicObject(DataLineDictionary data, bool aPropertyTexts)
    {
      TAllegroObj obj;
      switch (Field(data, "GRAPHIC_DATA_NAME").ToUpperInvariant())
      {
        case "LINE":
        {
          var line = new TAllegroLine();
          line.SetStartPt(Field(data, "GRAPHIC_DATA_1"), Field(data, "GRAPHIC_DATA_2"));
          line.SetEndPt(Field(data, "GRAPHIC_DATA_3"), Field(data, "GRAPHIC_DATA_4"));
          line.SetWidth(Field(data, "GRAPHIC_DATA_5"));
          line.SetType(Field(data, "GRAPHIC_DATA_10"));
          obj = line;
          break;
        }
        case "ARC":
        {
          var arc = new TAllegroArc();
          arc.SetStartPt(Field(data, "GRAPHIC_DATA_1"), Field(data, "GRAPHIC_DATA_2"));
          arc.SetEndPt(Field(data, "GRAPHIC_DATA_3"), Field(data, "GRAPHIC_DATA_4"));
          arc.SetCenterPt(Field(data, "GRAPHIC_DATA_5"), Field(data, "GRAPHIC_DATA_6"));
          arc.SetRadius(Field(data, "GRAPHIC_DATA_7"));
          arc.SetWidth(Field(data, "GRAPHIC_DATA_8"));
          arc.SetDirection(Field(data, "GRAPHIC_DATA_9"));
          arc.SetType(Field(data, "GRAPHIC_DATA_10"));
          obj = arc;
          break;
        }
        case "RECTANGLE":
        {
          var shape = new TAllegroObjShape { Shape = "RECTANGLE" };
          shape.SetGraphicData(Field(data, "GRAPHIC_DATA_1"), Field(data, "GRAPHIC_DATA_2"), Field(data, "GRAPHIC_DATA_3"), Field(data, "GRAPHIC_DATA_4"));
          shape.SetFilledFlag(Field(data, "GRAPHIC_DATA_5"));
          obj = shape;
          break;
        }
        case "TEXT":
        {
          var text = aPropertyTexts && Array.IndexOf(PropertyTextClasses, Field(data, "CLASS").ToUpperInvariant()) >= 0
            ? new TAllegroAttribute { Keyword = Field(data, "CLASS") }
            : new TAllegroText();
          text.SetLocation(Field(data, "GRAPHIC_DATA_1"), Field(data, "GRAPHIC_DATA_2"));
          text.SetRotation(Field(data, "GRAPHIC_DATA_3"));
          text.SetMirror(Field(data, "GRAPHIC_DATA_4"));
          text.SetJustification(Field(data, "GRAPHIC_DATA_5"));
          text.SetFontFields(Field(data, "GRAPHIC_DATA_6"));
          text.Value = data.TryGetOriginalValue("GRAPHIC_DATA_7", out var value) ? value : "";
          obj = text;
          break;
        }
        default:
          return null;
      }

      SetObjectFields(obj, data);
      return obj;
    }

    private static readonly string[] PropertyTextClasses = { "REF DES", "DEVICE TYPE", "COMPONENT VALUE" };

    private static void SetObjectFields(TAllegroObj obj, DataLineDictionary data)
    {
      obj.AllegroClass = Field(data, "CLASS");
      obj.LayerName = Field(data, "SUBCLASS");
      obj.NetName = Field(data, "NET_NAME");
      obj.GraphicDataName = Field(data, "GRAPHIC_DATA_NAME");
      obj.SetRecordTag(Field(data, "RECORD_TAG"));
    }

    /// <summary>
    /// A record of a footprint placed as a component (by its reference designator): a pin's layer
    /// shape (a pad figure with its position and size, or a line or arc of its outline, as a pin
    /// shape), a property text as an attribute, else one of its objects.
    /// </summary>
    private static void ReadSymbolDefinition(TAllegroDesign aDesign, DataLineDictionary data)
    {
      var refdes = Field(data, "REFDES");
      if (refdes.Length == 0)
        return;
      var definition = aDesign.SymbolsView.GetOrCreateSymbolDefByRefdes(refdes);
      definition.SymbolType = Field(data, "SYM_TYPE");
      definition.FootPrint = Field(data, "SYM_NAME");

      var pinNumber = Field(data, "PIN_NUMBER");
      if (pinNumber.Length > 0)
      {
        var dataName = Field(data, "GRAPHIC_DATA_NAME").ToUpperInvariant();
        TAllegroObj shape;
        if (dataName == "LINE" || dataName == "ARC")
        {
          shape = GraphicObject(data, false);
        }
        else
        {
          var figure = new TAllegroObjShape { Shape = Field(data, "GRAPHIC_DATA_NAME") };
          figure.SetGraphicData(Field(data, "GRAPHIC_DATA_1"), Field(data, "GRAPHIC_DATA_2"), Field(data, "GRAPHIC_DATA_3"), Field(data, "GRAPHIC_DATA_4"));
          SetObjectFields(figure, data);
          shape = figure;
        }
        shape.SetType("Pin");
        definition.AddPin(pinNumber, Field(data, "PIN_NAME"), Field(data, "PIN_X"), Field(data, "PIN_Y"),
          Field(data, "PAD_STACK_NAME"), Field(data, "PAD_SHAPE_NAME"), Field(data, "PIN_TYPE"), shape);
        return;
      }

      var obj = GraphicObject(data, true);
      if (obj is TAllegroAttribute attribute)
        definition.AddAttr(attribute);
      else if (obj != null)
        definition.AddObj(obj);
    }

    /// <summary>
    /// A placed footprint: its name, reference designator, location, centre, rotation and mirror,
    /// library and kind (mechanical and format symbols told apart from packages).
    /// </summary>
    private static void ReadSymbolInstance(TAllegroDesign aDesign, DataLineDictionary data)
    {
      var instance = new TAllegroSymbolInst
      {
        Name = Field(data, "SYM_NAME"),
        Refdes = Field(data, "REFDES"),
        SymbolLibrary = Field(data, "SYM_LIBRARY_PATH"),
        IsMechanical = DXP.StringUtils.SameText(Field(data, "SYM_TYPE"), "MECHANICAL"),
        IsFormat = DXP.StringUtils.SameText(Field(data, "SYM_TYPE"), "FORMAT"),
      };
      instance.SetLocation(Field(data, "SYM_X"), Field(data, "SYM_Y"));
      instance.SetCenterLocation(Field(data, "SYM_CENTER_X"), Field(data, "SYM_CENTER_Y"));
      instance.SetRotation(Field(data, "SYM_ROTATE"));
      instance.SetMirrorFlag(Field(data, "SYM_MIRROR"));
      aDesign.SymbolsView.AddSymbolInst(instance);
    }
  
    /// <summary>
    /// One layer of a pad stack: the pad (shape, size, offset), its thermal relief shape and anti
    /// pad on a design or mask layer; the "~DRILL" row gives the hole instead (its size in the first
    /// column, "P" in the seventh when plated).
    /// </summary>
    private static void ReadPadStackLayer(TAllegroDesign aDesign, DataLineDictionary data)
    {
      var name = Field(data, "PAD_NAME");
      var layerName = Field(data, "LAYER");
      if (name.Length == 0 || layerName.Length == 0)
        return;
      var stack = aDesign.PadStackView.GetOrCreatePadStackByName(name, layerName);
      stack.Name = name;
      if (layerName == AllegroTranslator.cDrillLayerName)
      {
        stack.SetHoleSize(Field(data, "PADSHAPE1"));
        stack.Plated = Field(data, "PADSHAPENAME") == "P";
        return;
      }
      stack.Shape = Field(data, "PADSHAPE1");
      stack.SetSizeX(Field(data, "PADWIDTH"));
      stack.SetSizeY(Field(data, "PADHGHT"));
      stack.SetOffsetX(Field(data, "PADXOFF"));
      stack.SetOffsetY(Field(data, "PADYOFF"));
      stack.TRShape = Field(data, "TRELSHAPE1");
      stack.AntiPadShape = Field(data, "APADSHAPE1");
      stack.AntiPadWidth = ConvertFloatStrToDbUnits(Field(data, "APADWIDTH"));
    }

    /// <summary>
    /// A layer shape of a via (at VIA_X/VIA_Y) or of a pin of no component (PIN_X/PIN_Y): its pad
    /// stack, shape and kind (regular, thermal, anti), size, and for a drawn outline its ends, centre,
    /// radius and direction; the geometry view gathers a via's layers and hands pins on to the
    /// symbols view.
    /// </summary>
    private static void ReadPinViaLayer(TAllegroDesign aDesign, DataLineDictionary data)
    {
      var isVia = Field(data, "VIA_X").Length > 0;
      var layer = new TAllegroPinViaLayer();
      layer.SetLocation(Field(data, isVia ? "VIA_X" : "PIN_X"), Field(data, isVia ? "VIA_Y" : "PIN_Y"));
      layer.PinNumber = Field(data, "PIN_NUMBER");
      layer.StackName = Field(data, "PAD_STACK_NAME");
      layer.ShapeName = Field(data, "PAD_SHAPE_NAME");
      layer.SetShapeType(Field(data, "PAD_TYPE"));
      layer.GDataName = Field(data, "GRAPHIC_DATA_NAME");
      layer.DataNumber = int.TryParse(Field(data, "GRAPHIC_DATA_NUMBER"), out var number) ? number : 0;
      var dataName = layer.GDataName.ToUpperInvariant();
      if (dataName == "LINE" || dataName == "ARC")
      {
        var ends = new TAllegroLine();
        ends.SetStartPt(Field(data, "GRAPHIC_DATA_1"), Field(data, "GRAPHIC_DATA_2"));
        ends.SetEndPt(Field(data, "GRAPHIC_DATA_3"), Field(data, "GRAPHIC_DATA_4"));
        layer.StartPt = ends.StartPt;
        layer.EndPt = ends.EndPt;
        if (dataName == "ARC")
        {
          layer.SetCenter(Field(data, "GRAPHIC_DATA_5"), Field(data, "GRAPHIC_DATA_6"));
          layer.SetRadius(Field(data, "GRAPHIC_DATA_7"));
          layer.SetDirection(Field(data, "GRAPHIC_DATA_9"));
        }
      }
      else
      {
        layer.SetWidth(Field(data, "GRAPHIC_DATA_3"));
        layer.SetHeight(Field(data, "GRAPHIC_DATA_4"));
      }
      layer.AllegroClass = Field(data, "CLASS");
      layer.LayerName = Field(data, "SUBCLASS");
      layer.NetName = Field(data, "NET_NAME");
      layer.GraphicDataName = Field(data, "GRAPHIC_DATA_NAME");
      layer.SetRecordTag(Field(data, "RECORD_TAG"));
      aDesign.GeometryView.AddViaObj(layer, aDesign.SymbolsView);
    }
  }
}
