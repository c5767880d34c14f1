namespace Melnotro.BOM.Filtering
{
    /// <summary>
    /// The condition of one item of a first-version filter, stored as one byte in this order.
    /// </summary>
    internal enum DxOperatorType : byte
    {
        Equal,
        NotEqual,
        Less,
        LessEqual,
        Greater,
        GreaterEqual,
        Like,
        NotLike,
        Between,
        NotBetween,
        InList,
        NotInList,
        Yesterday,
        Today,
        Tomorrow,
        Last7Days,
        LastWeek,
        Last14Days,
        LastTwoWeeks,
        Last30Days,
        LastMonth,
        LastYear,
        Past,
        ThisWeek,
        ThisMonth,
        ThisYear,
        Next7Days,
        NextWeek,
        Next14Days,
        NextTwoWeeks,
        Next30Days,
        NextMonth,
        NextYear,
        Future,
        Contains,
        NotContains,
        BeginsWith,
        EndsWith
    }
}
