using System.Collections.Generic;

namespace Melnotro.Controls.Wpf.ColumnSettings
{
    /// <summary>
    /// Orders column positions (visible or group indices): set positions ascending, unset ones
    /// (negative) after all set ones.
    /// </summary>
    public sealed class VisibleIndexComparisonHelper : IComparer<int>
    {
        public static VisibleIndexComparisonHelper Default { get; } = new VisibleIndexComparisonHelper();

        public int Compare(int x, int y)
        {
            bool xSet = x >= 0;
            bool ySet = y >= 0;
            if (xSet != ySet)
                return xSet ? -1 : 1;
            return x.CompareTo(y);
        }
    }
}
