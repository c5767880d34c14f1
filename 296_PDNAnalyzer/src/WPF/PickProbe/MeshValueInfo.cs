/*
 * Fills one probe point's WPF fields from the simulator's mesh value at a board position.
 * UpdateScreenCoords reads the board cursor and calls Refresh, which queries SimulatorManager for
 * the value, position, mesh name and any via result, converts current density to display units and
 * redraws. A click also stores the cursor position so that Restore can query it again later. Value
 * and Unit switch between the mesh value and the via hole current according to the parent view
 * model's mode.
 */
using System;
using System.Windows;
using System.Globalization;
using Melnotro.Controls.Wpf;
using PDNA.Common;
using PDNAnalyzer.Source_Code;
using PCB;
using PDNA.DataModel;
using PDNAnalyzer.Data;
using PDNAnalyzer.Data.Common;
using PDNAnalyzer.Data.Settings;

namespace PDNAnalyzer.WPF.PickProbe
{
    class MeshValueInfo
    {
        #region Private members

        private const string UnknownValueStr = "";
        /// <summary>
        /// Placeholder shown instead of UnknownValueStr when this is the current point and no value
        /// is known.
        /// </summary>
        private const string UnknownValueStrCurrent = "<pick>";

        /// <summary>
        /// Selects mils or millimetres for coordinate text.
        /// </summary>
        private TUnit boardUnit;

        private int x;
        private int y;
        private int z;
        private string meshName;
        /// <summary>
        /// Mesh value at the last queried position, null when the query failed.
        /// </summary>
        private double? value;
        /// <summary>
        /// Current of the via at that position, set only when the query returned a via result.
        /// </summary>
        private double? holeCurrentValue;
        private string title;
        private string unit;
        private string groundString;
        private string pointName;
        PickProbeWindowViewModel parentViewModel;
        private SimulatorManager simulatorManager;
        private bool isCurrentPoint;

        #endregion

        #region Properties
        public int StoredOnBoardX { get; private set; }
        public int StoredOnBoardY { get; private set; }
        /// <summary>
        /// Set by a click, whether or not the query found a mesh; Restore then repeats the query at
        /// the stored position.
        /// </summary>
        public bool HaveSuccessfullyStoredValues { get; private set; }

        public TextBlock UnitLabel { get; private set; }
        public TextBox ProbeTextBox { get; private set; }
        public TextBox LayerTextBox { get; private set; }
        public TextBox NetTextBox { get; private set; }
        public TextBox CoordinatesTextBox { get; private set; }
        public string LayerName { get; private set; }
        public bool IsEnabled { get; private set; }
        #endregion

        public MeshValueInfo(TUnit boardUnit,
            TextBlock unitLabel, TextBox probeTextBox, TextBox layerTextBox, TextBox netTextBox,
            TextBox coordinatesTextBox, string pointName, PickProbeWindowViewModel parentViewModel)
        {
            this.boardUnit = boardUnit;
            this.parentViewModel = parentViewModel;
            HaveSuccessfullyStoredValues = false;
            IsEnabled = true;

            UnitLabel = unitLabel;
            ProbeTextBox = probeTextBox;
            LayerTextBox = layerTextBox;
            NetTextBox = netTextBox;
            CoordinatesTextBox = coordinatesTextBox;

            this.pointName = pointName;

            // isCurrentPoint is still false here, so the fields start with UnknownValueStr rather
            // than "<pick>".
            RedrawForInvalideInfo();
        }

        public void SetCurrent(bool isCurrent)
        {
            isCurrentPoint = isCurrent;
        }

        public bool HaveCurrentValue
        {
            get { return value.HasValue; }
        }

        /// <summary>
        /// Reading this while HaveCurrentValue is false throws, since it reads Nullable.Value;
        /// HoleCurrentValue behaves the same.
        /// </summary>
        public double CurrentValue
        {
            get { return value.Value; }
        }

        public string CurrentUnit
        {
            get { return unit; }
        }

        public bool HaveHoleCurrentValue
        {
            get { return holeCurrentValue.HasValue; }
        }

