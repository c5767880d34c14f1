/*
 * Parses a padstack record from a board file and later turns it into a BoardData.PadStack. Read
 * splits the tag word into a start layer and a custom mask layer count, reads the name, then
 * branches on V172OrAbove. The older layout is read strictly in stream order. The newer layout
 * records where a fixed-stride table of layer records begins and seeks to each record through
 * SetLayerPosition. Each record becomes a PadLayerInfo, grouped into design layers (anti, thermal,
 * regular, keep-out) or mask layers, and CreateObject resolves each record's symbol id to a
 * footprint before registering the result under ObjectId.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Importers.Allegro.FileReader.Common;
using DesignLayer = Melnotro.Importers.Allegro.FileReader.Reader.Dto.PadDesignLayer;
using MaskLayer = Melnotro.Importers.Allegro.FileReader.Reader.Dto.PadMaskLayer;
using LayerInfo = Melnotro.Importers.Allegro.FileReader.Reader.Dto.PadLayerInfo;
using FileLayerInfo = Melnotro.Importers.Allegro.FileReader.Reader.Dto.PadLayerInfo;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto;

/// <summary>
/// PadStack 1B
/// </summary>
internal class PadStack : BaseLinkedObject
{
    private string name;
    /// <summary>
    /// Taken from the tag word above its low byte, for example 3 for tagData 0x0302.
    /// </summary>
    private uint startLayer;
    /// <summary>
    /// Low byte of the tag word (2 for tagData 0x0302); it sets how many custom mask records follow
    /// the design layers, and for the newer layout where the table ends.
    /// </summary>
    private int customMaskLayerCount;
    private BoardData.PadDrillInfo drillInfo;
    private uint obj1;
    private bool suppressUnConnectedInternalPads;
    private int unknown2; // 0 for v16, 0 or 0x30 for 17
    /// <summary>
    /// Number of per-layer design records; in the newer layout it also shifts where custom mask
    /// records start.
    /// </summary>
    private int layerCount;
    private PadLayerInfo summaryLayer; // parent for others
    private PadDesignLayer internalLayer; // contains all information about innner pads
    private PadLayerInfo adjacentLayer;
    private List<PadMaskLayer> maskLayers;
    private List<PadDesignLayer> designLayers;
    private BoardData.PadStackUsage usage;
    /// <summary>
    /// Absolute stream position of layer slot 0 in the newer layout; every SetLayerPosition seek is
    /// relative to it.
    /// </summary>
    private long layersPos; // V17

    public override void Read(ReadState state, uint tagData)
    {
        // The lists are recreated on every Read, so layers from an earlier read of this instance
        // do not carry over.
        maskLayers = new List<PadMaskLayer>();
        designLayers = new List<PadDesignLayer>();

        // Both tag fields are decoded before base.Read runs; they depend only on tagData.
        startLayer = tagData >> 8;
        customMaskLayerCount = (int) tagData & 0xFF;
        base.Read(state, tagData);

        name = state.ReadName();

        if (state.V172OrAbove)
        {
            Read17(state, tagData);
        }
        else
        {
            Read16(state, tagData);
        }
    }

    /// <summary>
    /// The older layout has no seekable table, so every read here must stay in file order;
    /// reordering any call would shift all fields after it.
    /// </summary>
    public void Read16(ReadState state, uint tagData)
    {
        ReadDrillInfo16(state);

        state.ReadUnknown(); // 4E080100 always
        state.ReadUnknown(); // always zero
        // Unlike the two reads above, this one is limited by version bounds.
        state.ReadUnknown(AlgVersion.V165, AlgVersion.V241); // bb810401
        ReadLayersInfo16(state);
    }

    /// <summary>
    /// The flag word is split: Lo gives the usage (low byte) and a warning check (higher bits), D4
    /// gives the drill shape, and D5 bit 0x2 means plated while bit 0x1 means staggered drills.
    /// </summary>
    public void Read17(ReadState state, uint tagData)
    {
        drillInfo.NonStandardDrill = state.ReadNameOptional(); // optional, id is zero if empty
        drillInfo.DrillToolSize = state.ReadNameOptional(); // optional, id is zero if empty
        obj1 = state.ReadObjectId(); // contextual id; for V242 it's zero if empty
        var dword = state.ReadDWord();
        GetPadStackUsage(dword.Lo);
        GetSomething(dword.Lo);
        GetDrillShape17(dword.D4);
        drillInfo.Plated = (dword.D5 & 0x2) != 0;
        drillInfo.DrillsStaggered = (dword.D5 & 0x1) != 0;

        ReadPadOptions(state);
        unknown2 = state.ReadUnknown();
        // The table starts 144 bytes after the start of the drill block, or 176 for V231 and
        // above, so the variable-length DrillSymbolText does not move it.
        layersPos = ReadDrillInfo17(state) + (state.V231OrAbove ? 176 : 144);
        ReadLayersInfo17(state);
        // Passing customMaskLayerCount as the custom index seeks just past the last custom record,
        // leaving the stream after the whole table.
        SetLayerPosition(state, 0, 0, customMaskLayerCount);
    }

    public override object CreateObject(BuildState state)
    {
        return CreatePadStack(state);
    }

    /// <summary>
    /// Only the low byte is checked against known values (1, 5, 65, 69) and it is otherwise
    /// ignored. The remaining bits, taken with a signed shift, pick the suppress flag: 0 sets it
    /// and 1 clears it. Any other value keeps the current field value and only logs a warning.
    /// </summary>
    private void ReadPadOptions(ReadState state)
    {
        var dword = state.ReadInt32();
        var padType1 = dword & 0xFF;
        var padType2 = dword >> 8;
        switch (padType1)
        {
            case 1:
            case 5:
            case 65:
            case 69:
                break;

            default:
                BinaryFileReaderLogger.LogWarn($"Padstack `{name}`, unknown padType 0x{padType1:X} (low byte)");
                break;
        }

        switch (padType2)
        {
            case 0:
                suppressUnConnectedInternalPads = true;
                break;

            case 1:
                suppressUnConnectedInternalPads = false;
                break;

            default:
                BinaryFileReaderLogger.LogWarn($"Padstack `{name}`, unknown padType 0x{padType2:X} (high byte)");
                break;
        }
    }

    /// <summary>
    /// Usage starts as None and is changed only to SMD when the drill size is zero; the older
    /// layout stores no usage code.
    /// </summary>
    private void ReadDrillInfo16(ReadState state)
    {
        usage = BoardData.PadStackUsage.None;

        // use zero value for SMD pads
        drillInfo.DrillSize = state.ReadInt32();
        // This value is read only to advance the stream and is discarded.
        state.ReadInt32();
        drillInfo.DrillFigureWidth = state.ReadInt32();
        drillInfo.DrillFigureHeight = state.ReadInt32();
        drillInfo.DrillOffsetX = state.ReadInt32();
        drillInfo.DrillOffsetY = state.ReadInt32();
        var dword = state.ReadDWord();
        drillInfo.DrillSymbol = Utils.ConvertSymbolType(dword.B0, "Invalid drill symbol");
        drillInfo.Plated = (dword.B1 & 0x1) != 0;
        // The suppress flag is read here from D6 bit 0x2 for the older layout; the newer layout
        // takes it from ReadPadOptions instead.
        suppressUnConnectedInternalPads = (dword.D6 & 0x2) != 0;

        dword = state.ReadDWord();
        // The same D2 value drives both the staggered flag and the shape, so 2 or 3 set staggered
        // and still map to Circle.
        drillInfo.DrillsStaggered = (dword.D2 & 0x2) != 0;
        drillInfo.DrillShape = GetDrillShape16(dword.D2);
        drillInfo.NonStandardDrill = GetNonStandardDrill16(dword.D3);
        drillInfo.DrillRows = dword.Hi;
        dword = state.ReadDWord();
        drillInfo.DrillColumns = dword.Lo;
        layerCount = (int) dword.Hi;
        drillInfo.ClearanceBetweenCols = state.ReadInt32();
        drillInfo.ClearanceBetweenRows = state.ReadInt32();
        drillInfo.TolerancePositive = state.ReadInt32();
        drillInfo.ToleranceNegative = state.ReadInt32();
        drillInfo.DrillSymbolText = state.ReadString();

        // A zero drill size overrides the shape decoded above, marking the padstack as SMD with no
        // drill.
        if (drillInfo.DrillSize == 0)
        {
            // SMD
            usage = BoardData.PadStackUsage.SMD;
            drillInfo.DrillShape = BoardData.DrillShape.None;
        }
    }

    /// <summary>
    /// Returns the position taken just before DrillOffsetX, which Read17 uses as the anchor for the
    /// layer table.
    /// </summary>
    private long ReadDrillInfo17(ReadState state)
    {
        var dword = state.ReadDWord();
        drillInfo.DrillRows = dword.Lo;
        drillInfo.DrillColumns = dword.Hi;
        dword = state.ReadDWord();
        // Only Lo carries the layer count here; Hi is not used.
        layerCount = (int) dword.Lo;
        var pos = state.Stream.Position;
        drillInfo.DrillOffsetX = state.ReadInt32();
        drillInfo.DrillOffsetY = state.ReadInt32();
        drillInfo.ClearanceBetweenCols = state.ReadInt32();
        drillInfo.ClearanceBetweenRows = state.ReadInt32();
        drillInfo.DrillSize = state.ReadInt32();
        drillInfo.TolerancePositive = state.ReadInt32();
        drillInfo.ToleranceNegative = state.ReadInt32();
        
        // always zeroes, so we just skip it
        state.ReadInts(state.V231OrAbove ? 11 : 4);
        
        drillInfo.DrillFigureWidth = state.ReadInt32();
        drillInfo.DrillFigureHeight = state.ReadInt32();
        drillInfo.DrillSymbol = Utils.ConvertSymbolType(state.ReadUInt32(), "Invalid drill symbol");
        drillInfo.DrillSymbolText = state.ReadString();
        return pos;
    }

    /// <summary>
    /// Slots are 9 dwords (36 bytes) and custom records 10 dwords (40 bytes). With no optional
    /// index given, index counts fixed slots, so index 20 gives layersPos + 720. A design index d
    /// gives slot 21 + 4d, for example layersPos + 900 for d = 1. A custom index c lands after all
    /// design slots: with layerCount 2 and c = 1 that is ((21 + 8) * 9 + 10) * 4 = 1084 bytes in.
    /// </summary>
    private void SetLayerPosition(ReadState state, int index, int designIndex = -1, int customIndex = -1)
    {
        if (customIndex >= 0)
        {
            index = 21;
            designIndex = layerCount;
        }
        else if (designIndex >= 0)
        {
            index = 21;
            customIndex = 0;
        }
        else
        {
            designIndex = 0;
            customIndex = 0;
        }

        state.Stream.Position = layersPos + ((index + 4 * designIndex) * 9 + customIndex * 10) * 4;
    }

    /// <summary>
    /// Null records, meaning shapes with geometry None, are dropped here, so maskLayers only ever
    /// holds real entries.
    /// </summary>
    private void AddMask(MaskLayer layer)
    {
        if (maskLayers == null || layer == null)
        {
            return;
        }

        maskLayers.Add(layer);
    }
    
    /// <summary>
    /// The order here mirrors the older file layout: summary, solder top, internal, the remaining
    /// five masks, then adjacent only from V165, then layerCount design layers, then the custom
    /// masks. Each call continues from where the previous one stopped.
    /// </summary>
    private void ReadLayersInfo16(ReadState state)
    {
        summaryLayer = ReadLayerInfo(state);
        AddMask(ReadMaskLayer16(state, BoardData.MaskLayerType.SolderMaskTop));
        internalLayer = ReadPadDesignLayer16(state);
        AddMask(ReadMaskLayer16(state, BoardData.MaskLayerType.SolderMaskBottom));
        AddMask(ReadMaskLayer16(state, BoardData.MaskLayerType.PasteMaskTop));
        AddMask(ReadMaskLayer16(state, BoardData.MaskLayerType.PasteMaskBottom));
        AddMask(ReadMaskLayer16(state, BoardData.MaskLayerType.FilmMaskTop));
        AddMask(ReadMaskLayer16(state, BoardData.MaskLayerType.FilmMaskBottom));
        if (state.V165OrAbove)
        {
            adjacentLayer = ReadLayerInfo(state);
        }

        if (designLayers != null)
        {
            for (var designLayerIdx = 0; designLayerIdx < layerCount; designLayerIdx++)
            {
                designLayers.Add(ReadPadDesignLayer16(state, designLayerIdx));
            }
        }

        for (var customLayerIdx = 0; customLayerIdx < customMaskLayerCount; customLayerIdx++)
        {
            AddMask(ReadCustomMaskLayer(state, customLayerIdx));
        }
    }

    private void ReadLayersInfo17(ReadState state)
    {
        // Fixed slots used here: 0 summary, 1 to 4 internal, 10 and 11 coverlay, 14 to 19 solder,
        // paste and film masks, 20 adjacent, with design layers starting at 21. Because every read
        // seeks first, the call order does not matter.
        summaryLayer = ReadLayerInfo(state, 0);
        // designIndex is left at -1, so SetLayerPosition treats 1 as a plain slot index and the
        // internal layer's four records start at slot 1.
        internalLayer = ReadPadDesignLayer17(state, 1);
        adjacentLayer = ReadLayerInfo(state, 20);
        
        AddMask(ReadMaskLayer17(state, 14, BoardData.MaskLayerType.SolderMaskTop));
        AddMask(ReadMaskLayer17(state, 15, BoardData.MaskLayerType.SolderMaskBottom));
        AddMask(ReadMaskLayer17(state, 16, BoardData.MaskLayerType.PasteMaskTop));
        AddMask(ReadMaskLayer17(state, 17, BoardData.MaskLayerType.PasteMaskBottom));
        AddMask(ReadMaskLayer17(state, 18, BoardData.MaskLayerType.FilmMaskTop));
        AddMask(ReadMaskLayer17(state, 19, BoardData.MaskLayerType.FilmMaskBottom));
        AddMask(ReadMaskLayer17(state, 10, BoardData.MaskLayerType.CoverlayTop));
        AddMask(ReadMaskLayer17(state, 11, BoardData.MaskLayerType.CoverlayBottom));

        for (var designLayerIdx = 0; designLayerIdx < layerCount; designLayerIdx++)
        {
            if (designLayers != null)
            {
                designLayers.Add(ReadPadDesignLayer17(state, 0, designLayerIdx));
            }
        }

        for (var customLayerIdx = 0; customLayerIdx < customMaskLayerCount; customLayerIdx++)
        {
            // Each custom record is located by its own seek, since its name makes its read length
            // differ from the 40-byte stride.
            SetLayerPosition(state, 0, 0, customLayerIdx);
            AddMask(ReadCustomMaskLayer(state, customLayerIdx));
        }
    }

    /// <summary>
    /// The flash name comes before the shape word in this layout. The initializer reads in written
    /// order, which C# guarantees, so field order must match the file. Radius and NumberOfSides
    /// stay 0 because the record has no such fields.
    /// </summary>
    private FileLayerInfo ReadLayerInfo16(ReadState state)
    {
        var name = state.ReadNameOptional();
        var dword = state.ReadDWord();
        var geometry = Utils.ConvertSymbolType(dword.Lo, "Invalid layer symbol type");

        return new LayerInfo
        {
            Geometry = geometry,
            FileGeometry = geometry,
            Corners = (BoardData.Corners)(byte) dword.Hi,
            Width = state.ReadCoord(),
            Height = state.ReadCoord(),
            OffsetX = state.ReadCoord(),
            OffsetY = state.ReadCoord(),
            SymbolObj = state.ReadObjectId(),
            FlashSymbolName = name
        };
    }

    /// <summary>
    /// The first uint packs geometry in its low 16 bits and corner flags in bits 16 to 23;
    /// 0x00050003 gives geometry code 3 and corners 5. All fields below are read in the order they
    /// are written.
    /// </summary>
    private FileLayerInfo ReadLayerInfo17(ReadState state)
    {
        uint dword = state.ReadUInt32();
        var geometry = Utils.ConvertSymbolType(dword & 0xFFFFu, "Invalid layer symbol type");

        return new LayerInfo
        {
            Geometry = geometry,
            FileGeometry = geometry,
            Corners = (BoardData.Corners)(byte) (dword >> 16),
            NumberOfSides = state.ReadInt32(),
            Width = state.ReadCoord(),
            Height = state.ReadCoord(),
            Radius = state.ReadCoord(),
            OffsetX = state.ReadCoord(),
            OffsetY = state.ReadCoord(),
            FlashSymbolName = state.ReadNameOptional(),
            SymbolObj = state.ReadObjectId(),
        };
    }

    /// <summary>
    /// A record with geometry None returns null but is still fully read, so sequential reads in the
    /// older layout stay aligned.
    /// </summary>
    private FileLayerInfo ReadLayerInfo(ReadState state)
    {
        var layer = state.V172OrAbove ? ReadLayerInfo17(state) : ReadLayerInfo16(state);
        if (layer.Geometry == BoardData.SymbolType.None)
        {
            return null;
        }

        // Oblong direction is normalized to match the dimensions: an OblongX with width 10 and
        // height 30 becomes OblongY, while equal sides keep the file's value. FileGeometry keeps
        // the original shape.
        switch (layer.Geometry)
        {
            case BoardData.SymbolType.OblongX:
                if (layer.Width < layer.Height)
                {
                    layer.Geometry = BoardData.SymbolType.OblongY;
                }

                break;

            case BoardData.SymbolType.OblongY:
                if (layer.Width > layer.Height)
                {
                    layer.Geometry = BoardData.SymbolType.OblongX;
                }

                break;
        }

        return layer;
    }

    private FileLayerInfo ReadLayerInfo(ReadState state, int index)
    {
        SetLayerPosition(state, index);
        return ReadLayerInfo(state);
    }

    private MaskLayer ReadMaskLayer16(ReadState state, BoardData.MaskLayerType layerType)
    {
        var layer = ReadLayerInfo(state);
        if (layer == null)
        {
            return null;
        }

        return new MaskLayer(layerType, null, layer);
    }

    private MaskLayer ReadMaskLayer17(ReadState state, int index, BoardData.MaskLayerType layerType)
    {
        SetLayerPosition(state, index);
        var layer = ReadLayerInfo(state);
        if (layer == null)
        {
            return null;
        }

        return new MaskLayer(layerType, null, layer);
    }

    /// <summary>
    /// The records are read as anti, thermal, regular, but passed to the constructor as regular,
    /// thermal, anti. There is no keep-out record in this layout, and the -1 default marks the
    /// internal layer.
    /// </summary>
    private DesignLayer ReadPadDesignLayer16(ReadState state, int designIndex = -1)
    {
        var anti = ReadLayerInfo(state);
        var thermal = ReadLayerInfo(state);
        var regular = ReadLayerInfo(state);
        return new DesignLayer(designIndex, regular, thermal, anti, null);
    }

    /// <summary>
    /// The keep-out record comes fourth in each group, which matches the 4-slot stride per design
    /// layer used by SetLayerPosition.
    /// </summary>
    private DesignLayer ReadPadDesignLayer17(ReadState state, int index, int designIndex = -1)
    {
        SetLayerPosition(state, index, designIndex);
        var anti = ReadLayerInfo(state);
        var thermal = ReadLayerInfo(state);
        var regular = ReadLayerInfo(state);
        var keepOut = ReadLayerInfo(state);
        return new DesignLayer(designIndex, regular, thermal, anti, keepOut);
    }

    private MaskLayer ReadCustomMaskLayer(ReadState state, int index)
    {
        // The name is read before the shape record, so it is consumed even when the shape is None
        // and the layer is dropped.
        string name = state.ReadName();
        var layer = ReadLayerInfo(state);
        if (layer == null)
        {
            return null;
        }

        return new MaskLayer(BoardData.MaskLayerType.Custom, name, layer);
    }
    
    /// <summary>
    /// Only the low byte is decoded; several codes share a usage (0 and 4 ThruPin, 2, 8 and 10 SMD,
    /// 0x24 and 0x26 Slot). An unknown code sets None and logs the full Lo value.
    /// </summary>
    private void GetPadStackUsage(uint lowerWord)
    {
        switch (lowerWord & 0xFF)
        {
            case 0:
                usage = BoardData.PadStackUsage.ThruPin;
                break;
            case 1:
                usage = BoardData.PadStackUsage.Via;
                break;
            case 2:
                usage = BoardData.PadStackUsage.SMD;
                break;
            case 4:
                usage = BoardData.PadStackUsage.ThruPin;
                break;
            case 8:
            case 10:
                usage = BoardData.PadStackUsage.SMD;
                break;
            case 12:
                usage = BoardData.PadStackUsage.Via;
                break;
            case 0x10:
            case 0x11:
                usage = BoardData.PadStackUsage.BBVia;
                break;
            case 0x14:
                usage = BoardData.PadStackUsage.MicroVia;
                break;
            case 0x1A:
                usage = BoardData.PadStackUsage.DiePad;
                break;
            case 0x1C:
                usage = BoardData.PadStackUsage.BondFinger;
                break;
            case 0x20:
                usage = BoardData.PadStackUsage.Fiducial;
                break;
            case 0x24:
            case 0x26:
                usage = BoardData.PadStackUsage.Slot;
                break;
            case 0x28:
                usage = BoardData.PadStackUsage.MechanicalHole;
                break;
            case 0x2C:
                usage = BoardData.PadStackUsage.ToolingHole;
                break;
            case 0x30:
                usage = BoardData.PadStackUsage.MountingHole;
                break;

            default:
                usage = BoardData.PadStackUsage.None;
                BinaryFileReaderLogger.LogWarn($"Padstack `{name}`, unknown lowerWord 0x{lowerWord:X} (low byte)");
                break;
        }
    }

    private void GetSomething(uint lowerWord)
    {
        // Only warns; any bits above the low byte are not otherwise used.
        if ((lowerWord >> 8) != 0)
        {
            BinaryFileReaderLogger.LogWarn($"Padstack `{name}`, unknown lowerWord 0x{lowerWord:X} (high byte)");
        }
    }

    /// <summary>
    /// Values not listed, including 0, give null, meaning a standard drill.
    /// </summary>
    private string GetNonStandardDrill16(int value)
    {
        switch (value)
        {
            case 1:
                return "Laser";
            case 2:
                return "Plasma";
            case 4:
                return "Punch";
            case 5:
                return "Etching";
            case 7:
                return "Photo Imaging";
            case 9:
                return "Conductive Ink Formation";
            case 8:
                return "Other";
        }

        return null;
    }

    /// <summary>
    /// Values 0 to 3 all map to Circle because bit 0x2 of this value is the staggered flag read
    /// separately; anything other than 0 to 4 or 8 logs a warning and gives None.
    /// </summary>
    private BoardData.DrillShape GetDrillShape16(int value)
    {
        switch (value)
        {
            case 0:
            case 1:
            case 2:
            case 3:
                return BoardData.DrillShape.Circle;
            case 4:
                return BoardData.DrillShape.OvalSlot;
            case 8:
                return BoardData.DrillShape.RectangularSlot;
            default:
                BinaryFileReaderLogger.LogWarn($"Padstack `{name}`, unknown drill shape 0x{value:X}");
                return BoardData.DrillShape.None;
        }
    }

    private void GetDrillShape17(uint firstDigit)
    {
        // Both 1 and 9 give Circle. 0 gives None silently, while unknown codes also give None but
        // log a warning.
        switch (firstDigit)
        {
            case 0:
                drillInfo.DrillShape = BoardData.DrillShape.None;
                break;
            case 1:
                drillInfo.DrillShape = BoardData.DrillShape.Circle;
                break;
            case 2:
                drillInfo.DrillShape = BoardData.DrillShape.Square;
                break;
            case 3:
                drillInfo.DrillShape = BoardData.DrillShape.OvalSlot;
                break;
            case 4:
                drillInfo.DrillShape = BoardData.DrillShape.RectangularSlot;
                break;
            case 9:
                drillInfo.DrillShape = BoardData.DrillShape.Circle;
                break;
            default:
                drillInfo.DrillShape = BoardData.DrillShape.None;
                BinaryFileReaderLogger.LogWarn($"Padstack `{name}`, unknown drill shape 0x{firstDigit:X}");
                break;
        }
    }

    private BoardData.PadStack CreatePadStack(BuildState state)
    {
        // The result is registered under this record's ObjectId before being returned. The
        // arguments follow the BoardData.PadStack constructor order: summary, internal, adjacent,
        // then masks and design layers.
        return state.RegisterObject(
            ObjectId,
            new BoardData.PadStack(
                name,
                usage,
                drillInfo,
                (int) startLayer,
                layerCount,
                suppressUnConnectedInternalPads,
                BuildLayerInfo(state, summaryLayer),
                BuildDesignLayer(state, internalLayer),
                BuildLayerInfo(state, adjacentLayer),
                BuildMaskLayers(state),
                BuildDesignLayers(state)
            ));
    }

    private BoardData.PadLayerInfo BuildLayerInfo(BuildState state, PadLayerInfo layerInfo)
    {
        if (layerInfo == null)
        {
            return null;
        }

        // The layer's SymbolObj is resolved to a linked parent object whose ParentObj names the
        // footprint. When no symbol is found, 0 is passed as the footprint id.
        var symbol = state.GetObjectOptional<BaseLinkedParentObject>(layerInfo.SymbolObj);
        var footprint = state.GetOrCreateObjectOptional<BoardData.Footprint>(symbol?.ParentObj ?? 0);
        return new BoardData.PadLayerInfo(
            layerInfo.Geometry,
            layerInfo.FileGeometry,
            layerInfo.Width,
            layerInfo.Height,
            layerInfo.Radius,
            layerInfo.Corners,
            layerInfo.OffsetX,
            layerInfo.OffsetY,
            layerInfo.NumberOfSides,
            layerInfo.FlashSymbolName,
            footprint
        );
    }

    /// <summary>
    /// Always builds an object: a null design layer gives Id -1 and null pads, since BuildLayerInfo
    /// maps null to null.
    /// </summary>
    private BoardData.PadDesignLayer BuildDesignLayer(BuildState state, DesignLayer designLayer)
    {
        return new BoardData.PadDesignLayer(
            designLayer?.Id ?? -1,
            BuildLayerInfo(state, designLayer?.RegularPad),
            BuildLayerInfo(state, designLayer?.ThermalPad),
            BuildLayerInfo(state, designLayer?.AntiPad),
            BuildLayerInfo(state, designLayer?.KeepOut)
        );
    }
    
    private List<BoardData.PadDesignLayer> BuildDesignLayers(BuildState state)
    {
        return designLayers?.Select(designLayer => BuildDesignLayer(state, designLayer)).Where(layer => layer != null)
            .ToList() ?? new List<BoardData.PadDesignLayer>();
    }

    private List<BoardData.PadMaskLayer> BuildMaskLayers(BuildState state)
    {
        // maskLayers never holds null entries because AddMask filters them, so BuildMaskLayer can
        // dereference each one directly.
        return maskLayers?.Select(maskLayer => BuildMaskLayer(state, maskLayer)).ToList() ??
               new List<BoardData.PadMaskLayer>();
    }

    private BoardData.PadMaskLayer BuildMaskLayer(BuildState state, MaskLayer maskLayer)
    {
        return new BoardData.PadMaskLayer(maskLayer.LayerType, maskLayer.Name, BuildLayerInfo(state, maskLayer.LayerInfo));
    }
}
