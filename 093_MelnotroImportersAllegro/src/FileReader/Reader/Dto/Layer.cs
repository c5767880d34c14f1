/*
 * Decodes one layer entry from the stream into public properties. A packed word gives the layer
 * id, type and internal id; flags, a function code, widths, names and material doubles follow.
 * Unknown or mismatched values are logged as warnings and reading goes on, except an unknown layer
 * type or a set top byte in the packed word, which throw NotImplementedException.
 */
#nullable enable
using Melnotro.Importers.Allegro.FileReader.BoardData;
using Melnotro.Importers.Allegro.FileReader.Common;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto;

internal class Layer
{
    public int WidthInMil { get; private set; }
    public string MaterialName { get; private set; } = null!;
    public string FillInMaterialName { get; private set; } = null!;
    public double ThicknessInMils { get; private set; }
    public double DielectricConst { get; private set; }
    public double LossTangent { get; private set; }
    public double ElectricalConductivity { get; private set; }
    public bool IsEmbeddedPlane { get; private set; }
    public bool HasEdge { get; private set; }

    public uint InternalId { get; private set; }
    public uint LayerId { get; private set; }

    public string? Name { get; private set; }

    internal LayerType LayerType { get; set; }

    private uint layerObjectId;
    private uint tagData;

    private int unknown1;
    private int etchFactor;

    private LayerFunction layerFunction;

    private int unknown3;

    private int diffSpacingMils;

    private int unknown5;

    private string? manufacture;

    private int unknown7;
    private int unknown8;
    private int unknown9;
    private int unknown10;
    private int unknown11;

    public void Read(ReadState state, uint layerObjectId, uint tagData)
    {
        // Kept only for the debug log below, to report where the entry started.
        long beginPosition = state.Stream.Position;

        this.layerObjectId = layerObjectId;
        this.tagData = tagData;

        uint value = state.ReadUInt32(AlgVersion.V163, AlgVersion.V241);

        {
            // The packed word is read low byte first: for 0x00030102, LayerId is 0x02, type byte
            // 0x01 maps to Conductor and InternalId is 0x03; a non-zero top byte throws.
            uint valueCopy = value;
            LayerId = valueCopy & 0xFF;
            valueCopy >>= 8;

            uint imLayerType = valueCopy & 0xFF;
            LayerType = ConvertLayerType(imLayerType);

            valueCopy >>= 8;
            InternalId = valueCopy & 0xFF;

            // Logged before the top-byte check, so an entry that then throws still appears in the
            // debug log.
            BinaryFileReaderLogger.LogDebug(
                $"0x{beginPosition,-8:X} layer: 0x{layerObjectId,-8:X} tag: 0x{tagData,-4:X} - {LayerType}");

            valueCopy >>= 8;
            if (valueCopy != 0)
            {
                throw new NotImplementedException($"Top byte is set {value}");
            }
        }

        uint layerDbId = state.ReadUInt32(AlgVersion.V163, AlgVersion.V241);
        // A mismatch with the InternalId from the packed word is only warned about; InternalId
        // keeps the packed value.
        if (layerDbId != InternalId)
        {
            BinaryFileReaderLogger.LogWarn($"Layer dbId != internalId (0:{layerDbId:X} != 0:{InternalId:X}) for 0:{value:X}. Layer type: {LayerType}.");
        }

        unknown1 = state.ReadInt32(AlgVersion.V163, AlgVersion.V241);
        etchFactor = state.ReadInt32(AlgVersion.V163, AlgVersion.V241);

        {
            // Bit 0 sets IsEmbeddedPlane and bit 1 sets HasEdge; any higher bit only logs a
            // warning. For example, 0x6 gives HasEdge true and dbLayerType 1.
            int layerFlags = state.ReadInt32(AlgVersion.V163, AlgVersion.V241);
            IsEmbeddedPlane = (layerFlags & 0x1) != 0;
            HasEdge = (layerFlags & 0x2) != 0;

            int dbLayerType = layerFlags >> 2;
            if (dbLayerType != 0)
            {
                BinaryFileReaderLogger.LogWarn($"Unknown dbLayerType ( 0x{layerFlags:X}) for 0:{value:X}. Layer type: {LayerType}.");
            }
        }

        layerFunction = ConvertLayerFunction(state.ReadInt32(AlgVersion.V163, AlgVersion.V241));
        unknown3 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);

        WidthInMil = state.ReadInt32(AlgVersion.V163, AlgVersion.V241);
        diffSpacingMils = state.ReadInt32(AlgVersion.V163, AlgVersion.V241);

        MaterialName = state.ReadName(AlgVersion.V163, AlgVersion.V241);

        Name = state.ReadNameOptional(AlgVersion.V163, AlgVersion.V241);

        unknown5 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);

        manufacture = state.ReadNameOptional(AlgVersion.V163, AlgVersion.V241);
        FillInMaterialName = state.ReadNameOptional(AlgVersion.V231, AlgVersion.V241);
        unknown7 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);
        // The stored double is passed through ConvertMetersToMils, so it is taken as meters.
        ThicknessInMils = Utils.ConvertMetersToMils(state.ReadDouble(AlgVersion.V163, AlgVersion.V241));
        unknown8 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);
        unknown9 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);
        unknown10 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);
        unknown11 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);
        DielectricConst = state.ReadDouble(AlgVersion.V163, AlgVersion.V241);
        LossTangent = state.ReadDouble(AlgVersion.V163, AlgVersion.V241);
        // The stored value is divided by 100, so 5.8e7 becomes 5.8e5.
        ElectricalConductivity = state.ReadDouble(AlgVersion.V163, AlgVersion.V241) / 100;
    }

    /// <summary>
    /// Only type bytes 0, 1, 2, 3 and 5 are mapped; 4 or any byte above 5 throws
    /// NotImplementedException.
    /// </summary>
    private LayerType ConvertLayerType(uint layerType)
    {
        switch (layerType)
        {
            case 0:
                return LayerType.Surface;
            case 1:
                return LayerType.Conductor;
            case 2:
                return LayerType.Dielectric;
            case 3:
                return LayerType.Plane;
            case 5:
                return LayerType.Mask;

            default:
                throw new NotImplementedException($"Unknown layer type {layerType}");
        }
    }

    /// <summary>
    /// Unlike the layer type, an undefined function code is not fatal: it logs a warning and falls
    /// back to LayerFunction.None.
    /// </summary>
    private LayerFunction ConvertLayerFunction(int value)
    {
        if (Enum.IsDefined(typeof(LayerFunction), value))
            return (LayerFunction)value;

        BinaryFileReaderLogger.LogWarn($"Unknown layer function 0:{value:X}");
        return LayerFunction.None;
    }
}