        public double HoleCurrentValue
        {
            get { return holeCurrentValue.Value; }
        }

        public string HoleCurrentUnit
        {
            get { return "A"; }
        }

        /// <summary>
        /// Follows the parent's mode on every read, so a mode change takes effect on the next
        /// redraw without a new query.
        /// </summary>
        public double Value
        {
            get { return parentViewModel.IsHoleCurrentMode() ? HoleCurrentValue : CurrentValue; }
        }

        public string Unit
        {
            get { return parentViewModel.IsHoleCurrentMode() ? HoleCurrentUnit : CurrentUnit; }
        }

        /// <summary>
        /// Enabling re-queries or redraws from stored state; disabling blanks every field.
        /// </summary>
        public void SetEnabled(bool enabled)
        {
            IsEnabled = enabled;
            UnitLabel.IsEnabled = enabled;            
            ProbeTextBox.IsEnabled = enabled;
            LayerTextBox.IsEnabled = enabled;
            NetTextBox.IsEnabled = enabled;
            CoordinatesTextBox.IsEnabled = enabled;

            if (enabled)
            {
                Restore();
            }
            else
            {
                RedrawForDisabled();
            }
        }

        /// <summary>
        /// The manager is kept for later Restore calls; until this runs, Refresh returns without
        /// doing anything.
        /// </summary>
        public void UpdateScreenCoords(SimulatorManager simulatorManager, bool wasClick)
        {
            this.simulatorManager = simulatorManager;
            int onboardx = this.simulatorManager.Board.GetState_XCursor();
            int onboardy = this.simulatorManager.Board.GetState_YCursor();
            Refresh(onboardx, onboardy, wasClick);
        }

        public void Restore()
        {
            if (HaveSuccessfullyStoredValues)
            {
                Refresh(StoredOnBoardX, StoredOnBoardY, false);
            }
            else
            {
                RedrawForInvalideInfo();
            }
        }

        /// <summary>
        /// Unit defaults to volts and switches to the density unit only when the load mesh kind is
        /// CurrentDensity, which also converts the value.
        /// </summary>
        private void Refresh(int onboardx, int onboardy, bool wasClick)
        {
            if (simulatorManager == null) return;
            double reqValue;
            CsvViaResultItem viaResult;
            if (simulatorManager.GetMeshValueByPoint(onboardx, onboardy,
                out reqValue, out x, out y, out z, out meshName, out title, out groundString, out viaResult))
            {
                unit = "V";
                if (simulatorManager.Settings.Visualisation.LoadMeshKind ==
                    VisualisationSettings.MeshKind.CurrentDensity)
                {
                    unit = simulatorManager.Settings.Visualisation.GetCurrentDensityUnitString();
                    reqValue = simulatorManager.Settings.Visualisation.
                        ConvertCurrentDensityFromSystemToDisplay(reqValue);
                }

                // Only a click stores the position; hover updates show values without changing
                // what Restore returns to.
                if (wasClick)
                {
                    StoredOnBoardX = onboardx;
                    StoredOnBoardY = onboardy;
                    HaveSuccessfullyStoredValues = true;
                }

                value = reqValue;
                holeCurrentValue = null;
                if (viaResult != null)
                {
                    holeCurrentValue = viaResult.Current;
                }

                RedrawInfo();
            }
            else
            {
                value = null;
                holeCurrentValue = null;

                // A click that hits no mesh is still stored, so Restore queries that spot again
                // rather than keeping older values.
                if (wasClick)
                {
                    HaveSuccessfullyStoredValues = true;
                }

                RedrawForInvalideInfo();
            }
        }

        private void RedrawForDisabled()
        {
            UnitLabel.Text = UnknownValueStr;
            ProbeTextBox.Text = UnknownValueStr;
            LayerTextBox.Text = UnknownValueStr;
            NetTextBox.Text = UnknownValueStr;
            CoordinatesTextBox.Text = UnknownValueStr;
        }

