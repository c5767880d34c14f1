/*
 * Exposes a fanout control rule's settings: the pad fanout style and direction, plus the BGA
 * fanout direction and via placement.
 */
namespace ConstraintsManager.Contracts.DataModels.Rules.Routing;

/// <summary>
/// A fanout control rule.
/// </summary>
public interface IFanoutControlData : IRuleData
{
    FanoutStyle Style { get; }
    FanoutDirectionStyle Direction { get; }
    BGAFanoutDirection BgaDirection { get; }
    BGAFanoutViaMode BgaFanoutViaMode { get; }
}
