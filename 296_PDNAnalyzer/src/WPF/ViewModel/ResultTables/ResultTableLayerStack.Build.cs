using PDNAnalyzer.Source_Code;

namespace PDNAnalyzer.WPF.ViewModel.ResultTables
{
    public partial class ResultTableLayerStack
    {
        /// <summary>
        /// The board's physical layers from top to bottom (this constructor was not in the tree;
        /// written from its caller, the report, and the table's constants and material texts): the
        /// layer's name, its kind (a dielectric's material type, else copper), its material, its
        /// thickness in the board's unit (mm or mil) and, for the outer copper layers, their side.
        /// </summary>
        public ResultTableLayerStack(SimulatorManager simulator, string tableId) : base(simulator, tableId)
        {
            bool metric = simulator.GetBoardUnit() == RT_PCB.TUnit.eMetric;
            string unitName = metric ? UnitMetricName : UnitImperialName;
            Header = new Line("Layer", "Type", "Material", "Thickness (" + unitName + ")", "Orientation");

            RT_PCB.IPCB_LayerStack layerStack = simulator.Board.GetState_LayerStack();
            RT_PCB.IPCB_LayerObject firstCopper = null, lastCopper = null;
            for (var layer = layerStack.First(RT_PCB.TLayerClassID.eLayerClass_Physical); layer != null; layer = layerStack.Next(RT_PCB.TLayerClassID.eLayerClass_Physical, layer))
            {
                if (layer is RT_PCB.IPCB_DielectricLayer)
                    continue;
                if (firstCopper == null)
                    firstCopper = layer;
                lastCopper = layer;
            }

            for (var layer = layerStack.First(RT_PCB.TLayerClassID.eLayerClass_Physical); layer != null; layer = layerStack.Next(RT_PCB.TLayerClassID.eLayerClass_Physical, layer))
            {
                var dielectric = layer as RT_PCB.IPCB_DielectricLayer;
                int thickness = dielectric != null ? dielectric.GetState_DielectricHeight()
                    : (layer as RT_PCB.IPCB_ElectricalLayer)?.GetState_CopperThickness() ?? 0;
                double thicknessInUnit = metric ? EDP.Utils.CoordToMMs(thickness) : EDP.Utils.CoordToMils(thickness);
                string orientation = dielectric != null ? "" : layer == firstCopper ? OrientationNameTop : layer == lastCopper ? OrientationNameBottom : "";

                AddStringsLine(
                    layer.GetState_LayerName(),
                    dielectric != null ? GetMaterialTypeString(dielectric) : "Copper",
                    dielectric != null ? dielectric.GetState_DielectricMaterial() : "Copper",
                    PDNA.Common.StringUtils.DoubleToEngineerString(thicknessInUnit, DefaultSignificantCount),
                    orientation);
            }
        }
    }
}
