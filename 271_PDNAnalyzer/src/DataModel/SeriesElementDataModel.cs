/*
 * Models an element placed in series between an in terminal and an out terminal, with a voltage, a
 * resistance, a maximum current criterion and an ExtendNetType. Both terminals are kept in the
 * base class's terminal store under TerminalKind.In and TerminalKind.Out. The element is valid
 * only when both terminals exist and are valid.
 */
using System;
using System.Linq;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.DataModel.Interfaces;

namespace PDNAnalyzer.DataModel;

internal class SeriesElementDataModel : ComponentPinDataModel, ISeriesElementDataModel, IResistanceSource, IMaxCurrentCriteriaSource
{
    /// <inheritdoc/>
    public override DeviceType DeviceType => DeviceType.SeriesElement;

    /// <inheritdoc/>
    public double Voltage { get; set; }

    /// <inheritdoc/>
    public double Resistance { get; set; }

    /// <inheritdoc/>
    public double MaxCurrentCriteria { get; set; }

    /// <inheritdoc/>
    public ExtendNetType ExtendNetType { get; set; }

    /// <inheritdoc/>
    public ITerminalDataModel InTerminal
    {
        get => GetTerminal(TerminalKind.In);
        set => SetTerminal(TerminalKind.In, value);
    }

    /// <inheritdoc/>
    public ITerminalDataModel OutTerminal
    {
        get => GetTerminal(TerminalKind.Out);
        set => SetTerminal(TerminalKind.Out, value);
    }

    /// <inheritdoc />
    public override bool IsValid => InTerminal is not null && InTerminal.IsValid && OutTerminal is not null && OutTerminal.IsValid;

    /// <inheritdoc />
    public override double ResistPinValue
    {
        get
        {
            double resistance = Resistance;

            if (Math.Abs(resistance) < Consts.Simulation.SeriesMinAbsResistanceValue)
            {
                resistance = Consts.Simulation.SeriesMinAbsResistanceValue;
            }

            // The clamp uses the series minimum, and the division is by the sum of the pin
            // reciprocals: 0.01 with 1 in pin and 3 out pins gives 0.01 / (1 + 1/3) = 0.0075.
            return resistance / (1.0D / InTerminal.Pins.Count() + 1.0D / OutTerminal.Pins.Count());
        }
    }
}
