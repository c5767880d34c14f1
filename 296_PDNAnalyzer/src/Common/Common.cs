namespace PDNAnalyzer.Common
{
    public enum ControlStatus
    {
        /// <summary>
        /// Inactive state: control is not properly configured and should not be used
        /// </summary>
        Undefined,

        /// <summary>
        /// Disabled state
        /// </summary>
        Disabled,

        /// <summary>
        /// Active state: control is properly configured and fully operational
        /// </summary>
        Defined
    }

    /// <summary>
    /// Defines positions for points within a rectangular area
    /// </summary>
    internal enum RectPoint
    {
        /// <summary>
        /// Each value is a single distinct bit, so values can be combined with |. The rows use bits
        /// 0–2, 4–6 and 8–10; for example MiddleCenter is 0x20 and BottomRight is 0x400.
        /// </summary>
        TopLeft = 0x0001,
        TopCenter = TopLeft << 1,
        TopRight = TopCenter << 1,

        MiddleLeft = TopLeft << 4,
        MiddleCenter = MiddleLeft << 1,
        MiddleRight = MiddleCenter << 1,

        BottomLeft = TopLeft << 8,
        BottomCenter = BottomLeft << 1,
        BottomRight = BottomCenter << 1
    }
}
