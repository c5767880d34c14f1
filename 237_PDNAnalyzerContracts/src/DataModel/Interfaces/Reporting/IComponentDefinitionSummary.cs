/*
 * Text row for a component definition table. Every member is a preformatted string, including
 * voltages, currents, efficiency and resistance. Each pin group is one string rather than a list.
 */
using System;

namespace PDNAnalyzer.Contracts.DataModel.Interfaces.Reporting;

public interface IComponentDefinitionSummary
{
    string RefDes { get; }

    string Type { get; }

    string InPlusPins { get; }

    string InMinusPins { get; }

    string OutPlusPins { get; }

    string OutMinusPins { get; }

    string SPlus { get; }

    string SMinus { get; }

    string Vout { get; }

    string Efficiency { get; }

    string Ibias { get; }

    string Resistance { get; }

    string LoadCurrent { get; }

    string VMin { get; }

    string VMax { get; }

    string IOutMax { get; }

    string PDMax { get; }

    string PinCurrentMax { get; }
}
