/*
 * View modes for a component: common details, pins, or extended nets.
 */
namespace PDNAnalyzer.UI.Enums;

public enum ComponentViewType
{
    Common = 0,
    Pins = 1,
    ExtendNets = 2,
}
