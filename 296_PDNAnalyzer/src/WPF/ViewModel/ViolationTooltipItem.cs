/*
 * Tooltip entries for a single violation, each able to describe itself as text and to move the
 * board view to where it happened. The Model holds the violation, and each subclass casts it to
 * its own violation type. Positions come in mils, are converted to board coordinates, and are then
 * printed in mm or mil to match the board unit. Simulator must be set before DetailInfo or a zoom
 * is used, because both read the board, its unit or the visualisation settings from it.
 */
using EDP;
using Newtonsoft.Json;
using PCB;
using PDNA.DataModel;
using PDNAnalyzer.Data;
using PDNAnalyzer.Source_Code;
using PDNAnalyzer.WPF.Model;
using PDNAnalyzer.WPF.ViewModel.ResultTables;
using PDNAnalyzer.WPF.View;
using PDNA.DataModel.ResultDataModel;
using PDNA.Common;

namespace PDNAnalyzer.WPF.ViewModel
{
    internal abstract class ViolationTooltipItem : ViewModelBase<PdnaViolation>
    {
        /// <summary>
        /// The  simulator manager which object belongs to.
        /// </summary>
        public SimulatorManager Simulator { get; set; }

        /// <summary>
        /// Text describing the violation; subclasses compare the actual value with its limit.
        /// </summary>
        public abstract string DetailInfo { get; }

        /// <summary>
        /// Zoom to violation location.
        /// </summary>
        public abstract void ZoomToViolation();

        /// <summary>
        /// x and y are relative to the board origin, which is added back before zooming. The view
        /// is then fitted to a square 4,000,000 coordinate units wide, centred on the point.
        /// </summary>
        protected void ZoomInBoard(int x, int y)
        {
            x = x + Simulator.Board.GetState_XOrigin();
            y = y + Simulator.Board.GetState_YOrigin();

            Simulator.Board.GraphicalView_ZoomOnRect(x - 2000000, y - 2000000, x + 2000000, y + 2000000);
        }

        /// <summary>
        /// Via results are shown through the result-table navigation, not by a fixed zoom box; a
        /// null result does nothing.
        /// </summary>
        protected void ZoomToViaResult(ViaResult viaResult)
        {
            if (viaResult != null)
            {
                ResultTableNavigateToBoardComponent.NavigateToResultComponent(Simulator, viaResult);
            }
        }
    }

    internal class ViaCurrentViolationToolTipItem : ViolationTooltipItem
    {
        /// <summary>
        /// The "as" cast yields null when Model holds another violation type.
        /// </summary>
        private ExcessiveViaCurrentViolation Violation
        {
            get { return this.Model as ExcessiveViaCurrentViolation; }
        }

        public override string DetailInfo
        {
            get
            {
                ViaResult violation = Violation.ViaDetailResult;
                string valStr = StringUtils.ToEngineerCurrentString(violation.Current);
                string limitStr = StringUtils.ToEngineerCurrentString(violation.MaxCurrentCriteria);
                // Via size is already in board coordinates, so it is formatted directly. Only the
                // location needs the mil-to-coordinate step first.
                string viaSizeStr = Simulator.GetBoardUnit() == TUnit.eMetric ? Utils.CoordToMMStr(violation.ViaSize) : Utils.CoordToMilStr(violation.ViaSize);

                int x = Utils.MilsToCoord(violation.LocationX);
                int y = Utils.MilsToCoord(violation.LocationY);
                string xPosStr = Simulator.GetBoardUnit() == TUnit.eMetric ? Utils.CoordToMMStr(x) : Utils.CoordToMilStr(x);
                string yPosStr = Simulator.GetBoardUnit() == TUnit.eMetric ? Utils.CoordToMMStr(y) : Utils.CoordToMilStr(y);
                return string.Format("Via ({0}, {1}) Hole Size {2} Actual Current {3} >  Limit {4}", xPosStr, yPosStr, viaSizeStr, valStr, limitStr);
            }
        }

