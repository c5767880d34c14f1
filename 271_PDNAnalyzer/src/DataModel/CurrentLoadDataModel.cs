/*
 * Current-load device model whose pin resistance falls as its load current rises.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Helpers;

namespace PDNAnalyzer.DataModel
{
    internal class CurrentLoadDataModel : PowerGroundLoadComponentPinDataModel, ICurrentLoadDataModel
    {
        public double LoadCurrent { get; set; } = 0.15;

        public Dictionary<string, double> PinsLoadCurrent { get; } = new Dictionary<string, double>();

        public override DeviceType DeviceType => DeviceType.ICCurrent;

        public override double ResistPinValue
        {
            get
            {
                var current = LoadCurrent;
                if (Math.Abs(current) < Consts.Simulation.MinAbsCurrentValue)
                {
                    current = Consts.Simulation.MinAbsCurrentValue;
                }

                // With the default 0.15 and two power and two ground pins, this gives 0.2 / 0.15 /
                // (0.5 + 0.5) ≈ 1.33. A current of either sign below the minimum magnitude is
                // replaced by the positive minimum, so the division stays finite.
                return 0.2 / current / ((1.0 / PowerPins.Count()) + (1.0 / GroundPins.Count()));
            }
        }
    }
}
