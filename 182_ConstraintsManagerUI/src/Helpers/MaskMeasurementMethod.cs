namespace ConstraintsManager.UI.Helpers
{
    /// <summary>
    /// A paste mask expansion is measured either as an absolute length or as a percentage.
    /// </summary>
    public enum MaskMeasurementMethod
    {
        Absolute,
        Percent
    }
}
