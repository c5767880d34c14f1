namespace Melnotro.Sch.DataModel
{
    /// <summary>
    /// Minor versions of the harness layout drawing format at which its objects changed (the
    /// exporter writes version 15), for reading documents saved before them.
    /// </summary>
    public static class HarnessObjectVersion
    {
        public const int VERSION_8 = 8;
        public const int VERSION_11 = 11;
        public const int VERSION_15 = 15;
    }
}
