namespace Melnotro.BOM.Filtering
{
    /// <summary>
    /// How the items of a first-version filter list combine, stored as one byte in this order.
    /// </summary>
    internal enum DxBoolOperator : byte
    {
        And,
        Or,
        NotAnd,
        NotOr
    }
}
