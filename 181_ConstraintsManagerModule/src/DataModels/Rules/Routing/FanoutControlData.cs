/*
 * Holds a fanout control rule's style, direction and BGA settings as plain settable properties
 * with no checks; RuleType always reports FanoutControl, whatever the other values are.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.DataModels.Rules;

namespace ConstraintsManager.Module.DataModels.Rules.Routing;

/// <summary>
/// A fanout control rule.
/// </summary>
public class FanoutControlData : RuleData, IFanoutControlData
{
    public override RuleType RuleType => RuleType.FanoutControl;

    public FanoutStyle Style { get; set; }
    public FanoutDirectionStyle Direction { get; set; }
    public BGAFanoutDirection BgaDirection { get; set; }
    public BGAFanoutViaMode BgaFanoutViaMode { get; set; }
}