        /// <summary>
        /// Checks the probe box's enabled state, which SetEnabled keeps equal to the other fields,
        /// and falls back to the disabled look.
        /// </summary>
        private void RedrawForInvalideInfo()
        {
            if (!ProbeTextBox.IsEnabled)
            {
                RedrawForDisabled();
                return;
            }

            String unknown = isCurrentPoint ? UnknownValueStrCurrent : UnknownValueStr;
            UnitLabel.Text = UnknownValueStr;
            ProbeTextBox.Text = unknown;
            LayerTextBox.Text = unknown;
            NetTextBox.Text = unknown;
            CoordinatesTextBox.Text = unknown;
        }

        /// <summary>
        /// Formats with three decimals in the current culture, so the decimal separator follows the
        /// user's locale.
        /// </summary>
        private string CoordToUnitString(int coord)
        {
            double result = (boardUnit == TUnit.eMils) ? EDP.Utils.CoordToMils(coord) : EDP.Utils.CoordToMMs(coord);
            return result.ToString("0.000", CultureInfo.CurrentCulture);
        }

        private void RedrawInfo()
        {
            if (!ProbeTextBox.IsEnabled)
            {
                RedrawForDisabled();
                return;
            }

            UnitLabel.Text = Unit;
            ProbeTextBox.Text = StringUtils.DoubleToEngineerString(Value, 4);
            // Coordinates show the x and y returned by the query, not the cursor position passed
            // in.
            CoordinatesTextBox.Text = string.Format("{0}, {1}", CoordToUnitString(x), CoordToUnitString(y));
            String layer, net;
            ParseLayerAndNet(meshName, out layer, out net);
            LayerName = layer;
            LayerTextBox.Text = layer;
            NetTextBox.Text = net;
        }

        /// <summary>
        /// The mesh name is read as comma-separated parts, each found by its leading keyword.
        /// </summary>
        private void ParseLayerAndNet(string inputValue, out string layer, out string net)
        {
            string[] lines = inputValue.Split(',');
            layer = FindSecondStringPart(lines, "Layer");
            net = FindSecondStringPart(lines, "Net");
        }

        /// <summary>
        /// Example: for "Layer 'Top', Net 'GND'", the part "Layer 'Top'" starts with "Layer", and
        /// cutting the prefix and trimming spaces and quotes gives Top; the Net lookup gives GND.
        /// Returns an empty string if no part matches.
        /// </summary>
        private string FindSecondStringPart(string[] allLines, string firstPart)
        {
            foreach (var str in allLines)
            {
                string value = str.Trim(' ');
                // The match is a case-sensitive prefix test, and a part equal to the keyword alone
                // is skipped because it must be longer.
                if (value.Length > firstPart.Length &&
                    value.Substring(0, firstPart.Length).Equals(firstPart))
                {
                    return value.Substring(firstPart.Length, value.Length - firstPart.Length).Trim(' ').Trim('\'');
                }
            }
            return "";
        }

        public string PointName { get { return pointName; } }
        /// <summary>
        /// These string getters format from the last query; with no value stored, reading
        /// CurrentValueStr throws like Value.
        /// </summary>
        public String CurrentValueStr
        {
            get { return StringUtils.DoubleToEngineerString(Value, 4); }
        }

        public String CurrentLayerStr
        {
            get
            {
                String layer, net;
                ParseLayerAndNet(meshName, out layer, out net);
                return layer;
            }
        }

        public String CurrentNetStr
        {
            get
            {
                String layer, net;
                ParseLayerAndNet(meshName, out layer, out net);
                return net;
            }
        }

        public String CurrentCoordinatesStr
        {
            get { return string.Format("{0}, {1}", CoordToUnitString(x), CoordToUnitString(y)); }
        }

        public String CurrentCoordinateXStr
        {
            get { return string.Format("{0}", CoordToUnitString(x)); }
        }

        public String CurrentCoordinateYStr
        {
            get { return string.Format("{0}", CoordToUnitString(y)); }
        }

        /// <summary>
        /// Returns the mesh position from the last successful query; after a failed query the x, y
        /// and z from that query's out parameters remain.
        /// </summary>
        public Vector3D GetVectorPoint()
        {
            return Vector3D.Vec3Create(x, y, z);
        }
    }
}
