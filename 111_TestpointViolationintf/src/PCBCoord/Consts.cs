namespace PCBCoord
{
    /// <summary>
    /// The host's coordinate constants.
    /// </summary>
    public static class Consts
    {
        /// <summary>
        /// Ten coordinate units.
        /// </summary>
        public const int c10Units = 10;
    }
}
