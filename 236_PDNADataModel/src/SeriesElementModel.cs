/*
 * Describes a two-terminal series component for the simulation. It holds voltage and resistance
 * inputs, a current limit, and in and out terminals stored by kind through the base class. It is
 * valid only when both terminals exist and are valid. It turns its resistance into a per-pin value
 * spread over both pin sets.
 */
using System.ComponentModel;

namespace PDNA.DataModel
{
    public class SeriesElementModel : CompPinModel
    {
        [DisplayName("Voltage")]
        [ParameterType(ParameterType.Voltage)]
        [ParameterCategory(ParameterCategory.SimulationInput)]
        public double VoltageParameter
        {
            get { return voltageParameter; }
            set { SetProperty(ref voltageParameter, value); }
        }
        private double voltageParameter;

        [DisplayName("Resistance")]
        [ParameterType(ParameterType.Resistance)]
        [ParameterCategory(ParameterCategory.SimulationInput)]
        public double ResistanceParameter
        {
            get { return resistanceParameter; }
            set { SetProperty(ref resistanceParameter, value); }
        }
        private double resistanceParameter;

        [DisplayName("Max Current")]
        [ParameterType(ParameterType.Current)]
        [ParameterCategory(ParameterCategory.SimulationLimit)]
        public double MaxCurrentCriteria
        {
            get { return maxCurrentCriteria; }
            set { SetProperty(ref maxCurrentCriteria, value); }
        }
        private double maxCurrentCriteria;


        public SeriesElementModel()
        {
        }

        [ParameterCategory(ParameterCategory.SimulationInput)]
        public TerminalModel InTerminal
        {
            get { return GetTerminal(TerminalKind.In); }
            set { SetTerminal(TerminalKind.In, value); }
        }

        [ParameterCategory(ParameterCategory.SimulationInput)]
        public TerminalModel OutTerminal
        {
            get { return GetTerminal(TerminalKind.Out); }
            set { SetTerminal(TerminalKind.Out, value); }
        }
        public override DeviceType DeviceType => DeviceType.SeriesElement;

        public override bool IsValid()
        {
            // Null is checked before IsValid, so a missing terminal yields false instead of
            // throwing.
            return InTerminal != null && InTerminal.IsValid() && OutTerminal != null && OutTerminal.IsValid();
        }

        public override double CalculateRPinValue()
        {
            double res = ResistanceParameter;
            if (res <= 0)
            {
                res = 0.000001; // for jumper short connection
            }
            // The resistance is divided by the sum of the inverse pin counts. Example: 0.01 ohm
            // with 2 in pins and 4 out pins gives 0.01 / (0.5 + 0.25), about 0.0133. A terminal
            // with no pins makes the divisor infinite, so the result is 0.
            return res / ((1.0 / System.Linq.Enumerable.Count(InTerminal.Pins)) + (1.0 / System.Linq.Enumerable.Count(OutTerminal.Pins)));
        }
    }
}
