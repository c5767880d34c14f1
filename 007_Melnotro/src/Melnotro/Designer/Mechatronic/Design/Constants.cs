namespace Melnotro.Designer.Mechatronic.Design
{
    /// <summary>
    /// Units of the design's coordinates (nanometres), for the change detection's tolerances.
    /// </summary>
    public static class Constants
    {
        public const int NanometersInMicrometer = 1000;
    }
}
