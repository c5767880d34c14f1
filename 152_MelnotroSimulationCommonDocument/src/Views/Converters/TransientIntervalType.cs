/*
 * Two-value enum, Interval or Period, visible only within this assembly.
 */
namespace Melnotro.Simulation.Common.DocumentViews.Views.Converters;

internal enum TransientIntervalType
{
    Interval,
    Period
}
