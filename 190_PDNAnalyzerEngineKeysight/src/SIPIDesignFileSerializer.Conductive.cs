using PCB;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Helpers;
using RT_PCB;
using System.Linq;
using System.Xml;

namespace PDNAnalyzer.Engine.Keysight;

/// <summary>
/// The other half of the SIPI design file's writer: the copper of the conductive layers, one
/// conductive layer section a layer and net, in the same form as the via and dielectric layers.
/// </summary>
internal partial class SIPIDesignFileSerializer
{
    /// <summary>The copper primitives a conductive layer is made of (split planes for internal planes).</summary>
    private static readonly TObjectId[] conductiveObjectIds =
    {
        TObjectId.eTrackObject, TObjectId.eArcObject, TObjectId.eFillObject, TObjectId.eRegionObject,
        TObjectId.ePolyObject, TObjectId.eSplitPlaneObject, TObjectId.ePadObject, TObjectId.eViaObject,
    };

    private void WriteConductiveLayersGeometry(XmlWriter writer, IPDNADocument document, INetworkDataModel[] networks, IPCB_Board board)
    {
        var netNames = document.SimulationSettings.SkipGround ? networks.GetPowerNetNames() : networks.GetNetsNames();
        foreach (var layerObj in PcbHelper.GetElectricalLayers(board))
        {
            IPCB_LayerSet layerSet = IPCB_LayerSetUtilsHelper.CreateLayerSet(GlobalVars.PCBServer.LayerSet());
            layerSet.Include(layerObj.V7_LayerID());
            var primitives = board
                .GetBoardObjects(layerSet, p => netNames.Contains(p.GetPrimitiveNet()?.GetState_Name()) && p.DefinedOnLayer(layerObj), conductiveObjectIds)
                .ToList();
            foreach (var primitivesPerNetGroup in primitives.GroupBy(p => p.GetPrimitiveNet()?.GetState_Name()))
            {
                // Only the nets the document knows are written, as for the via layers.
                var netName = primitivesPerNetGroup.Key;
                var netId = document.GetNetIdByName(netName);
                if (netId < 0)
                    continue;
                writer.WriteStartElement("conductive_layer");
                writer.WriteStartElement("geometry");
                writer.WriteStartElement("shapes");
                foreach (var prim in primitivesPerNetGroup)
                    WriteShape(writer, prim, layerObj);
                writer.WriteEndElement();
                writer.WriteEndElement();
                GeneralHelper.WriteElementFloat(writer, "xy_scale", PcbHelper.CoordToMeters(1));
                GeneralHelper.WriteElementFloat(writer, "z0", PcbHelper.CoordToMeters(GetLayerZ0(board, layerObj)));
                GeneralHelper.WriteElementFloat(writer, "z1", PcbHelper.CoordToMeters(GetLayerZ1(board, layerObj)));
                GeneralHelper.WriteElementInt(writer, "material_id", 1);
                GeneralHelper.WriteElementFloat(writer, "thickness", PcbHelper.CoordToMeters(layerObj.GetThickness()));
                writer.WriteElementString("conductorSurfacesRoughness_id", "-1");
                GeneralHelper.WriteElementInt(writer, "layer_id", layerObj.V7_LayerID().ID);
                writer.WriteElementString("layer_name", layerObj.GetState_LayerName());
                GeneralHelper.WriteElementInt(writer, "stack_id", GetLayerPosition(board, layerObj.V7_LayerID()));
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
    }

    /// <summary>
    /// A round pad or a via is written as a circle; any other primitive as the outline of its
    /// copper on the layer, a hole in it (an antipad in a plane) as a void.
    /// </summary>
    private void WriteShape(XmlWriter writer, IPCB_Primitive prim, IPCB_LayerObject layerObj)
    {
        if (IsCirclePrimitive(prim, layerObj, out var centerX, out var centerY, out var radius))
        {
            writer.WriteStartElement("shape");
            writer.WriteStartElement("circle");
            writer.WriteStartElement("center");
            GeneralHelper.WriteElementInt(writer, "x", centerX);
            GeneralHelper.WriteElementInt(writer, "y", centerY);
            writer.WriteEndElement();
            GeneralHelper.WriteElementInt(writer, "radius", radius);
            writer.WriteEndElement();
            writer.WriteEndElement();
            return;
        }
        var polygon = GlobalVars.PCBServer.PCBContourMaker().MakeContour(prim, 0, layerObj.V6_LayerID());
        if (polygon == null)
            return;
        for (int c = 0; c < polygon.GetState_Count(); c++)
        {
            var contour = polygon.GetState_Contour(c);
            writer.WriteStartElement("shape");
            writer.WriteStartElement(polygon.GetState_IsHole(c) ? "void" : "contour");
            for (int i = 0; i < contour.GetState_Count(); i++)
            {
                writer.WriteStartElement("point");
                GeneralHelper.WriteElementInt(writer, "x", contour.GetState_PointX(i) - originX);
                GeneralHelper.WriteElementInt(writer, "y", contour.GetState_PointY(i) - originY);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
    }
}
