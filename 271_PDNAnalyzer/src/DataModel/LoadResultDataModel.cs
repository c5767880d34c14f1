/*
 * Shared state for load results: the caller writes measured voltages, currents, worst pins and
 * margins, and subclasses supply the nominal value and the voltage window that IsPassCriteria
 * checks.
 */
using PDNAnalyzer.Contracts.DataModel;
using System;

namespace PDNAnalyzer.DataModel
{
    internal abstract class LoadResultDataModel : ComponentPinResultDataModel, ILoadResultDataModel
    {
        public double ActualVoltage { get; set; }

        public double ActualCurrent { get; set; }

        public string MinPwrPin { get; set; }

        public double ActualMinPowerPinVoltage { get; set; }

        public string MaxGndPin { get; set; }

        public double ActualMaxGroundPinVoltage { get; set; }

        public double MarginVoltage { get; set; }

        public double MarginVoltageInPercent { get; set; }

        public string ActualMaxCurrentPin { get; set; }

        public double ActualMaxPinCurrent { get; set; }

        public abstract double Value { get; }

        public abstract double MinVoltage { get; }

        public abstract double MaxVoltage { get; }

        public override bool IsPassCriteria
        {
            get
            {
                // A limit within double.Epsilon of zero counts as unset; with MinVoltage 0.95 and
                // MaxVoltage 0, an ActualVoltage of 0.95 or more passes and 0.9 fails.
                if (Math.Abs(MinVoltage) > double.Epsilon && ActualVoltage < MinVoltage)
                {
                    return false;
                }

                if (Math.Abs(MaxVoltage) > double.Epsilon && ActualVoltage > MaxVoltage)
                {
                    return false;
                }

                return true;
            }
        }
    }
}
