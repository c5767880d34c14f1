using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using PDNA.DataModel;

namespace PDNAnalyzer.Source_Code
{
    /// <summary>
    /// The simulation engine's settings script (no file of this part held it; written from its
    /// callers, the simulator's script and result loading): the board's ODB++ file, the metal's
    /// conductivity and via wall, the layers, and each virtual component with its number, kind,
    /// values and pins (ODB++ designators, as the engine's result files name them). The virtual
    /// components are numbered in one order, so the numbers the engine writes back find their
    /// models: the networks' sources, loads and other elements, then the voltage regulators.
    /// </summary>
    internal class SolverSettingsGenerator : ISolverSettingsGenerator
    {
        private readonly SimulatorManager simulator;

        public SolverSettingsGenerator(SimulatorManager simulator)
        {
            this.simulator = simulator;
        }

        public IEnumerable<VirtualCompId> BuildVirtualCompIds()
        {
            var ids = new List<VirtualCompId>();
            int id = 1;
            foreach (CompPinModel model in simulator.GetNetworkModels().Concat(simulator.VoltageRegulators).Distinct())
            {
                ids.Add(new VirtualCompId(model, GetIdType(model), id++));
            }
            return ids;
        }

        private static VirtualCompIdType GetIdType(CompPinModel model)
        {
            switch (model)
            {
                case BatterySourceModel _: return VirtualCompIdType.Source;
                case CurrentLoadModel _: return VirtualCompIdType.Current;
                case ResisterLoadModel _: return VirtualCompIdType.Resistor;
                case VoltageRegulatorModel _: return VirtualCompIdType.Vrm;
                default: return VirtualCompIdType.Unknown;
            }
        }

        /// <summary>Python syntax, as the engine reads its settings (the file is a .py script).</summary>
        public void GenerateSettingsFile(string fileName)
        {
            var conductors = simulator.Settings.Conductors;
            var script = new StringBuilder();
            script.AppendLine("# PDN analyzer simulation settings");
            script.AppendLine("board = " + Quote(simulator.BoardInfo.OdbFile));
            script.AppendLine("conductivity = " + Number(conductors.ConductivitySettings.WorkConductivity));
            script.AppendLine("via_wall_thickness_mil = " + Number(conductors.ViaWallThickness));
            script.AppendLine("layers = [");
            foreach (LayerObject layer in simulator.Layers.Where(x => x.Info != null && !x.IsSynthetic))
            {
                script.AppendLine("    (" + Quote(layer.Info.OdbName) + ", " + Number(layer.Info.Thickness) + ", " + Number(layer.Info.Z) + ", "
                    + (layer.Info.IsElectricalLayer ? "True" : "False") + "),");
            }
            script.AppendLine("]");
            script.AppendLine("components = [");
            foreach (VirtualCompId vcomp in BuildVirtualCompIds())
            {
                script.AppendLine("    {\"id\": " + vcomp.ID + ", \"kind\": " + Quote(vcomp.IdType.ToString()) + ", \"type\": " + Quote(vcomp.Model.DeviceType.ToString())
                    + Values(vcomp.Model) + ", \"pins\": [" + string.Join(", ", vcomp.Model.AllPins.Where(x => x?.Component != null)
                        .Select(x => "(" + Quote(simulator.BoardInfo.GetOdbComponentDesignator(x.Component)) + ", " + Quote(simulator.BoardInfo.GetOdbPinDesignator(x)) + ", " + Quote(x.Net) + ")")) + "]},");
            }
            script.AppendLine("]");
            File.WriteAllText(fileName, script.ToString());
        }

        private static string Values(CompPinModel model)
        {
            switch (model)
            {
                case BatterySourceModel source:
                    return ", \"voltage\": " + Number(source.VoltageParameter) + ", \"resistance\": " + Number(source.ResistanceParameter);
                case CurrentLoadModel load:
                    return ", \"current\": " + Number(load.LoadCurrentParameter);
                case ResisterLoadModel load:
                    return ", \"resistance\": " + Number(load.ResistanceParameter);
                case VoltageRegulatorModel vrm:
                    return ", \"voltage\": " + Number(vrm.VoltageParameter) + ", \"resistance\": " + Number(vrm.ResistanceParameter);
                default:
                    return "";
            }
        }

        private static string Number(double value) => value.ToString("R", CultureInfo.InvariantCulture);

        private static string Quote(string value) => "r\"" + (value ?? "").Replace("\"", "") + "\"";
    }
}
