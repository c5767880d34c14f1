/*
 * Holds the fixed description of a validation check that relies on part extra data: its id, group,
 * names, default issue level, provider id, the extra-data parameter ids it reads, and its
 * paid-data usage mode. All values are set once in the constructor and exposed as read-only
 * properties.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM;
using Melnotro.BOM.PartExtraData;
using Melnotro.BOM.Validation;

namespace Melnotro.ActiveBOM.Validation
{
    public class ExtraCheck : IExtraCheck, IBomCheck
    {
        public string Id { get; }
        public IBomCheckGroup Group { get; }
        public string Name { get; }
        public string Description { get; }
        /// <summary>
        /// Display name always matches Name; there is no separate display text.
        /// </summary>
        public string DisplayName => this.Name;
        public IssueLevel DefaultLevel { get; }
        public string ProviderId { get; }
        public IEnumerable<string> ExtraDataParameterIds { get; }
        public PartPaidDataUsageMode PartPaidDataUsageMode { get; }

        public ExtraCheck(string id, BomChecks.Group group, string name, string description, IssueLevel defaultLevel, string providerId, IEnumerable<string> extraDataParameterIds, PartPaidDataUsageMode partPaidDataUsageMode)
        {
            Id = id;
            Group = group;
            Name = name;
            Description = description;
            DefaultLevel = defaultLevel;
            this.ProviderId = providerId;
            // The ids are copied into a list, so later changes to the caller's sequence do not
            // affect this check; a null argument stays null.
            this.ExtraDataParameterIds = extraDataParameterIds?.ToList();
            this.PartPaidDataUsageMode = partPaidDataUsageMode;
        }
    }
}
