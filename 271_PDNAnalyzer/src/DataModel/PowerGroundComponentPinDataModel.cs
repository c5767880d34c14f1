/*
 * Gives a component pin a power terminal and a ground terminal, stored through the base class's
 * GetTerminal and SetTerminal under TerminalKind.Power and TerminalKind.Ground. The component, net
 * and pin properties read through these terminals and return null when the matching terminal is
 * unset. The model is valid only when both terminals exist and are themselves valid.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.DataModel;

internal abstract class PowerGroundComponentPinDataModel : ComponentPinDataModel, IPowerGroundComponentPinDataModel
{
    /// <inheritdoc />
    public ITerminalDataModel PowerTerminal
    {
        get => GetTerminal(TerminalKind.Power);
        set => SetTerminal(TerminalKind.Power, value);
    }

    /// <inheritdoc />
    public ITerminalDataModel GroundTerminal
    {
        get => GetTerminal(TerminalKind.Ground);
        set => SetTerminal(TerminalKind.Ground, value);
    }

    /// <inheritdoc />
    public IComponentDataModel PowerComponent => PowerTerminal?.Component;

    /// <inheritdoc />
    public IComponentDataModel ReferenceComponent => GroundTerminal?.Component;

    /// <inheritdoc />
    public INetDataModel PowerNet => PowerTerminal?.Net;

    /// <inheritdoc />
    public INetDataModel GroundNet => GroundTerminal?.Net;

    /// <inheritdoc />
    public System.Collections.Generic.IEnumerable<IPinDataModel> PowerPins => PowerTerminal?.Pins;

    /// <inheritdoc />
    public System.Collections.Generic.IEnumerable<IPinDataModel> GroundPins => GroundTerminal?.Pins;

    /// <inheritdoc />
    public override bool IsValid => PowerTerminal is not null && PowerTerminal.IsValid && GroundTerminal is not null && GroundTerminal.IsValid;
}
