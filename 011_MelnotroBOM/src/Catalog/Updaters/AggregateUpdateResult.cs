/*
 * Combines the results of several update tasks. Errors are gathered by the base class, and
 * ItemsChanged is true if any child changed items.
 */
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.BOM.Catalog.Updaters
{
    /// <summary>
    /// The outcome of several update tasks: the errors of the failed ones, and whether any changed
    /// items.
    /// </summary>
    public sealed class AggregateUpdateResult : AggregateResult, IAggregateUpdateResult
    {
        public AggregateUpdateResult()
        {
        }

        public AggregateUpdateResult(IEnumerable<IAggregateUpdateResult> results)
            : this(results.ToList())
        {
        }

        private AggregateUpdateResult(List<IAggregateUpdateResult> results)
            : base(results.Cast<IAggregateResult>())
        {
            // Nested aggregates count even when they failed in part, because they may still have
            // changed items.
            ItemsChanged = results.Any(result => result.ItemsChanged);
        }

        public AggregateUpdateResult(IEnumerable<IUpdateResult> results)
            : this(results.ToList())
        {
        }

        private AggregateUpdateResult(List<IUpdateResult> results)
            : base(results.Cast<IResult>())
        {
            // A single result counts only if it succeeded, so changes reported by a failed task
            // are ignored.
            ItemsChanged = results.Any(result => result.Success && result.ItemsChanged);
        }

        public bool ItemsChanged { get; private set; }

        public void SetItemsChangedValue(bool value) => ItemsChanged = value;
    }
}
