namespace SCH
{
    /// <summary>Colours as the schematic objects take them (blue-green-red integers).</summary>
    public static class TColor
    {
        public const int TColor_WHITE = 0xFFFFFF;
    }
}
