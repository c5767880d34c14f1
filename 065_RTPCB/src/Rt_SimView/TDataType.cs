namespace Rt_SimView
{
    /// <summary>
    /// Stored in a byte; values are fixed, as callers pass them as numbers through COM.
    /// </summary>
    public enum TDataType : byte
    {
        eReal = 0,
        eImaginary = 1,
        eMagnitude = 2,
        eMagnitudeInDecibels = 3,
        ePhaseInDegrees = 4,
        ePhaseInRadians = 5,
        eGroupDelay = 6,

        /// <summary>
        /// eNone and then eComplex close the range, so TDataTypeConsts.Last includes them in a First..Last loop.
        /// </summary>
        eNone = 7,
        eComplex = 8
    }


    /// <summary>
    /// Bounds for range checks and iteration over TDataType.
    /// </summary>
    public static class TDataTypeConsts
    {

        public const TDataType First = TDataType.eReal;
        public const TDataType Last = TDataType.eComplex;
    }
}
