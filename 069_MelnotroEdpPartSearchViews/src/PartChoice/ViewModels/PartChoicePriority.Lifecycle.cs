using System;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.PartSearch.Views.PartChoice.ViewModels
{
    public partial class PartChoicePriority
    {
        /// <summary>
        /// Lifecycle statuses from the least to the most wanted: an unknown status below an
        /// obsolete part, a part in production above a new one.
        /// </summary>
        private static readonly ManufacturerLifecycleStatusId[] LifecycleOrder =
        {
            ManufacturerLifecycleStatusId.Unknown,
            ManufacturerLifecycleStatusId.Obsolete,
            ManufacturerLifecycleStatusId.EOL,
            ManufacturerLifecycleStatusId.NRND,
            ManufacturerLifecycleStatusId.New,
            ManufacturerLifecycleStatusId.Production,
        };

        /// <summary>Positive when this status is the more wanted one.</summary>
        private int CompareLifecycleStatus(ManufacturerLifecycleStatusId other) =>
            Array.IndexOf(LifecycleOrder, lifecycleStatus).CompareTo(Array.IndexOf(LifecycleOrder, other));
    }
}