        public override void ZoomToViolation()
        {
            this.ZoomToViaResult(Violation.ViaDetailResult);
        }
    }

    internal class ViaCurrentDensityViolationToolTipItem : ViolationTooltipItem
    {
        private ExcessiveViaCurrentDensityViolation Violation
        {
            get { return this.Model as ExcessiveViaCurrentDensityViolation; }
        }

        public override string DetailInfo
        {
            get
            {
                ViaResult violation = Violation.ViaDetailResult;
                // Current densities are converted from system units to the display unit set in the
                // visualisation settings, and that unit's label is appended.
                string val = StringUtils.DoubleToEngineerString(Simulator.Settings.Visualisation.ConvertCurrentDensityFromSystemToDisplay(violation.MaxCurrentDensity)) + Simulator.Settings.Visualisation.GetCurrentDensityUnitString();
                string limit = StringUtils.DoubleToEngineerString(Simulator.Settings.Visualisation.ConvertCurrentDensityFromSystemToDisplay(violation.MaxCurrentDensityCriteria)) + Simulator.Settings.Visualisation.GetCurrentDensityUnitString();
                string viaSize = Simulator.GetBoardUnit() == TUnit.eMetric ? Utils.CoordToMMStr(violation.ViaSize) : Utils.CoordToMilStr(violation.ViaSize);
                int x = Utils.MilsToCoord(violation.LocationX);
                int y = Utils.MilsToCoord(violation.LocationY);
                string xPosStr = Simulator.GetBoardUnit() == TUnit.eMetric ? Utils.CoordToMMStr(x) : Utils.CoordToMilStr(x);
                string yPosStr = Simulator.GetBoardUnit() == TUnit.eMetric ? Utils.CoordToMMStr(y) : Utils.CoordToMilStr(y);
                return string.Format("Via ({0}, {1}) Hole Size {2} Actual Current Density {3} >  Limit {4}", xPosStr, yPosStr, viaSize, val, limit);
            }
        }

        public override void ZoomToViolation()
        {
            this.ZoomToViaResult(Violation.ViaDetailResult);
        }
    }

    internal class NonViaViolationToolTipItem : ViolationTooltipItem
    {
        public override string DetailInfo
        {
            get
            {
                // Non-via violations are read straight from Model, and their text names the layer
                // instead of a hole size.
                NonViaViolation violation = this.Model as NonViaViolation;
                string val = StringUtils.DoubleToEngineerString(Simulator.Settings.Visualisation.ConvertCurrentDensityFromSystemToDisplay(violation.ActualCurrentDensity)) + Simulator.Settings.Visualisation.GetCurrentDensityUnitString();
                string limit = StringUtils.DoubleToEngineerString(Simulator.Settings.Visualisation.ConvertCurrentDensityFromSystemToDisplay(violation.MaxCurrentDensity)) + Simulator.Settings.Visualisation.GetCurrentDensityUnitString();
                int x = Utils.MilsToCoord(violation.X);
                int y = Utils.MilsToCoord(violation.Y);
                string xPosStr = Simulator.GetBoardUnit() == TUnit.eMetric ? Utils.CoordToMMStr(x) : Utils.CoordToMilStr(x);
                string yPosStr = Simulator.GetBoardUnit() == TUnit.eMetric ? Utils.CoordToMMStr(y) : Utils.CoordToMilStr(y);
                return string.Format("At ({0}, {1}) of {2} Actual Current Density {3} >  Limit {4}", xPosStr, yPosStr, violation.Layer, val, limit);
            }
        }

        /// <summary>
        /// Converts the mil location to board coordinates and zooms a fixed box around it, since
        /// there is no via result to navigate to.
        /// </summary>
        public override void ZoomToViolation()
        {
            NonViaViolation violation = this.Model as NonViaViolation;
            int x = Utils.MilsToCoord(violation.X);
            int y = Utils.MilsToCoord(violation.Y);
            this.ZoomInBoard(x, y);
        }
    }
}
