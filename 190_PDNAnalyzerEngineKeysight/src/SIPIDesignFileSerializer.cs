/*
 * Converts a PCB board and a PDN analyzer document into a layered-design XML file for an external
 * simulator. Serialize takes the board origin and then calls the writers in a fixed order: layer
 * overview, identity transform, pins, component instances, via layers, through-hole pad layers and
 * dielectric layers. The writers share the origin fields and the via-layer list that GetViaLayers
 * rebuilds on each call. They also fill the document's WrittenPins and WrittenVias lists with
 * every pad and via they emit. X/Y positions are offsets from the board origin, and Z positions
 * are measured from the top of the bottom layer.
 */
using PCB;
using RT_PCB;
using CoordRect = Basic.TCoordRect;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Helpers;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Xml;

namespace PDNAnalyzer.Engine.Keysight;

internal partial class SIPIDesignFileSerializer
{
    /// <summary>
    /// Board origin captured by Serialize. Every X/Y coordinate written to the file is shifted by
    /// subtracting it, so these must be set before any geometry writer runs.
    /// </summary>
    private int originX;
    private int originY;
    /// <summary>
    /// FileMode.CreateNew makes the open throw if the file already exists, so this method never
    /// overwrites a previous output. The using declaration closes the file after Serialize returns.
    /// </summary>
    public void Save(string filePath, IPDNADocument document, INetworkDataModel[] networks, IPCB_Board board)
    {

        using var stream = new FileStream(filePath, FileMode.CreateNew, FileAccess.Write, FileShare.None);
        Serialize(stream, document, networks, board);
    }
    /// <summary>
    /// Element order matters. OALayoutOverview, which declares every layer id, is written first,
    /// and OALayout then holds the transform, pins, instances and per-layer geometry that refer to
    /// those ids.
    /// </summary>
    public void Serialize(Stream stream, IPDNADocument document, INetworkDataModel[] networks, IPCB_Board board)
    {
        // Both lists are cleared first so that afterwards they hold exactly the pads and vias
        // written by this call.
        document.WrittenVias.Clear();
        document.WrittenPins.Clear();

        // The origin comes from document.PcbBoard, not from the board parameter. The two are
        // expected to be the same board, or offsets would not match the layer data.
        originX = document.PcbBoard.GetState_XOrigin();
        originY = document.PcbBoard.GetState_YOrigin();
        // Indentation only affects readability. The using declaration disposes the writer at the
        // end of the method, which flushes the output to the stream.
        var settings = new XmlWriterSettings() { Indent = true };
        using var writer = XmlWriter.Create(stream, settings);
        // SIPIDesignFile (required)
        writer.WriteStartDocument();
        writer.WriteStartElement("SIPIDesign");
        // The layer overview goes outside OALayout, directly under the SIPIDesign root.
        WriteLayersInfo(writer, board);
        writer.WriteStartElement("OALayout");
        WriteTransformInfo(writer);
        WritePinList(writer, document, networks, board);
        WriteComponents(writer, document, networks, board);
        WriteConductiveLayersGeometry(writer, document, networks, board);
        WriteViaLayersGeometry(writer, document, networks, board);
        WriteTHPadsGeometry(writer, document, networks, board);
        WriteDielectricLayersGeometry(writer, document, networks, board);
        // The two WriteEndElement calls close OALayout and then SIPIDesign, in reverse order of
        // opening.
        writer.WriteEndElement();
        writer.WriteEndElement();
        writer.WriteEndDocument();
    }
    /// <summary>
    /// Emits one id_name entry per electrical and inner dielectric layer, using the PCB layer id,
    /// and then one entry per via layer from GetViaLayers. Via layers use their own ids starting at
    /// 100, so they stay apart from the PCB layer ids.
    /// </summary>
    private void WriteLayersInfo(XmlWriter writer, IPCB_Board board)
    {
        writer.WriteStartElement("OALayoutOverview");
        // Z1 is the layer's upper reference height from GetLayerZ1, and thickness is the stack
        // thickness. Both are converted from board coordinate units to meters.
        var electricalLayers = PcbHelper.GetElectricalLayersWithInnerDielectrics(board);
        // Write conductive and dielectric layers
        foreach (var layerObj in electricalLayers)
        {
            writer.WriteStartElement("id_name");
            GeneralHelper.WriteElementInt(writer, "id", layerObj.V7_LayerID().ID);
            writer.WriteElementString("name", layerObj.GetState_LayerName());
            GeneralHelper.WriteElementFloat(writer, "z1", PcbHelper.CoordToMeters(GetLayerZ1(board, layerObj)));
            GeneralHelper.WriteElementFloat(writer, "thickness", PcbHelper.CoordToMeters(layerObj.GetThickness()));
            writer.WriteEndElement();
        }
        // Write via layers
        foreach (var viaLayer in GetViaLayers(board))
        {
            // Via layer Z1 and Thickness are already in meters (see GetViaLayerInfo), so no
            // CoordToMeters call is needed here.
            writer.WriteStartElement("id_name");
            // In Keysight SSN mode Via layers do not hold the same ids as PCB layers. Keysight SSN will automatically figure out which layers vias should occupy.
            GeneralHelper.WriteElementInt(writer, "id", viaLayer.Id);
            writer.WriteElementString("name", viaLayer.Name);
            GeneralHelper.WriteElementFloat(writer, "z1", viaLayer.Z1);
            GeneralHelper.WriteElementFloat(writer, "thickness", viaLayer.Thickness);
            writer.WriteEndElement();
        }
        writer.WriteEndElement();
    }
    /// <summary>
    /// Describes a virtual layer spanning two electrical layers. Id is the generated via-layer id,
    /// and Z1 and Thickness are in meters.
    /// </summary>
    private struct ViaLayerInfo
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public IPCB_LayerObject TopLayer { get; set; }
        public IPCB_LayerObject BottomLayer { get; set; }
        public double Z1 { get; set; }
        public double Thickness { get; set; }
    }
    /// <summary>
    /// Z1 is the Z0 height of the top layer. Thickness is the absolute distance between the Z0
    /// heights of the two layers, so it stays positive whichever of the two lies higher. The name
    /// joins both layer names with a hyphen.
    /// </summary>
    private ViaLayerInfo GetViaLayerInfo(IPCB_Board board, int layerId, IPCB_LayerObject layerObjTop, IPCB_LayerObject layerObjBottom)
    {
        var z1 = PcbHelper.CoordToMeters(GetLayerZ0(board, layerObjTop));
        var z2 = PcbHelper.CoordToMeters(GetLayerZ0(board, layerObjBottom));
        return new ViaLayerInfo()
        {
            Id = layerId,
            Name = layerObjTop.GetState_LayerName() + "-" + layerObjBottom.GetState_LayerName(),
            TopLayer = layerObjTop,
            BottomLayer = layerObjBottom,
            Z1 = z1,
            Thickness = Math.Abs(z1 - z2),
        };
    }
    /// <summary>
    /// A lazy iterator: the layers are rebuilt and the ids renumbered from 100 on every
    /// enumeration. Each caller therefore sees the same ids only as long as the board's layers and
    /// drill pairs do not change between calls.
    /// </summary>
    private IEnumerable<ViaLayerInfo> GetViaLayers(IPCB_Board board)
    {
        // Incremented only for each via layer actually yielded. Skipped drill pairs consume no id,
        // so the ids stay consecutive.
        int layerId = 100;
        var electricalLayers = PcbHelper.GetLayerObjects(board, includeDielectrics: false, includeMechanical: false)
            .Where(l => PcbHelper.IsElectrical(l))
            .ToList();

        // In this mode every ordered pair of electrical layers (i above j in the list) becomes a
        // via layer. For example, 4 electrical layers give 6 via layers with ids 100 to 105.
        if (useRealViaConnections)
        {
            for (int i = 0; i < electricalLayers.Count; i++)
            {
                for (int j = i + 1; j < electricalLayers.Count; j++)
                {
                    var layerObjTop = electricalLayers[i];
                    var layerObjBottom = electricalLayers[j];
                    yield return GetViaLayerInfo(board, layerId++, layerObjTop, layerObjBottom);
                }
            }
        }
        else
        {
            // Otherwise only the board's blind and buried drill layer pairs are used. A pair is
            // skipped when either of its layers is not among the electrical layers.
            for (int i = 0; i < board.GetState_DrillLayerPairsCount(); i++)
            {
                var layerPair = board.GetState_LayerPair(i);
                if ((layerPair.GetState_DrillLayerPairType() == TDrillLayerPairType.BlindVia) ||
                    (layerPair.GetState_DrillLayerPairType() == TDrillLayerPairType.eDrillBuried))
                {
                    // The pair's low layer is taken as the top and its high layer as the bottom.
                    // WriteViaLayersGeometry matches vias against these same two layers.
                    var layerObjTop = electricalLayers.Where(l => l.V6_LayerID() == layerPair.GetState_LowLayer()).FirstOrDefault();
                    var layerObjBottom = electricalLayers.Where(l => l.V6_LayerID() == layerPair.GetState_HighLayer()).FirstOrDefault();
                    if ((layerObjTop != null) && (layerObjBottom != null))
                    {
                        yield return GetViaLayerInfo(board, layerId++, layerObjTop, layerObjBottom);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Writes an identity placement: scale 1, zero translation, and a rotation whose x/y/z parts
    /// are 0 with scalar part 1.
    /// </summary>
    private void WriteTransformInfo(XmlWriter writer)
    {
        // These elements are written straight into OALayout, ahead of the pin list.
        GeneralHelper.WriteElementInt(writer, "id", 1);
        writer.WriteStartElement("transform");
        GeneralHelper.WriteElementFloat(writer, "scale", 1);
        writer.WriteStartElement("translate");
        GeneralHelper.WriteElementFloat(writer, "x", 0);
        GeneralHelper.WriteElementFloat(writer, "y", 0);
        GeneralHelper.WriteElementFloat(writer, "z", 0);
        writer.WriteEndElement();
        writer.WriteStartElement("rotate");
        GeneralHelper.WriteElementFloat(writer, "x", 0);
        GeneralHelper.WriteElementFloat(writer, "y", 0);
        GeneralHelper.WriteElementFloat(writer, "z", 0);
        GeneralHelper.WriteElementFloat(writer, "scalar", 1);
        writer.WriteEndElement();
        writer.WriteEndElement();
        // The units block declares one database unit per user unit, with mil as the user unit
        // abbreviation.
        writer.WriteStartElement("units");
        GeneralHelper.WriteElementFloat(writer, "dbuPerUu", 1);
        writer.WriteElementString("userUnitsAbbreviation", "mil");
        GeneralHelper.WriteElementFloat(writer, "userUnitsToMks", 1);
        writer.WriteEndElement();
    }
    /// <summary>
    /// Writes in the pin list with corresponding locations.
    /// </summary>
    private void WritePinList(XmlWriter writer, IPDNADocument document, INetworkDataModel[] networks, IPCB_Board board)
    {
        // Pads are looked up by unique id through this map, which is built once for the whole pin
        // loop.
        var primitivesMap = new PcbPrimitivesMap(board, TObjectId.ePadObject);
        // Flattens the pins of all document components. A pin is written only if it has a non-zero
        // hash, its pad still exists on the board, the pad has a net, and a layer can be chosen
        // for it.
        var pins = document.Components.SelectMany(c => c.Pins).ToList();
        foreach (var pin in pins)
        {
            if (pin.Hash == 0)
                continue;
            IPCB_Pad pcbPad = primitivesMap.GetPrimitiveByUniqueId(pin.Id) as IPCB_Pad;
            if ((pcbPad == null))
                continue;
            var pcbNet = pcbPad.GetPrimitiveNet();
            if (pcbNet == null)
            {
                continue;
            }
            var netName = pcbNet.GetState_Name();
            // For pins we need to make sure they are only located on the named layer
            var possibleLayers = board.GetPadLayers(pcbPad).ToList();
            // A single-layer pad uses its only layer. A pad on several layers is narrowed to the
            // layer of its parent component.
            var pcbPin = possibleLayers.FirstOrDefault();
            if (possibleLayers.Count > 1)
            {
                var pcbParentComp = pcbPad.GetState_Component();
                if (pcbParentComp != null)
                {
                    // If the component exists but none of the pad's layers match its layer, the
                    // result is null and the pin is skipped below. If there is no parent
                    // component, the first pad layer is kept.
                    pcbPin = possibleLayers
                        .Where(l => l.V7_LayerID().ID == pcbParentComp.GetState_V7Layer().ID)
                        .FirstOrDefault();
                }
            }
            
            if (pcbPin == null)
                continue;
            writer.WriteStartElement("pin");
            writer.WriteStartElement("position");
            // The position uses the pad's board location relative to the origin, in meters. Z is
            // the upper reference height of the chosen layer.
            GeneralHelper.WriteElementFloat(writer, "x", PcbHelper.CoordToMeters(pcbPad.GetState_XLocation() - originX));
            GeneralHelper.WriteElementFloat(writer, "y", PcbHelper.CoordToMeters(pcbPad.GetState_YLocation() - originY));
            GeneralHelper.WriteElementFloat(writer, "z", PcbHelper.CoordToMeters(GetLayerZ1(board, pcbPin)));
            writer.WriteEndElement();
            // The disc radius comes from the extent of all pins of the owning component in the
            // document model, not just from this pad. See GetDiskRadius for the formula.
            var pinBoundRect = GetComponentPinsBoundingBox(pin.Component);
            var compPinCount = pin.Component.Pins.Count();
            GeneralHelper.WriteElementFloat(writer, "disc_radius", PcbHelper.CoordToMeters(GetDiskRadius(pinBoundRect.x2 - pinBoundRect.x1, pinBoundRect.y2 - pinBoundRect.y1, compPinCount)));
            // stack_id is the reversed index of the layer among electrical layers
            // (GetLayerPosition). layer_id is the raw PCB layer id.
            GeneralHelper.WriteElementInt(writer, "stack_id", GetLayerPosition(board, pcbPin.V7_LayerID()));
            GeneralHelper.WriteElementInt(writer, "layer_id", pcbPin.V7_LayerID().ID);
            writer.WriteElementString("name", pin.Descriptor);
            GeneralHelper.WriteElementInt(writer, "hash", pin.Hash);
            GeneralHelper.WriteElementInt(writer, "preferential", 1);
            GeneralHelper.WriteElementInt(writer, "port", pin.Component.Port);
            writer.WriteElementString("net_name", netName);

            writer.WriteEndElement();
            // The PCB pad, not the document pin, is recorded, so callers can tell which board pads
            // made it into the file.
            document.WrittenPins.Add(pcbPad);
        }
    }

    /// <summary>
    /// Writes one instance per document component with a non-zero Port whose PCB component and
    /// layer can still be found. The bounding box spans the component's pad centres in X/Y and its
    /// layer's Z0 and Z1 heights in Z.
    /// </summary>
    private void WriteComponents(XmlWriter writer, IPDNADocument document, INetworkDataModel[] networks, IPCB_Board board)
    {
        var primitivesMap = new PcbPrimitivesMap(board, TObjectId.eComponentObject);
        // Component hashes are generated here rather than taken from the model. They start at
        // 1000000 and rise by one per written instance, so skipped components consume no value.
        int compHash = 1000000;
        foreach (var comp in document.Components)
        {
            if (comp.Port == 0)
                continue;
            var pcbComp = primitivesMap.GetPrimitiveByUniqueId(comp.Id) as IPCB_Component;
            if (pcbComp == null)
                continue;
            IPCB_LayerObject pcbLayer = board.GetPrimitiveLayer(pcbComp);
            if (pcbLayer == null)
                continue;

            writer.WriteStartElement("instance");
            writer.WriteStartElement("bounding_box");
            // The box comes from the PCB pads' centre locations, already shifted by the origin,
            // not from pad outlines.
            var boundRect = GetPcbComponentPinsBoundingBox(pcbComp);
            var z0 = PcbHelper.CoordToMeters(GetLayerZ0(board, pcbLayer));
            var z1 = PcbHelper.CoordToMeters(GetLayerZ1(board, pcbLayer));
            writer.WriteStartElement("min");
            GeneralHelper.WriteElementFloat(writer, "x", PcbHelper.CoordToMeters(boundRect.Left));
            GeneralHelper.WriteElementFloat(writer, "y", PcbHelper.CoordToMeters(boundRect.Bottom));
            // Min and Max are used because which of Z0 and Z1 is larger depends on whether the
            // layer is bottom oriented.
            GeneralHelper.WriteElementFloat(writer, "z", Math.Min(z0, z1));
            writer.WriteEndElement();
            writer.WriteStartElement("max");
            GeneralHelper.WriteElementFloat(writer, "x", PcbHelper.CoordToMeters(boundRect.Right));
            GeneralHelper.WriteElementFloat(writer, "y", PcbHelper.CoordToMeters(boundRect.Top));
            GeneralHelper.WriteElementFloat(writer, "z", Math.Max(z0, z1));
            writer.WriteEndElement();
            writer.WriteEndElement();
            GeneralHelper.WriteElementInt(writer, "stack_id", GetLayerPosition(board, pcbLayer.V7_LayerID()));
            GeneralHelper.WriteElementInt(writer, "layer_id", pcbLayer.V7_LayerID().ID);
            writer.WriteElementString("name", comp.Designator);
            GeneralHelper.WriteElementInt(writer, "hash", compHash++);
            GeneralHelper.WriteElementInt(writer, "preferential", 1);
            writer.WriteEndElement();
        }
    }
    /// <summary>
    /// Starts from inverted sentinel values and widens the box with each pad centre. For example,
    /// pads at (10,5) and (30,-2), after the origin shift, give Left 10, Right 30, Bottom -2, Top
    /// 5. With no pads, Left stays greater than Right.
    /// </summary>
    private CoordRect GetPcbComponentPinsBoundingBox(IPCB_Component pcbComp)
    {
        var boundRect = new CoordRect();
        boundRect.Left = int.MaxValue;
        boundRect.Bottom = int.MaxValue;
        boundRect.Right = int.MinValue;
        boundRect.Top = int.MinValue;
        // Only pad objects grouped under the component take part.
        var pads = pcbComp.GetGroupObjects(null, TObjectId.ePadObject).Cast<IPCB_Pad>();
        foreach (var pad in pads)
        {
            var x = pad.GetState_XLocation() - originX;
            var y = pad.GetState_YLocation() - originY;
            boundRect.Left = Math.Min(boundRect.Left, x);
            boundRect.Bottom = Math.Min(boundRect.Bottom, y);
            boundRect.Right = Math.Max(boundRect.Right, x);
            boundRect.Top = Math.Max(boundRect.Top, y);
        }
        return boundRect;
    }
    /// <summary>
    /// Same min/max scan as GetPcbComponentPinsBoundingBox, but it uses the document model's pin
    /// locations instead of PCB pads.
    /// </summary>
    private CoordRect GetComponentPinsBoundingBox(IComponentDataModel comp)
    {
        var boundRect = new CoordRect();
        boundRect.Left = int.MaxValue;
        boundRect.Bottom = int.MaxValue;
        boundRect.Right = int.MinValue;
        boundRect.Top = int.MinValue;
        foreach (var pin in comp.Pins)
        {
            var x = pin.Location.X - originX;
            var y = pin.Location.Y - originY;
            boundRect.Left = Math.Min(boundRect.Left, x);
            boundRect.Bottom = Math.Min(boundRect.Bottom, y);
            boundRect.Right = Math.Max(boundRect.Right, x);
            boundRect.Top = Math.Max(boundRect.Top, y);
        }
        return boundRect;
    }
    /// <summary>
    /// Returns true with the centre (relative to the origin) and radius when the primitive is round
    /// on the given layer. For a pad the radius is half its X size on that layer. For a via it is
    /// half its overall size, and vias always count as round. Any other object type returns false,
    /// with all outputs left at 0.
    /// </summary>
    private bool IsCirclePrimitive(IPCB_Primitive prim, IPCB_LayerObject layer, out int centerX, out int centerY, out int radius)
    {
        centerX = 0;
        centerY = 0;
        radius = 0;
        switch (prim.GetState_ObjectID())
        {
            case TObjectId.ePadObject:
                {
                    var pad = prim as IPCB_Pad;
                    var sizeX = pad.GetState_XSizeOnLayer(layer.V7_LayerID());
                    var sizeY = pad.GetState_YSizeOnLayer(layer.V7_LayerID());
                    var shape = pad.GetState_ShapeOnLayer(layer.V7_LayerID());
                    // A rounded pad with equal X and Y sizes is treated as a circle. For example,
                    // a 60 by 60 rounded pad gives radius 30, while a 60 by 40 one returns false.
                    if (shape == TShape.eRounded && sizeX == sizeY)
                    {
                        shape = TShape.eCircleShape;
                    }
                    if (shape != TShape.eCircleShape)
                        return false;
                    centerX = pad.GetState_XLocation() - originX;
                    centerY = pad.GetState_YLocation() - originY;
                    radius = sizeX / 2;
                    return true;
                }
            case TObjectId.eViaObject:
                {
                    var via = prim as IPCB_Via;
                    centerX = via.GetState_XLocation() - originX;
                    centerY = via.GetState_YLocation() - originY;
                    radius = via.GetState_Size() / 2;
                    return true;
                }
        }
        return false;
    }
    /// <summary>
    /// For each via layer, collects the vias in the selected nets whose low and high layers match
    /// that via layer's top and bottom layers. It then writes one via_layer element per net,
    /// holding the via circles and the layer's electrical and thermal properties.
    /// </summary>
    private void WriteViaLayersGeometry(XmlWriter writer, IPDNADocument document, INetworkDataModel[] networks, IPCB_Board board)
    {
        // With SkipGround set, only power nets are kept. Otherwise all network nets are kept.
        var netNames = document.SimulationSettings.SkipGround ? networks.GetPowerNetNames() : networks.GetNetsNames();
        // Passed to GetViaConnectedLayers so that the outermost connected layers are found among
        // these layers only.
        var electricalLayers = PcbHelper.GetElectricalLayers(board).ToList();
        // Write via layers
        foreach (var viaLayer in GetViaLayers(board))
        {
            // The whole board is scanned once per via layer, and the filter decides membership by
            // layer match.
            var pcbVias = board
                .GetBoardObjects(null, acceptPrimitiveFunc:
                p =>
                {
                    var netName = p.GetPrimitiveNet()?.GetState_Name();
                    if (!netNames.Contains(netName))
                        return false;
                    var via = p as IPCB_Via;
                    var lowLayerId = via.GetState_LowLayer().ID;
                    var highLayerId = via.GetState_HighLayer().ID;
                    if (useRealViaConnections)
                    {
                        board.GetViaConnectedLayers(via, electricalLayers, 
                            out IPCB_LayerObject connFirst, out IPCB_LayerObject connLast);
                        // A via with no connected layer gets id 0 on that side, which normally
                        // matches no via layer.
                        lowLayerId = connFirst?.V7_LayerID().ID ?? 0;
                        highLayerId = connLast?.V7_LayerID().ID ?? 0;
                    }
                    if ((lowLayerId == viaLayer.TopLayer.V7_LayerID().ID) && (highLayerId == viaLayer.BottomLayer.V7_LayerID().ID))
                        return true;
                    return false;
                }, TObjectId.eViaObject)
                .Cast<IPCB_Via>()
                .ToList();
            // Vias without a net group under a null key. GetNetIdByName then decides whether such
            // a group is written.
            var viasByNets = pcbVias.GroupBy(p => p.GetPrimitiveNet()?.GetState_Name());
            foreach (var pcbViasPerNetGroup in viasByNets)
            {
                var netName = pcbViasPerNetGroup.Key;
                // Keysight requires that all net names mentioned in the list are mentioned in the design. We will skip all other via
                // layers
                var netId = document.GetNetIdByName(netName);
                if (netId < 0)
                    continue;
                writer.WriteStartElement("via_layer");
                writer.WriteStartElement("geometry");
                writer.WriteStartElement("shapes");
                foreach (var pcbVia in pcbViasPerNetGroup)
                {
                    writer.WriteStartElement("shape");
                    writer.WriteStartElement("circle");
                    writer.WriteStartElement("center");
                    // Centre and radius are written as integer board coordinates relative to the
                    // origin. The xy_scale element written after the shapes converts them to
                    // meters.
                    GeneralHelper.WriteElementInt(writer, "x", pcbVia.GetState_XLocation() - originX);
                    GeneralHelper.WriteElementInt(writer, "y", pcbVia.GetState_YLocation() - originY);
                    writer.WriteEndElement();
                    // The radius is half the drill hole size, so the modelled barrel follows the
                    // hole rather than the via's pad size.
                    GeneralHelper.WriteElementInt(writer, "radius", pcbVia.GetState_HoleSize() / 2);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    // Each via is recorded only when it is actually written, which is after its
                    // net passes the net id check.
                    document.WrittenVias.Add(pcbVia);
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
                // xy_scale is the length in meters of one board coordinate unit, obtained by
                // converting 1.
                var pcbScale = PcbHelper.CoordToMeters(1);
                GeneralHelper.WriteElementFloat(writer, "xy_scale", pcbScale);
                // z0 is the bottom layer's Z0 and z1 is the top layer's Z0, matching how
                // GetViaLayerInfo measures thickness.
                GeneralHelper.WriteElementFloat(writer, "z0", PcbHelper.CoordToMeters(GetLayerZ0(board, viaLayer.BottomLayer)));
                GeneralHelper.WriteElementFloat(writer, "z1", PcbHelper.CoordToMeters(GetLayerZ0(board, viaLayer.TopLayer)));
                GeneralHelper.WriteElementInt(writer, "material_id", 1);
                GeneralHelper.WriteElementInt(writer, "dielectric_plating_material_id", 0);
                GeneralHelper.WriteElementInt(writer, "plating_enabled", 1);
                GeneralHelper.WriteElementFloat(writer, "plating_thickness", PcbHelper.MilToMeters(document.SimulationSettings.ViaPlatingThickness));
                writer.WriteElementString("conductorSurfacesRoughness_id", "-1");
                GeneralHelper.WriteElementInt(writer, "layer_id", viaLayer.Id);
                writer.WriteElementString("layer_name", viaLayer.Name);
                // Stack ids come from GetLayerPosition, so they count from the end of the
                // electrical layer list.
                GeneralHelper.WriteElementInt(writer, "bottom_stack_id", GetLayerPosition(board, viaLayer.BottomLayer.V7_LayerID()));
                GeneralHelper.WriteElementInt(writer, "top_stack_id", GetLayerPosition(board, viaLayer.TopLayer.V7_LayerID()));
                GeneralHelper.WriteElementInt(writer, "net_id", netId);
                writer.WriteElementString("net_names", netName);
                GeneralHelper.WriteElementFloat(writer, "thermal_conductivity_xy", SimulationParams.ThermalCopperConductivity);
                GeneralHelper.WriteElementFloat(writer, "thermal_conductivity_z", SimulationParams.ThermalCopperConductivity);
                GeneralHelper.WriteElementFloat(writer, "conductivity", document.SimulationSettings.BaseConductivity);
                GeneralHelper.WriteElementFloat(writer, "thermal_model_nominal_temperature", GetNominalTemperatureInKelvin(document.SimulationSettings));
                GeneralHelper.WriteElementFloat(writer, "thermal_model_linear_coefficient", GetThermalLinearCoefficient(document.SimulationSettings));
                GeneralHelper.WriteElementFloat(writer, "thermal_model_quadratic_coefficient", SimulationParams.ThermalQuadraticCoef);
                GeneralHelper.WriteElementInt(writer, "is_backdrill", 0);
                GeneralHelper.WriteElementInt(writer, "is_backdrill_from_top", 0);
                writer.WriteEndElement();
            }
        }
    }

    /// <summary>
    /// Selects the via-layer rule used by GetViaLayers and WriteViaLayersGeometry. When true, every
    /// layer pair is generated and vias are matched by their actually connected layers. When false,
    /// drill pairs and each via's own low and high layers are used.
    /// </summary>
    private bool useRealViaConnections;
    /// <summary>
    /// Writes multi-layer (through-hole) pads as via_layer elements, grouped by net like the vias.
    /// Each group spans from the bottom layer's Z0 to the top layer's Z0, while its layer id, name
    /// and stack ids are borrowed from the first via layer of GetViaLayers.
    /// </summary>
    private void WriteTHPadsGeometry(XmlWriter writer, IPDNADocument document, INetworkDataModel[] networks, IPCB_Board board)
    {
        // Uses the same net selection rule as WriteViaLayersGeometry.
        var netNames = document.SimulationSettings.SkipGround ? networks.GetPowerNetNames() : networks.GetNetsNames();
        // Write via layers
        // Setup an ad hoc layerset. By using eMultiLayerPad the function will retrieve the multi-layer top pad
        // which by Melnotro convention should be the largest thru-hole pad
        IPCB_LayerSet layerSet = IPCB_LayerSetUtilsHelper.CreateLayerSet(GlobalVars.PCBServer.LayerSet());
        // Restricting the layer set to the multi-layer entry limits the search to pads placed on
        // the multi-layer.
        layerSet.Include(new V7_Layer(TV6_Layer.eMultiLayer));
        // Only the first via layer is used, and it supplies the layer_id, layer_name and stack ids
        // of every through-hole group below.
        var viaLayer = GetViaLayers(board).FirstOrDefault();
        var pcbVias = board
            .GetBoardObjects(layerSet, acceptPrimitiveFunc:
            p =>
            {
                var netName = p.GetPrimitiveNet()?.GetState_Name();
                if (!netNames.Contains(netName))
                    return false;
                return true;
            }, TObjectId.ePadObject)
            .Cast<IPCB_Pad>()
            .ToList();
        // As with vias, each net gets its own via_layer element, and pads without a net group
        // under a null key.
        var viasByNets = pcbVias.GroupBy(p => p.GetPrimitiveNet()?.GetState_Name());
        foreach (var pcbViasPerNetGroup in viasByNets)
        {
            // Keysight requires that all net names mentioned in the list are mentioned in the design. We will skip all other via
            // layers
            var netName = pcbViasPerNetGroup.Key;
            // A group is skipped when the document has no id for its net, so none of its pads are
            // recorded in WrittenVias.
            var netId = document.GetNetIdByName(netName);
            if (netId < 0)
                continue;
            writer.WriteStartElement("via_layer");
            writer.WriteStartElement("geometry");
            writer.WriteStartElement("shapes");
            foreach (var pcbVia in pcbViasPerNetGroup)
            {
                writer.WriteStartElement("shape");
                writer.WriteStartElement("circle");
                writer.WriteStartElement("center");
                GeneralHelper.WriteElementInt(writer, "x", pcbVia.GetState_XLocation() - originX);
                GeneralHelper.WriteElementInt(writer, "y", pcbVia.GetState_YLocation() - originY);
                writer.WriteEndElement();
                GeneralHelper.WriteElementInt(writer, "radius", pcbVia.GetState_HoleSize() / 2);
                writer.WriteEndElement();
                writer.WriteEndElement();
                document.WrittenVias.Add(pcbVia);
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
            var pcbScale = PcbHelper.CoordToMeters(1);
            GeneralHelper.WriteElementFloat(writer, "xy_scale", pcbScale);
            // The Z span is fixed from the bottom copper layer's Z0 to the top copper layer's Z0,
            // whatever layers the pad actually reaches.
            GeneralHelper.WriteElementFloat(writer, "z0", PcbHelper.CoordToMeters(GetLayerZ0(board, board.GetState_LayerStack().LayerObject(TV6_Layer.eBottomLayer))));
            GeneralHelper.WriteElementFloat(writer, "z1", PcbHelper.CoordToMeters(GetLayerZ0(board, board.GetState_LayerStack().LayerObject(TV6_Layer.eTopLayer))));
            GeneralHelper.WriteElementInt(writer, "material_id", 1);
            GeneralHelper.WriteElementInt(writer, "dielectric_plating_material_id", 0);
            GeneralHelper.WriteElementInt(writer, "plating_enabled", 1);
            GeneralHelper.WriteElementFloat(writer, "plating_thickness", PcbHelper.MilToMeters(document.SimulationSettings.ViaPlatingThickness));
            writer.WriteElementString("conductorSurfacesRoughness_id", "-1");
            GeneralHelper.WriteElementInt(writer, "layer_id", viaLayer.Id);
            writer.WriteElementString("layer_name", viaLayer.Name);
            GeneralHelper.WriteElementInt(writer, "bottom_stack_id", GetLayerPosition(board, viaLayer.BottomLayer.V7_LayerID()));
            GeneralHelper.WriteElementInt(writer, "top_stack_id", GetLayerPosition(board, viaLayer.TopLayer.V7_LayerID()));
            GeneralHelper.WriteElementInt(writer, "net_id", netId);
            writer.WriteElementString("net_names", netName);
            GeneralHelper.WriteElementFloat(writer, "thermal_conductivity_xy", SimulationParams.ThermalCopperConductivity);
            GeneralHelper.WriteElementFloat(writer, "thermal_conductivity_z", SimulationParams.ThermalCopperConductivity);
            GeneralHelper.WriteElementFloat(writer, "conductivity", document.SimulationSettings.BaseConductivity);
            GeneralHelper.WriteElementFloat(writer, "thermal_model_nominal_temperature", GetNominalTemperatureInKelvin(document.SimulationSettings));
            GeneralHelper.WriteElementFloat(writer, "thermal_model_linear_coefficient", GetThermalLinearCoefficient(document.SimulationSettings));
            GeneralHelper.WriteElementFloat(writer, "thermal_model_quadratic_coefficient", SimulationParams.ThermalQuadraticCoef);
            writer.WriteEndElement();
        }
    }
    /// <summary>
    /// Writes one dielectric_layer per inner dielectric. Every one reuses the same board outline as
    /// its shape and takes its heights and thickness from the layer stack.
    /// </summary>
    private void WriteDielectricLayersGeometry(XmlWriter writer, IPDNADocument document, INetworkDataModel[] networks, IPCB_Board board)
    {
        // The board outline polygon is fetched once and shared by all dielectric layers.
        var boardShape = board.GetState_BoardOutline().BoardOutline_GeometricPolygon();

        foreach (var layerObj in PcbHelper.GetInnerDielectricLayers(board))
        {
            writer.WriteStartElement("dielectric_layer");
            writer.WriteStartElement("geometry");
            writer.WriteStartElement("shapes");
            writer.WriteStartElement("shape");
            writer.WriteStartElement("contour");
            // Only the first contour of the outline is written, with each point shifted by the
            // board origin.
            var contour = boardShape.GetState_Contour(0);
            for (int i = 0; i < contour.GetState_Count(); i++)
            {
                writer.WriteStartElement("point");
                GeneralHelper.WriteElementInt(writer, "x", contour.GetState_PointX(i) - originX);
                GeneralHelper.WriteElementInt(writer, "y", contour.GetState_PointY(i) - originY);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
            var pcbScale = PcbHelper.CoordToMeters(1);
            GeneralHelper.WriteElementFloat(writer, "xy_scale", pcbScale);
            GeneralHelper.WriteElementFloat(writer, "z0", PcbHelper.CoordToMeters(GetLayerZ0(board, layerObj)));
            GeneralHelper.WriteElementFloat(writer, "z1", PcbHelper.CoordToMeters(GetLayerZ1(board, layerObj)));
            // Material id 3 and conductivity 0 mark the layer as insulating. Its loss tangent,
            // permittivity and thermal conductivity are fixed simulation constants.
            GeneralHelper.WriteElementInt(writer, "material_id", 3);
            GeneralHelper.WriteElementFloat(writer, "thickness", PcbHelper.CoordToMeters(layerObj.GetThickness()));
            GeneralHelper.WriteElementInt(writer, "layer_id", layerObj.V7_LayerID().ID);
            writer.WriteElementString("layer_name", layerObj.GetState_LayerName());
            GeneralHelper.WriteElementFloat(writer, "thermal_conductivity_xy", SimulationParams.ThermalPrepregConductivity);
            GeneralHelper.WriteElementFloat(writer, "thermal_conductivity_z", SimulationParams.ThermalPrepregConductivity);
            GeneralHelper.WriteElementFloat(writer, "conductivity", 0);
            GeneralHelper.WriteElementFloat(writer, "tanD", SimulationParams.PrepregLossTangent);
            GeneralHelper.WriteElementFloat(writer, "epsilonR", SimulationParams.PrepregRelativePermitivity);
            writer.WriteEndElement();
        }
    }
    /// <summary>
    /// Returns the layer's index counted from the end of the electrical layer list. For example,
    /// with 4 electrical layers, the first gives 3 and the last gives 0. A layer not in the list
    /// gets IndexOf -1 and so returns the layer count.
    /// </summary>
    private int GetLayerPosition(IPCB_Board board, V7_LayerBase layerV7)
    {
        var binderLayerIds = PcbHelper.GetElectricalLayers(board)
            .Select(l => l.V7_LayerID().ID)
            .ToList();
        return binderLayerIds.Count - binderLayerIds.IndexOf(layerV7.ID) - 1;
    }
    /// <summary>
    /// The Z reference is the top of the bottom layer. The Z0 and Z1 heights below are distances
    /// from this value.
    /// </summary>
    private int GetLayersZOrigin(IPCB_Board board)
    {
        var layerBottom = board.GetState_LayerStack().LayerObject(TV6_Layer.eBottomLayer);
        return board.GetState_LayerStack().Get_ZTop(layerBottom);
    }
    /// <summary>
    /// Returns the layer's Z1 height as zOrigin minus its top face, or minus its bottom face for a
    /// bottom-oriented layer. For example, with zOrigin 1000, ZTop 200 and ZBottom 250, a normal
    /// layer gives 800 and a bottom-oriented one gives 750.
    /// </summary>
    private int GetLayerZ1(IPCB_Board board, IPCB_LayerObject layerObj)
    {
        int zOrigin = GetLayersZOrigin(board);
        int layerZTop = board.GetState_LayerStack().Get_ZTop(layerObj);
        int layerZBottom = board.GetState_LayerStack().Get_ZBottom(layerObj);
        if (PcbHelper.IsBottomOrientedLayer(board, layerObj))
            return zOrigin - layerZBottom;
        return zOrigin - layerZTop;
    }
    /// <summary>
    /// The mirror of GetLayerZ1: it uses the bottom face for normal layers and the top face for
    /// bottom-oriented ones. With the same figures, a normal layer gives 750 and a bottom-oriented
    /// one gives 800. Together the two bound the layer's thickness.
    /// </summary>
    private int GetLayerZ0(IPCB_Board board, IPCB_LayerObject layerObj)
    {
        int zOrigin = GetLayersZOrigin(board);
        int layerZTop = board.GetState_LayerStack().Get_ZTop(layerObj);
        int layerZBottom = board.GetState_LayerStack().Get_ZBottom(layerObj);
        if (PcbHelper.IsBottomOrientedLayer(board, layerObj))
            return zOrigin - layerZTop;
        return zOrigin - layerZBottom;
    }
    private double GetDiskRadius(double compSizeX, double compSizeY, int compPinCount)
    {
        // Takes two fifths of the pin bounding box's width plus height, divided per pin. For
        // example, a 400 by 200 box with 8 pins gives 2 * 600 / 8 / 5 = 30 coordinate units.
        var diskRadius = 2 * (compSizeX + compSizeY) / compPinCount / 5;
        return diskRadius;
    }
    /// <summary>
    /// The work temperature is treated as Fahrenheit and converted to Kelvin for the thermal model.
    /// </summary>
    private double GetNominalTemperatureInKelvin(ISimulationSettings simulationSettings)
    {
        return MathHelper.FahrenheitToKelvin(simulationSettings.WorkTemperature);
    }
    /// <summary>
    /// The linear thermal coefficient written to the file is the negated temperature compensation
    /// setting.
    /// </summary>
    private double GetThermalLinearCoefficient(ISimulationSettings simulationSettings)
    {
        return -simulationSettings.TemperatureCompensation;
    }
}
