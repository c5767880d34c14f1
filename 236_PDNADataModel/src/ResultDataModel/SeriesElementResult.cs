/*
 * Computes a series element's result from per-pin simulation results: the total current through
 * its input terminal, the voltage drop across it, and the margin against its maximum current. The
 * pins of the in and out terminals are matched against the pin results, and per-pin details for
 * both terminals are collected into one list. The pass check compares the measured current with
 * the model's limit, and a zero limit counts as no limit.
 */
using Newtonsoft.Json;
using PDNA.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace PDNA.DataModel.ResultDataModel
{
    public class SeriesElementResult : CompPinResult
    {
        [DisplayName("Actual Voltage")]
        [ParameterType(ParameterType.Voltage)]
        public double ActualVoltage { get; set; }

        [DisplayName("Actual Current")]
        [ParameterType(ParameterType.Current)]
        public double ActualCurrent { get; set; }
        public double CurrentMargin { get; set; }
        public double CurrentMarginInPercent { get; set; }

        public SeriesElementResult(SeriesElementModel seriesElement)
        {
            this.PinModel = seriesElement;
            this.ModelType = "Series";
        }
        private SeriesElementModel SeriesElement => (SeriesElementModel)this.PinModel;

        public override void AnalyzeResult(IEnumerable<VirtualPinResult> pinResults)
        {
            var inPinResults = GetPinsResult(pinResults, SeriesElement.InTerminal.Pins);
            var outPinResults = GetPinsResult(pinResults, SeriesElement.OutTerminal.Pins);
            // Current is the absolute value of the summed input-pin currents, so the sign
            // convention does not change the result; for example, pins at -1.5 and -0.5 give 2.0.
            this.ActualCurrent = Math.Abs(inPinResults.Select(x => x.Current).Sum());
            var inVoltage = inPinResults.Select(x => x.Voltage).Average();
            var outVoltage = outPinResults.Select(x => x.Voltage).Average();
            // The drop is the difference between the average pin voltage on each side; for
            // example, in-pins at 1.20 and 1.22 with an out-pin at 1.10 give |1.21 - 1.10| = 0.11.
            // Average throws if a side matched no pins.
            ActualVoltage = Math.Abs(inVoltage - outVoltage);
            CurrentMargin = GetMaxCurrentCriteria() - ActualCurrent;
            // The percentage is only set when a limit exists; with a zero limit it is left
            // unchanged. It is a fraction: a limit of 5 with a current of 4 gives a margin of 1
            // and 0.2.
            if (GetMaxCurrentCriteria() != 0)
            {
                CurrentMarginInPercent = CurrentMargin / GetMaxCurrentCriteria();
            }
            // The list is assigned first and then filled, input-terminal details before
            // output-terminal details.
            var pinDetails = new List<PinDetailResult>();
            this.PinDetailResults = pinDetails;
            this.BuildTerminalPinsDetailsResults(pinDetails, SeriesElement.InTerminal, inPinResults);
            this.BuildTerminalPinsDetailsResults(pinDetails, SeriesElement.OutTerminal, outPinResults);
        }

        public override string GetRefDes()
        {
            return this.GetRefDes(SeriesElement.InTerminal.Component.Designator, SeriesElement.OutTerminal.Component.Designator);
        }

        public override bool IsPassCritieria()
        {
            // Zero means no limit is set, so the element passes whatever current it carries.
            if (GetMaxCurrentCriteria() == 0)
            {
                return true;
            }

            return this.ActualCurrent <= GetMaxCurrentCriteria();
        }
        public double GetMaxCurrentCriteria()
        {
            return SeriesElement.MaxCurrentCriteria;
        }
        public double GetVoltageParameter()
        {
            return SeriesElement.VoltageParameter;
        }
        public double GetResistorParameter()
        {
            return SeriesElement.ResistanceParameter;
        }
    }
}
