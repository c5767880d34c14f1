using System;
using System.Linq;
using DXP;

namespace VaultExplorer.Source_Code.Utils
{
    /// <summary>The modal explorer form's browse options to and from the set the host hands over.</summary>
    public static class Helper
    {
        private static readonly int OptionCount = Enum.GetValues(typeof(TBrowseItemsOption)).Length;

        /// <summary>The options the host's set holds; none for no set.</summary>
        public static TBrowseItemsOptionSet? ConvertToBrowseOptions(ITransportSet options) =>
            options == null ? (TBrowseItemsOptionSet?)null : new TBrowseItemsOptionSet(SetHelper<TBrowseItemsOption>.GetEnumSet(options, OptionCount).ToArray());

        /// <summary>The options as a set the host reads; none for no options.</summary>
        public static ITransportSet ConvertFromBrowseItems(TBrowseItemsOptionSet? options) =>
            options == null ? null : new TransportSet(SetHelper<TBrowseItemsOption>.GetSetMask(options.Value.GetValues(), OptionCount));

        /// <summary>Whether the two option sets hold the same options (no set holds none).</summary>
        public static bool SetEquals(this TBrowseItemsOptionSet? set, TBrowseItemsOptionSet? other)
        {
            var left = set?.GetValues() ?? new TBrowseItemsOption[0];
            var right = other?.GetValues() ?? new TBrowseItemsOption[0];
            return left.OrderBy(v => v).SequenceEqual(right.OrderBy(v => v));
        }
    }
}
