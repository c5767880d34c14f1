/*
 * Presents a series element as a component pin result. It reads limits and parameters from the
 * wrapped element and holds the simulated voltage, current and margins that other code sets.
 */
using PDNA.Simulation.Contracts.Keysight;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Properties;
using System;

namespace PDNAnalyzer.DataModel
{
    class SeriesElementResultDataModel : ComponentPinResultDataModel, ISeriesElementResultDataModel
    {
        public SeriesElementResultDataModel(ISeriesElementDataModel seriesElement)
        {
            ComponentPin = seriesElement;
        }

        public override string ModelTypeName => Resources.DataModel_CompPin_ModelType_Series;

        public ISeriesElementDataModel SeriesElement => (ISeriesElementDataModel)ComponentPin;

        /// <summary>
        /// The actual values and current margins are set by callers; this class does not compute
        /// them.
        /// </summary>
        public double ActualVoltage { get; set; }

        public double ActualCurrent { get; set; }

        public double CurrentMargin { get; set; }

        public double CurrentMarginInPercent { get; set; }

        public double MaxCurrentCriteria => SeriesElement.MaxCurrentCriteria;

        public double VoltageParameter => SeriesElement.Voltage;

        public double ResistorParameter => SeriesElement.Resistance;

        public override string ReferenceDesignators => StringHelper.GetReferenceDesignators(
                SeriesElement.InTerminal.Component.Designator,
                SeriesElement.OutTerminal.Component.Designator);
        
        public override bool IsPassCriteria
        {
            get
            {
                // Math.Abs(x) < double.Epsilon holds only for zero, so a zero current limit always
                // passes. Otherwise, for example, a limit of 2.0 with ActualCurrent 2.5 fails, and
                // 2.0 passes.
                if (Math.Abs(MaxCurrentCriteria) < double.Epsilon) return true;
                return ActualCurrent <= MaxCurrentCriteria;
            }
        }
    }
}
