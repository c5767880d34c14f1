namespace Melnotro.BOM.Options
{
    /// <summary>
    /// Byte-sized with explicit values because the state is stored.
    /// </summary>
    public enum BomGroupParameterState : byte
    {
        CheckParameter=0,
        /// <summary>
        /// Parameters marked Ignore are not compared when grouping.
        /// </summary>
        IgnoreParameter=1,
        // The names the engine and its proxy read the two states under.
        Check=CheckParameter,
        Ignore=IgnoreParameter,
        On=CheckParameter,
        Off=IgnoreParameter,
        // The ActiveBOM's (002) name: components whose values differ stay in separate lines.
        Separate=CheckParameter,
        // The ActiveBOM server's (004) names: a parameter that makes a line's category, or one
        // left out of the grouping.
        Category=CheckParameter,
        Discarded=IgnoreParameter
    }
}
