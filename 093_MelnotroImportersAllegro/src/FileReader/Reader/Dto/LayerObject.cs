/*
 * Reads a layer description record whose material and electrical values are fixed-width text
 * fields, then in Build turns it into a BoardData.Layer appended to state.Layers. Build combines
 * the record's own values with the name and flags from sub-class 0x15 for the layer id. Text
 * values may carry units: thickness is normalised to mils, and conductivity with no unit or given
 * per meter is divided by 100.
 */
#nullable enable
using Melnotro.Importers.Allegro.FileReader.BoardData;
using Melnotro.Importers.Allegro.FileReader.Common;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto;

internal class LayerObject : BaseDesignObject
{
    private uint internalId;
    private uint layerId;
    private string? materialName;
    private double thicknessInMils;
    private double thermalConductivity;
    private double electricalConductivity;
    private double dielectricConst;
    private LayerType layerType;
    private double lossTangent;

    public override void Read(ReadState state, int capacity, uint tagData)
    {
        base.Read(state, capacity, tagData);

        {
            var layerIdDw = state.ReadDWord(AlgVersion.V163, AlgVersion.V241);
            // When the low 16 bits equal DesignObject.NotAssignedLayerId16, the id becomes 0xFF,
            // which Build treats as having no sub-class entry.
            layerId = layerIdDw.Lo == DesignObject.NotAssignedLayerId16 ? 0xFF : layerIdDw.Lo;
        }
        {
            var internalIdDw = state.ReadDWord(AlgVersion.V163, AlgVersion.V241);
            internalId = internalIdDw.Lo;
        }
        materialName = state.ReadString(20, AlgVersion.V163, AlgVersion.V241);
        thicknessInMils = ReadThickness(state);
        thermalConductivity = ReadThermalConductivity(state);
        electricalConductivity = ReadElectricalConductivity(state);
        dielectricConst = ReadDielectricConst(state);
        layerType = ReadLayerType(state);
        lossTangent = ReadLossTangent(state);
        // Five more ints follow and are skipped without being kept.
        state.SkipInts(5, AlgVersion.V163, AlgVersion.V241);
    }

    public override void Build(BuildState state)
    {
        bool isThermalPlane = false;
        bool isEmbeddingPlane = false;
        string name = string.Empty;
        bool isSchematicLayer = false;
        bool applyDielectricLoss = true;
        bool hasImpedanceLayer = false;
        bool hasPlaneLayer = false;
        // With layerId 0xFF no sub-class is looked up, leaving an empty name, all flags false and
        // applyDielectricLoss true.
        if (layerId != 0xFF)
        {
            var subClassData = state.GetSubClass(0x15 /* 21 */, layerId);

            name = subClassData.Name;
            // Flags come from Value1: 0x80000 is thermal plane, 0x100000 embedding plane, 0x100
            // schematic, 0x200 impedance and 0x400 plane. When 0x800 is set, dielectric loss is
            // turned off.
            isThermalPlane = (subClassData.Value1 & 0x80000) != 0;
            isEmbeddingPlane = (subClassData.Value1 & 0x100000) != 0;
            isSchematicLayer = (subClassData.Value1 & 0x100) != 0;
            hasImpedanceLayer = (subClassData.Value1 & 0x200) != 0;
            hasPlaneLayer = (subClassData.Value1 & 0x400) != 0;
            applyDielectricLoss = (subClassData.Value1 & 0x800) == 0;
        }

        var layer = new BoardData.Layer((int)internalId, (int)layerId, name, isThermalPlane, isEmbeddingPlane,
            layerType, applyDielectricLoss, hasImpedanceLayer, hasPlaneLayer, isSchematicLayer, dielectricConst,
            electricalConductivity, materialName, thicknessInMils);

        // The first layer built creates the Layers collection and each later one appends to it, so
        // layers appear in Build call order.
        state.Layers ??= new BoardData.Layers();
        state.Layers.Add(layer);
    }

    /// <summary>
    /// Unit matching ignores case. "mil" is returned unchanged and "MM" is divided by 1000 before
    /// conversion. No unit is converted as meters, and any other unit logs a warning and returns
    /// the raw number.
    /// </summary>
    private double ReadThickness(ReadState state)
    {
        DoubleValue value = state.ReadDoubleValue(20, AlgVersion.V163, AlgVersion.V241);
        if (string.Equals(value.Unit, "mil", StringComparison.OrdinalIgnoreCase))
        {
            return value.Value;
        }

        if (string.Equals(value.Unit, "MM", StringComparison.OrdinalIgnoreCase))
        {
            return Utils.ConvertMetersToMils(value.Value / 1000);
        }

        if (string.IsNullOrEmpty(value.Unit))
        {
            return Utils.ConvertMetersToMils(value.Value);
        }

        BinaryFileReaderLogger.LogWarn($"Unknown thickness unit \"{value.Unit}\" value {value.Value}");
        return value.Value;
    }

    private double ReadThermalConductivity(ReadState state)
    {
        var value = state.ReadDoubleValue(20, AlgVersion.V163, AlgVersion.V241);
        return value.Value;
    }

    private double ReadElectricalConductivity(ReadState state)
    {
        var value = state.ReadDoubleValue(20, AlgVersion.V163, AlgVersion.V241);
        // "mho/cm" is kept as is, and no unit or "mho/m" is divided by 100, so "5.8e7 mho/m" gives
        // 5.8e5. Any other unit warns and keeps the raw number.
        if (string.Equals(value.Unit, "mho/cm", StringComparison.OrdinalIgnoreCase))
        {
            return value.Value;
        }

        if (string.IsNullOrEmpty(value.Unit) || string.Equals(value.Unit, "mho/m", StringComparison.OrdinalIgnoreCase))
        {
            return value.Value / 100;
        }

        BinaryFileReaderLogger.LogWarn($"Unknown electrical conductivity unit \"{value.Unit}\" value {value.Value}");
        return value.Value;
    }

    private double ReadDielectricConst(ReadState state)
    {
        var value = state.ReadDoubleValue(20, AlgVersion.V163, AlgVersion.V241);
        return value.Value;
    }

    private LayerType ReadLayerType(ReadState state)
    {
        string layerType = state.ReadString(20, AlgVersion.V163, AlgVersion.V241);
        // The 20-character field is matched case-insensitively against LayerType names; an
        // unrecognised string throws NotImplementedException.
        if (!Enum.TryParse(layerType, true, out LayerType result))
        {
            throw new NotImplementedException($"Unknown layer type \"{layerType}\"");
        }

        return result;
    }

    private double ReadLossTangent(ReadState state)
    {
        var value = state.ReadDoubleValue(20, AlgVersion.V163, AlgVersion.V241);
        return value.Value;
    }
}
