/*
 * Models a resistor load between power and ground terminals and turns its resistance into a value
 * per pin.
 */
using System;
using System.Linq;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.DataModel.Interfaces;

namespace PDNAnalyzer.DataModel;

internal class ResistorLoadDataModel : PowerGroundLoadComponentPinDataModel, IResistorLoadDataModel, IResistanceSource
{
    /// <inheritdoc />
    public override DeviceType DeviceType => DeviceType.Resistor;

    /// <inheritdoc />
    public double Resistance { get; set; }
    /// <inheritdoc />
    public override double ResistPinValue
    {
        get
        {
            double resistance = Resistance;
            if (Math.Abs(resistance) < Consts.Simulation.MinAbsResistanceValue)
            {
                resistance = Consts.Simulation.MinAbsResistanceValue;
            }

            // A resistance smaller in magnitude than the minimum is raised to it, then divided by
            // the sum of the pin reciprocals: 0.1 with 4 power pins and 4 ground pins gives 0.1 /
            // (0.25 + 0.25) = 0.2.
            return resistance / (1.0D / PowerPins.Count() + 1.0D / GroundPins.Count());
        }
    }
}
