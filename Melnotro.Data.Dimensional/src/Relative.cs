namespace Melnotro.Data.Dimensional
{
    /// <summary>One percent as a value, to write tolerances as 1.0 * Relative.Percent.</summary>
    public static class Relative
    {
        public static readonly RelativeValue Percent = new RelativeValue(1, RelativeUnit.Percent);
    }
}
