using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Melnotro.BOM.Options
{
    /// <summary>
    /// Provides extension methods for various BOM-related option types.
    /// These methods facilitate conversion between option types.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Converts a BOM visible order option to a sort order sequence with ascending direction.
        /// </summary>
        /// <param name="visibleOrder">The visible order option to convert.</param>
        /// <returns>A sequence of (ColumnName, Ascending) tuples representing the sort order.</returns>
        public static IEnumerable<Tuple<string, ListSortDirection>> AsSortOrder(this IBomVisibleOrderOption visibleOrder)
        {
            // Every visible column becomes an ascending sort key, in visible order. The bool in
            // each visible item is ignored.
            return visibleOrder.Select(item => Tuple.Create(item.Item1, ListSortDirection.Ascending));
        }

        /// <summary>
        /// Converts an IBomManagerOptions interface to its IPersistState representation.
        /// </summary>
        /// <param name="options">The BOM manager options to convert.</param>
        /// <returns>The options cast to IPersistState interface.</returns>
        public static IPersistState AsPersistState(this IBomManagerOptions options) => (IPersistState)options;

        /// <summary>
        /// Grouped columns (true) become Check and the others become Ignore. Column order is kept;
        /// for example, (Value, true), (Footprint, false) gives Value=Check, Footprint=Ignore.
        /// </summary>
        public static IBomGroupParametersOption ToGroupParameters(this IBomGroupOrderOption groupOrder)
        {
            return new GroupParametersOption(groupOrder.Select(column =>
                Tuple.Create(
                    column.Item1,
                    column.Item2 ?
                        BomGroupParameterState.Check :
                        BomGroupParameterState.Ignore))
            );
        }
    }

}
