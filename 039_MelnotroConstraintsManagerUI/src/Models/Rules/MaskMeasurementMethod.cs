/*
 * Two ways to express a mask measurement; Absolute is the default value.
 */
namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    public enum MaskMeasurementMethod
    {
        Absolute,
        Percent
    }
}
