/*
 * Holds the display state for simulation results: which quantity is drawn (voltage or current
 * density), how its colour range is chosen, in which units values and sizes are shown, per-network
 * filters and the active 2D/3D view configuration. Static helpers convert current density between
 * the kernel's A/m^2 and the display unit, and instance wrappers apply the chosen unit.
 * SetSimulator must run before any method that uses the simulator, and ReinitAfterMeshLoaded
 * rebuilds filters, super rails and the layer spacing after each mesh load. ToJsonColorLegend and
 * GetMinMaxDisplayedValueRange turn that state into a colour-scale legend placed under the result
 * meshes. Compare and ApplyFieldsFrom cover only the two settings that force a visual refresh or a
 * new analysis.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.Serialization;
using PDNAnalyzer.Source_Code;
using PDNA.DataModel;
using PDNAnalyzer.WPF.ViewModel;
using static PDNAnalyzer.Source_Code.CurrentDirectionArrows.Helper;
using PDNAnalyzer.Data.Common;
using System.IO;
using PDNAnalyzer.Common;
using PDNAnalyzer.Source_Code.EquipotentialLines;

namespace PDNAnalyzer.Data.Settings
{
    [DataContract]
    public class VisualisationSettings : SimulationSettingsBase
    {
        public const int NavigatedLocationSize = 4000000;

        /// <summary>
        /// Unit in which the simulation kernel reports current density; every system value passed
        /// to the conversion helpers below is taken to be in this unit.
        /// </summary>
        public const VisualisationSettings.CurrentDensityUnit SystemCurrentDensityUnits = CurrentDensityUnit.APerM2;
        public enum CurrentDensityUnit
        {
            APerM2, // by sim kernel
            APerMM2,
            APerMil2
        }
        public enum ValueScaleType
        {
            Auto,
            SplitRange,
            Manual
        }

        public enum MeshKind { Voltage, CurrentDensity }
        public enum DisplayMode { PDN2D = 0, PDN3D = 1 }
        public enum OverlayMode { Disabled = 0, Enabled = 1 }

        #region strings
        /// <summary>
        /// Gives the label text for a unit; a value outside the three enum members gets an empty
        /// string.
        /// </summary>
        public static string GetCurrentDensityUnitString(CurrentDensityUnit unit)
        {
            string unitString = "";
            switch (unit)
            {
                case CurrentDensityUnit.APerM2: unitString = "A/m^2"; break;
                case CurrentDensityUnit.APerMM2: unitString = "A/mm^2"; break;
                case CurrentDensityUnit.APerMil2: unitString = "A/mil^2"; break;
            }
            return unitString;
        }
        #endregion

        #region conversions
        /// <summary>
        /// Multiplies the A/m^2 value by the square metres in one display area unit: 1 mm^2 is 1e-6
        /// m^2 and 1 mil^2 is (25.4e-6 m)^2, which is 6.4516e-10 m^2. For example, 2e6 A/m^2
        /// becomes 2 A/mm^2, or about 1.29e-3 A/mil^2. An unknown unit returns the value unchanged.
        /// </summary>
        public static double ConvertCurrentDensityFromSystemToDisplay(double value, CurrentDensityUnit displayUnits)
        {
            double result = value;
            switch (displayUnits)
            {
                case CurrentDensityUnit.APerM2: result = value; break;
                case CurrentDensityUnit.APerMM2: result = value * 1e-6; break;
                case CurrentDensityUnit.APerMil2: result = value * 6.4516e-10; break;
            }
            return result;
        }
        /// <summary>
        /// Exact inverse of ConvertCurrentDensityFromSystemToDisplay, dividing by the same factors,
        /// so 2 A/mm^2 goes back to 2e6 A/m^2.
        /// </summary>
        public static double ConvertCurrentDensityFromDisplayToSystem(double value, CurrentDensityUnit displayUnits)
        {
            double result = value;
            switch (displayUnits)
            {
                case CurrentDensityUnit.APerM2: result = value; break;
                case CurrentDensityUnit.APerMM2: result = value / 1e-6; break;
                case CurrentDensityUnit.APerMil2: result = value / 6.4516e-10; break;
            }
            return result;
        }
        #endregion
        /// <summary>
        /// Number of coloured cells in the legend strip; both ToJsonColorLegend and
        /// GetColorLegendBounds size the strip from it, so the two stay in step.
        /// </summary>
        private const int ColorLegendRectsCount = 50;
        #region Public Properties
        [DataMember]
        public bool EnableCurrentDensityNoiseFiltering { get; set; }

        /// <summary>
        /// Names the display unit for sizes, matching ConvertSizeFromMilsToDisplay: microns on
        /// metric boards and mils otherwise.
        /// </summary>
        public static string GetUnitSizeName(RT_PCB.TUnit unit)
        {
            switch (unit)
            {
                case RT_PCB.TUnit.eMetric: return "μm";
                case RT_PCB.TUnit.eImperial:
                default: return "mil";
            }
        }
        public double ManualScaleMinValue { get; set; }
        public double ManualScaleMaxValue { get; set; }
        /// <summary>
        /// Current density labels are spread logarithmically in ToJsonColorLegend, so this is true
        /// only for that mesh kind and voltage stays linear.
        /// </summary>
        public bool UseLogScale
        {
            get { return this.LoadMeshKind == MeshKind.CurrentDensity; }
        }
        /// <summary>
        /// Added, in mils, to every vertex and text position of the colour legend before conversion
        /// to board coordinates.
        /// </summary>
        public double XOffsetMils { get; set; }
        public double YOffsetMils { get; set; }
        public MeshKind LoadMeshKind { get; set; }
        /// <summary>
        /// Keyed by the simulator object and each of its networks; ReinitAfterMeshLoaded fills it
        /// and CurrentNodeFilter looks entries up by SelectedNode.
        /// </summary>
        public Dictionary<Object, VisualisationFilter> Filters { get; private set; }
        public object SelectedNode { get; private set; }

        public VisualisationFilter ForcedNodeFilter { get; set; }
        /// <summary>
        /// A forced filter takes priority. Otherwise the filter of the selected model is used, and
        /// the result is null when nothing is selected or the selection has no filter.
        /// </summary>
        public VisualisationFilter CurrentNodeFilter
        {
            get {
                if (ForcedNodeFilter != null) return ForcedNodeFilter;

                if (SelectedNode == null)
                    return null;
                if (!Filters.ContainsKey(SelectedNode))
                    return null;
                return Filters[SelectedNode];
            }
        }
        public ValueScaleType ValueScaleBy { get; set; }

        [DataMember]
        public CurrentDensityUnit CurrentDensityUnits { get; set; }

        public DisplayMode CurrentDisplayMode { get; set; }

        [DataMember]
        public OverlayMode CurrentOverlayMode { get; set; }

        public NetworkSuperRailsSet SuperRailsSet { get; private set; }

        private double currentThreshold;
        /// <summary>
        /// Setting a new threshold resets both iteration indices to -1, so any walk over children
        /// or maxima tied to the old threshold starts again. Assigning the same value leaves the
        /// indices as they are.
        /// </summary>
        public double CurrentDensityThreshold
        {
            get { return currentThreshold; }
            set {
                if (currentThreshold != value)
                {
                    currentThreshold = value;
                    CurrentChildIndex = -1;
                    CurrentMaxIndex = -1;
                }
            }
        }
        public int CurrentChildIndex { get; set; }
        public int CurrentMaxIndex { get; set; }

        // current direction arrows
        public CurrentDirectionArrowsType DrawCurrentDensityArrowsType { get; set; }
        /// <summary>
        /// Smallest non-zero Z gap between drawn layers; it is 1 after Reset and is recomputed by
        /// UpdateMinInterlayerDistance once a mesh is loaded.
        /// </summary>
        public double MinimumInterlayerDistance { get; set; }

        // equipotential lines
        public PDNAnalyzer.Source_Code.EquipotentialLines.Settings EquipotentialLinesSettings { get; set; }
        #endregion

        #region Public methods
        public VisualisationSettings()
        {
            this.Reset();
        }

        #region Initialization
        /// <summary>
        /// Keeps the board's current view configuration as the default, which
        /// RestoreDefaultViewConfig later reapplies. The methods that use the simulator need this
        /// call first.
        /// </summary>
        public void SetSimulator(SimulatorManager simulator)
        {
            this.simulator = simulator;
            simulator.Board.GetState_ViewConfigAsString(out defaultViewConfigType, out defaultViewConfig);
        }
        #endregion

        #region OnNodeSelected
        /// <summary>
        /// Stores the model behind a simulator or network view model. Any other node type leaves
        /// the previous selection in place.
        /// </summary>
        public void OnNodeSelected(Object node)
        {
            if (node is SimulatorViewModel)
            {
                SelectedNode = (node as SimulatorViewModel).Model;
            }
            else if (node is NetworkViewModel)
            {
                SelectedNode = (node as NetworkViewModel).Model;
            }
        }
        #endregion

        #region Setting of view mode
        /// <summary>
        /// Records both modes and loads the matching view configuration file; it returns true in
        /// every case, even when no file could be applied.
        /// </summary>
        public bool SetView (DisplayMode displayMode, OverlayMode overlayMode)
        {
            this.CurrentDisplayMode = displayMode;
            this.CurrentOverlayMode = overlayMode;
            ResetView();

            return true;
        }

        private String defaultViewConfigType;
        private string defaultViewConfig;

        /// <summary>
        /// Looks for the file next to the executing assembly. A missing or empty file leaves the
        /// board's view untouched, so the call does nothing without raising an error.
        /// </summary>
        private void SetViewConfigByFileName(String configType, String configFileName)
        {
            String binFolder = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            String fileName = binFolder + @"\" + configFileName;

            String config;
            if (File.Exists(fileName) && ReadViewConfigFile(fileName, out config))
            {
                simulator.Board.SetState_ViewConfigFromString_ForceRebuild(configType, config);
            }
        }

        /// <summary>
        /// Selects one of four files: 3D or 2D, each with an overlay variant. The config type
        /// passed with the text follows only the display mode, even where the file name ends in
        /// .txt.
        /// </summary>
        private void SetViewConfig(DisplayMode displayMode, OverlayMode overlayMode)
        {
            String configType;
            String configFileName;

            if (displayMode == DisplayMode.PDN3D)
            {
                configType = ".config_3d";
                configFileName = overlayMode == OverlayMode.Enabled ? "3DOverlayViewConfig.config_3d" : "3DViewConfig.txt";
            }
            else
            {
                configType = ".config_2dsimple";
                configFileName = overlayMode == OverlayMode.Enabled ? "2DOverlayViewConfig.config_2dsimple" : "2DViewConfig.txt";
            }

            SetViewConfigByFileName(configType, configFileName);
        }

        public void ResetView()
        {
            SetViewConfig(CurrentDisplayMode, CurrentOverlayMode);
        }

        private PDNAnalyzer.Source_Code.SimulatorManager simulator;
        /// <summary>
        /// Picks the standard file from the board's current 2D/3D state rather than from
        /// CurrentDisplayMode, so the result follows what the board shows.
        /// </summary>
        public void SetToStandardView()
        {
            String configType, configFileName;

            if (!simulator.Board.GetState_ViewConfigIs3D())
            {
                configType = ".config_2dsimple";
                configFileName = "Standard_2D.config_2dsimple";
            }
            else
            {
                configType = ".config_3d";
                configFileName = "Standard_3D.config_3d";
            }

            SetViewConfigByFileName(configType, configFileName);
        }

        public void SetDefault2DViewConfig()
        {
            String configType = ".config_2dsimple";
            String binFolder = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            String fileName = binFolder + @"\" + "Melnotro 2D ClearLayerView.config_2dsimple";

            String config;
            if (File.Exists(fileName) && ReadViewConfigFile(fileName, out config))
            {
                simulator.Board.SetState_ViewConfigFromString_ForceRebuild(configType, config);
            }
        }

        /// <summary>
        /// Reapplies the strings captured in SetSimulator, which forces a rebuild.
        /// </summary>
        public void RestoreDefaultViewConfig()
        {
            simulator.Board.SetState_ViewConfigFromString_ForceRebuild(defaultViewConfigType, defaultViewConfig);
        }

        /// <summary>
        /// Returns false for an empty file, so callers skip applying it; read errors are not caught
        /// here.
        /// </summary>
        private bool ReadViewConfigFile(String fileName, out String config)
        {
            config = "";
            using (TextReader reader = new StreamReader(fileName))
            {
                config = reader.ReadToEnd();
            }
            return config.Length > 0;
        }
        #endregion

        /// <summary>
        /// A deserialized object gets these defaults before its stored members are applied, so
        /// every member not written to the stream, including Filters and SuperRailsSet, comes out
        /// in its Reset state.
        /// </summary>
        [OnDeserializing]
        internal void OnDeserializing(StreamingContext context)
        {
            this.Reset();
        }

        /// <summary>
        /// Gives the default state: voltage mesh, split-range scaling, A/mm^2 units, noise
        /// filtering on, 2D view without overlay, and new filter and super-rail containers. The
        /// simulator reference and the saved default view configuration are not touched.
        /// </summary>
        public void Reset()
        {
            this.ManualScaleMinValue = 0;
            this.ManualScaleMaxValue = 0;
            this.LoadMeshKind = MeshKind.Voltage;
            this.ResetFilters();

            this.ValueScaleBy = ValueScaleType.SplitRange;

            this.CurrentDensityUnits = CurrentDensityUnit.APerMM2;
            this.EnableCurrentDensityNoiseFiltering = true;
            currentThreshold = 0;
            CurrentChildIndex = -1;
            CurrentMaxIndex = -1;

            this.CurrentDisplayMode = DisplayMode.PDN2D;
            this.CurrentOverlayMode = OverlayMode.Disabled;

            this.MinimumInterlayerDistance = 1;

            this.SuperRailsSet = new NetworkSuperRailsSet();

            this.DrawCurrentDensityArrowsType = CurrentDirectionArrowsType.NoDrawSuppressionOn;

            this.EquipotentialLinesSettings = new PDNAnalyzer.Source_Code.EquipotentialLines.Settings();
        }

        public void ResetFilters()
        {
            // Replaces the dictionary instead of clearing it, so code still holding the old
            // instance keeps its entries.
            this.Filters = new Dictionary<object, VisualisationFilter>();
            ForcedNodeFilter = null;
        }
        /// <summary>
        /// Rebuilds one filter for the simulator and one for each network. Dictionary.Add throws if
        /// a network repeats or equals the simulator key. It then falls back to the voltage mesh,
        /// refreshes super rails, syncs the display mode with the board's 2D/3D state and
        /// recomputes layer spacing.
        /// </summary>
        public void ReinitAfterMeshLoaded()
        {
            Filters.Clear();
            Filters.Add(simulator, new VisualisationFilter(simulator, simulator));
            foreach (var network in simulator.Networks)
            {
                Filters.Add(network, new VisualisationFilter(simulator, network));
            }
            LoadMeshKind = MeshKind.Voltage;

            SuperRailsSet.Reinit(simulator);

            this.CurrentDisplayMode = simulator.Board.GetState_ViewConfigIs3D() ? DisplayMode.PDN3D : DisplayMode.PDN2D;

            UpdateMinInterlayerDistance();
        }

        /// <summary>
        /// Arrows are drawn only for the two Draw types; NoDrawSuppressionOn hides them.
        /// </summary>
        public bool IsNeedDrawCurrentDensityArrows()
        {
            return 
                DrawCurrentDensityArrowsType == CurrentDirectionArrowsType.DrawWithNoSuppression ||
                DrawCurrentDensityArrowsType == CurrentDirectionArrowsType.DrawWithSuppression;
        }

        /// <summary>
        /// Suppression is on for DrawWithSuppression and also for NoDrawSuppressionOn, so it can be
        /// active while no arrows are drawn.
        /// </summary>
        public bool DrawCurrentDensityArrowsWithSuppression()
        {
            return
                DrawCurrentDensityArrowsType == CurrentDirectionArrowsType.DrawWithSuppression ||
                DrawCurrentDensityArrowsType == CurrentDirectionArrowsType.NoDrawSuppressionOn;
        }

        /// <summary>
        /// Collects the Z of each layer that appears in results and is not synthetic, sorts them
        /// and keeps the smallest non-zero neighbour gap. For Z values 0, 0, 1.2 and 3.0 the gaps
        /// are 0 (skipped), 1.2 and 1.8, giving 1.2. With fewer than two distinct Z values the
        /// result is 0.
        /// </summary>
        private void UpdateMinInterlayerDistance()
        {
            List<double> ZLayers = new List<double>(simulator.Layers.Count());
            foreach (var layer in simulator.Layers)
            {
                if (layer.PresentedInResults && !layer.IsSynthetic)
                    ZLayers.Add(layer.Info.Z2D);
            }
            ZLayers.Sort();

            double? minDistance = null;
            for (int i = 0; i < ZLayers.Count - 1; i++)
            {
                double first = ZLayers[i];
                double second = ZLayers[i + 1];

                double dist = System.Math.Abs(first - second);
                if (dist > 0)
                {
                    if (minDistance.HasValue)
                        minDistance = System.Math.Min(minDistance.Value, dist);
                    else
                        minDistance = dist;
                }
            }
            this.MinimumInterlayerDistance = minDistance.HasValue ? minDistance.Value : 0;
        }

        #region Conversions
        public String GetCurrentDensityUnitString ()
        {
            return GetCurrentDensityUnitString(this.CurrentDensityUnits);
        }
        public double ConvertCurrentDensityFromSystemToDisplay(double value)
        {
            return ConvertCurrentDensityFromSystemToDisplay(value, this.CurrentDensityUnits);
        }
        public double ConvertCurrentDensityFromDisplayToSystem(double value)
        {
            return ConvertCurrentDensityFromDisplayToSystem(value, this.CurrentDensityUnits);
        }
        public String GetUnitSizeName()
        {
            return GetUnitSizeName(simulator.GetBoardUnit());
        }

        /// <summary>
        /// On metric boards, converts mils to coordinates, then to millimetres, then to microns, so
        /// 1 mil gives 25.4. Other units return the value as mils.
        /// </summary>
        public double ConvertSizeFromMilsToDisplay(double value)
        {
            switch (simulator.GetBoardUnit())
            {
                case RT_PCB.TUnit.eMetric: return EDP.Utils.CoordToMMs(EDP.Utils.MilsToCoord(value)) * 1000; // to microns
                case RT_PCB.TUnit.eImperial:
                default: return value;
            }
        }
        /// <summary>
        /// Inverse of ConvertSizeFromMilsToDisplay: microns are scaled to millimetres, then
        /// converted through coordinates to mils.
        /// </summary>
        public double ConvertSizeFromDisplayToMils(double value)
        {
            switch (simulator.GetBoardUnit())
            {
                case RT_PCB.TUnit.eMetric: return EDP.Utils.CoordToMils(EDP.Utils.MMsToCoord(value * 0.001));
                case RT_PCB.TUnit.eImperial:
                default: return value;
            }
        }
        #endregion

        /// <summary>
        /// Total stack thickness minus the top layer's Z and the bottom layer's thickness, all in
        /// mils from CalculateThickness.
        /// </summary>
        public double CalculateBoardZCorrection()
        {
            CalculateThickness(out double thicknessInMils, out double bottomLayerThicknessInMils, out double topZInMils);
            double boardZCorrection = thicknessInMils - topZInMils - bottomLayerThicknessInMils;
            return boardZCorrection;
        }

        /// <summary>
        /// Sums the thickness of every non-synthetic layer, scaling the stored value by 1000 before
        /// the millimetre-to-mil conversion. The bottom thickness and top Z come from layers whose
        /// OdbName is "bottom" or "top" in any letter case. A missing layer leaves its value at 0,
        /// and a repeated name keeps the last match.
        /// </summary>
        public void CalculateThickness(out double thicknessInMils, out double bottomLayerThicknessInMils, out double topZInMils)
        {
            thicknessInMils = 0;
            bottomLayerThicknessInMils = 0;
            topZInMils = 0;

            foreach (var layer in simulator.Layers)
            {
                if (!layer.IsSynthetic)
                {
                    thicknessInMils += Data.Common.Math.ConvertMMsToMil(layer.Info.Thickness * 1000);
                    if (layer.Info.OdbName.Equals("bottom", StringComparison.OrdinalIgnoreCase))
                        bottomLayerThicknessInMils = Data.Common.Math.ConvertMMsToMil(layer.Info.Thickness * 1000);
                    if (layer.Info.OdbName.Equals("top", StringComparison.OrdinalIgnoreCase))
                        topZInMils = Data.Common.Math.ConvertMMsToMil(layer.Info.Z * 1000);
                }
            }
        }

        /// <summary>
        /// Builds a horizontal strip of 50 cells under the result meshes, 9 value labels under the
        /// strip and one unit label at its right end. Cell width is the mesh width divided by 50.
        /// The strip is two cell widths tall and sits one cell width below the meshes' minimum Y:
        /// for a width of 1000 mils the cells are 20 wide and the strip spans minY-60 to minY-20.
        /// </summary>
        public JsonColorLegend ToJsonColorLegend()
        {
            JsonColorLegend result = new JsonColorLegend();
            result.Name = "ColorLegend";
            result.Vertices = new List<IList<int>>();
            result.Patches = new List<IList<int>>();
            result.Texts = new List<JsonText>();
            result.Colors = new List<uint>();

            int rectsCount = ColorLegendRectsCount;
            int colorsCount = rectsCount * 2;
            int verticesCount = (rectsCount + 1) * 2;

            BoundBox meshesBounds = simulator.SimulateResult.JsonResult.GetChildrenBounds(null);

            // dimensions in mils
            double verticesIncrement = (meshesBounds.DimensionX.Max - meshesBounds.DimensionX.Min) / rectsCount;
            double xOffset = meshesBounds.DimensionX.Min;
            double yOffset = meshesBounds.DimensionY.Min - 3 * verticesIncrement;

            // Vertices alternate top (even v) and bottom (odd v), moving one cell to the right
            // every second vertex, which gives 102 vertices for 50 cells.
            for (int v = 0; v < verticesCount; v++)
            {
                double x = xOffset + (v / 2) * verticesIncrement;
                double y = yOffset + 2 * verticesIncrement;
                double z = 0.0;
                if (v % 2 == 1)
                    y = yOffset;

                List<int> vertex = new List<int>();
                vertex.Add(Data.Common.Math.ConvertMilToCoord(x + XOffsetMils));
                vertex.Add(Data.Common.Math.ConvertMilToCoord(y + YOffsetMils));
                vertex.Add(Data.Common.Math.ConvertMilToCoord(z));
                result.Vertices.Add(vertex);
            }

            // Each triangle uses three consecutive vertices, so two triangles fill each cell: 100
            // triangles, the last one ending at vertex 101.
            for (int c = 0; c < colorsCount; c++)
            {
                List<int> patch = new List<int>();
                patch.Add(c + 0);
                patch.Add(c + 1);
                patch.Add(c + 2);
                result.Patches.Add(patch);
            }

            double colorIncrement = 1.0 / rectsCount;
            // One colour for each vertex, not each triangle. Each top/bottom pair shares the index
            // (c/2)/50, which runs from 0 to 1.0 at the last pair, so colours blend smoothly along
            // the strip.
            for (int c = 0; c < verticesCount; c++)
            {
                float index = (float)((c / 2) * colorIncrement);

                float red = 0.0f, green = 0.0f, blue = 0.0f;
                Data.Common.Math.CalculateColorRgbFromIndex(index, ref red, ref green, ref blue);
                uint color = GraphicUtils.ToUIntColor(red, green, blue);
                result.Colors.Add(color);
            }

            int textsTotal = 9;//only 9
            double textSize = verticesIncrement;
            // The nine labels are spaced over the full mesh width, so the first sits at the
            // strip's left edge and the last at the mesh's maximum X.
            double textDeltaX = (meshesBounds.DimensionX.Max - meshesBounds.DimensionX.Min) / (textsTotal - 1);

            uint textColor = GraphicUtils.ToUIntColor(0, 1, 0);

            // In split-range mode the labels show 0 to 100 percent, because each rail has its own
            // range; other modes use the actual min and max values.
            bool percentMode = ValueScaleBy == ValueScaleType.SplitRange;
            double minDisplayValue = 0;
            double maxDisplayValue = 100;
            if (!percentMode)
                GetMinMaxDisplayedValueRange(out minDisplayValue, out maxDisplayValue, null);
            double textDeltaValue = (maxDisplayValue - minDisplayValue) / (textsTotal - 1);
            // Current density labels step evenly in log10(v+1); the +1 keeps a zero minimum
            // defined. With min 0 and max 99 the step is 2/8 = 0.25, so label 4 is 10^1 - 1 = 9.
            if (LoadMeshKind == MeshKind.CurrentDensity)
                textDeltaValue = (System.Math.Log10(maxDisplayValue + 1) - System.Math.Log10(minDisplayValue + 1)) / (textsTotal - 1);

            for (int t = 0; t < textsTotal; t++)
            {
                double textX = xOffset + t * textDeltaX;
                double textY = yOffset - textSize; 
                double textZ = 0.0;

                double textValue = minDisplayValue + t * textDeltaValue;
                if (LoadMeshKind == MeshKind.CurrentDensity)
                {
                    textValue = System.Math.Log10(minDisplayValue + 1) + t * textDeltaValue;
                    textValue = System.Math.Pow(10, textValue) - 1;
                    // Only absolute values are converted to the display unit; percentages stay as
                    // they are.
                    if (!percentMode)
                    {
                        textValue = ConvertCurrentDensityFromSystemToDisplay(textValue);
                    }
                }

                string labelText = "";
                if (!percentMode)
                {
                    labelText = PDNA.Common.StringUtils.DoubleToEngineerString(textValue, percentMode ? 1 : 3);
                }
                else
                {
                    // Rounds the percentage to two decimals, so 12.5 shows as 12.5 and 33.333 as
                    // 33.33.
                    double rounded = System.Math.Round(textValue * 100) * 0.01;
                    labelText = rounded.ToString();
                }

                JsonText tObject = new JsonText();
                tObject.Color = textColor;
                tObject.X = Data.Common.Math.ConvertMilToCoord(textX + XOffsetMils);
                tObject.Y = Data.Common.Math.ConvertMilToCoord(textY + YOffsetMils);
                tObject.Z = Data.Common.Math.ConvertMilToCoord(textZ);
                tObject.Size = Data.Common.Math.ConvertMilToCoord(textSize);
                tObject.Text = labelText;
                tObject.Font = "Arial";
                tObject.Rotation = 0.0;

                result.Texts.Add(tObject);
            }

            // The unit label shows volts for voltage, the chosen density unit for current density,
            // and "%" in split-range mode whatever the mesh kind.
            string unitText = "V";
            if (LoadMeshKind == MeshKind.CurrentDensity)
                unitText = this.GetCurrentDensityUnitString();
            if (percentMode)
                unitText = "%";
            JsonText uObject = new JsonText();
            uObject.Color = textColor;
            uObject.X = Data.Common.Math.ConvertMilToCoord(meshesBounds.DimensionX.Max + textSize + XOffsetMils);
            uObject.Y = Data.Common.Math.ConvertMilToCoord(yOffset + textSize / 2 + YOffsetMils);
            uObject.Z = Data.Common.Math.ConvertMilToCoord(0.0);
            uObject.Size = Data.Common.Math.ConvertMilToCoord(textSize);
            uObject.Text = unitText;
            uObject.Font = "Arial";
            uObject.Rotation = 0.0;

            result.Texts.Add(uObject);

            return result;
        }
        /// <summary>
        /// Uses the same cell width and vertical offset as ToJsonColorLegend, then pads two cells
        /// on the right and two below. With MinXY (0,0) and width 1000 the cells are 20 wide, and
        /// the values passed are 0, -100, 1050 and -20.
        /// </summary>
        public IntPointBoundRect GetColorLegendBounds(IntPointBoundRect meshesBounds, double scale)
        {
            int rectsCount = ColorLegendRectsCount;
            double verticesIncrement = meshesBounds.Width / rectsCount;
            double xOffset = meshesBounds.MinXY.X;
            double yOffset = meshesBounds.MinXY.Y - 3 * verticesIncrement;

            double minX = xOffset;
            double maxX = xOffset + (rectsCount + 1 - 0.5) * verticesIncrement;
            double minX1 = System.Math.Min(minX, maxX);
            double maxX1 = System.Math.Max(minX, maxX);
            double minY = yOffset + 1 * verticesIncrement * 2;
            double maxY = yOffset;
            double minY1 = System.Math.Min(minY, maxY);
            double maxY1 = System.Math.Max(minY, maxY);

            return new IntPointBoundRect(minX1, minY1 - verticesIncrement * 2, maxX1 + verticesIncrement * 2, maxY1);
        }

        #region GetMinMaxDisplayedValueRange
        /// <summary>
        /// Uses the same scale mode as the legend with no particular net; in split-range mode the
        /// super rail is looked up for a null net.
        /// </summary>
        public void GetMinMaxDisplayedValueRange(out double min, out double max, MeshKind? loadMeshKind)
        {
            this.GetMinMaxDisplayedValueRangeForNet(out min, out max, null, loadMeshKind);
        }
        /// <summary>
        /// A null child is treated as no net.
        /// </summary>
        public void GetMinMaxDisplayedValueRangeForResultChild(out double min, out double max, JsonResultChild jsonResultChild, MeshKind? loadMeshKind)
        {
            NetObject net = jsonResultChild == null ? null : simulator.GetNetObject(jsonResultChild.Net);
            this.GetMinMaxDisplayedValueRangeForNet(out min, out max, net, loadMeshKind);
        }
        /// <summary>
        /// Auto uses the bounds of every child that will be drawn. Manual returns the user's values
        /// unchanged. SplitRange, and any unrecognised mode, uses the bounds of the super rail that
        /// holds the net.
        /// </summary>
        public void GetMinMaxDisplayedValueRangeForNet(out double min, out double max, NetObject net, MeshKind? loadMeshKind)
        {
            switch (ValueScaleBy)
            {
                case ValueScaleType.Auto:
                    GetMinMaxDisplayedValueRangeForAutoMode(out min, out max, loadMeshKind);
                    break;
                case ValueScaleType.Manual:
                    min = ManualScaleMinValue;
                    max = ManualScaleMaxValue;
                    break;
                default:
                case ValueScaleType.SplitRange:
                    NetworkSuperRail superRail = SuperRailsSet.FindSuperRail(net);
                    GetMinMaxDisplayedValueRangeForRail(out min, out max, superRail, loadMeshKind);
                    break;
            }
        }

        public void GetMinMaxDisplayedValueRangeForAutoMode(out double min, out double max, MeshKind? loadMeshKind)
        {
            List<JsonResultChild> children = simulator.SimulateResult.JsonResult.GetChildrenWhichNeedToDraw(this);

            // A null mesh kind means the currently loaded kind.
            if (!loadMeshKind.HasValue)
                loadMeshKind = this.LoadMeshKind;

            BoundLine bound = loadMeshKind.Value == MeshKind.CurrentDensity ?
                simulator.SimulateResult.JsonResult.GetChildrenCurrencyBounds(children) :
                simulator.SimulateResult.JsonResult.GetChildrenVoltageBounds(children);

            min = bound.Min;
            max = bound.Max;
        }

        public void GetMinMaxDisplayedValueRangeForRail(out double min, out double max, NetworkSuperRail superRail, MeshKind? loadMeshKind)
        {
            // Copies the rail's children into a new list before measuring their bounds; a null
            // superRail throws here.
            List<JsonResultChild> children = new List<JsonResultChild>(superRail.JsonResultChildren);

            if (!loadMeshKind.HasValue)
                loadMeshKind = this.LoadMeshKind;

            BoundLine bound = loadMeshKind.Value == MeshKind.CurrentDensity ?
                simulator.SimulateResult.JsonResult.GetChildrenCurrencyBounds(children) :
                simulator.SimulateResult.JsonResult.GetChildrenVoltageBounds(children);

            min = bound.Min;
            max = bound.Max;
        }
        #endregion

        #region Clone
        /// <summary>
        /// Copies by a serialize and deserialize round trip, so OnDeserializing resets the clone
        /// first and only serialized members come from this instance. The simulator, filters and
        /// view strings are not carried over.
        /// </summary>
        public VisualisationSettings Clone()
        {
            return SerializationUtils.DeserializeFromByteArray<VisualisationSettings>(SerializationUtils.SerializeToByteArray(this));
        }
        #endregion
        #region Comparer

        /// <summary>
        /// Compares only the two settings whose change matters: a different unit needs only a
        /// visual refresh, while a change in noise filtering needs a new analysis. Any argument
        /// that is not a VisualisationSettings throws.
        /// </summary>
        public override ObsolescenceType Compare(SimulationSettingsBase settings)
        {
            VisualisationSettings visset = settings as VisualisationSettings;
            if (visset == null) throw new Exception();

            ObsolescenceType result = ObsolescenceType.NoObsoleted;
            AddObsolence(() => (CurrentDensityUnits != visset.CurrentDensityUnits), ref result, ObsolescenceType.NeedRefreshVisual);
            AddObsolence(() => (EnableCurrentDensityNoiseFiltering != visset.EnableCurrentDensityNoiseFiltering), ref result, ObsolescenceType.NeedAnalize);
            return result;
        }

        /// <summary>
        /// Copies the same two fields that Compare checks and nothing else.
        /// </summary>
        public override void ApplyFieldsFrom(SimulationSettingsBase settings)
        {
            VisualisationSettings visset = settings as VisualisationSettings;
            if (visset == null) throw new Exception();

            CurrentDensityUnits = visset.CurrentDensityUnits;
            EnableCurrentDensityNoiseFiltering = visset.EnableCurrentDensityNoiseFiltering;
        }
        #endregion
        #endregion
    }
}
