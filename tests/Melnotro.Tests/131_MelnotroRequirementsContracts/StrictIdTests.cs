/*
 * Checks that strict requirement and project ids compare without regard to case and that the empty
 * id is a value of its own.
 */
using Melnotro.Requirements.Contracts.ID;
using Xunit;

namespace Melnotro.Tests.RequirementsContracts
{
    /// <summary>
    /// The requirement ids that the data provider matches items and events by.
    /// </summary>
    public class StrictIdTests
    {
        [Fact]
        public void Ids_match_ignoring_case_and_an_empty_id_is_no_value()
        {
            // Equality ignores case, while a different number still differs.
            Assert.Equal("REQ-7".ToStrictID<RequirementID>(), "req-7".ToStrictID<RequirementID>());
            Assert.NotEqual("REQ-7".ToStrictID<RequirementID>(), "REQ-8".ToStrictID<RequirementID>());

            var empty = StrictIDFactory.Empty<RequirementID>();
            Assert.False(empty.HasValue);
            // The empty id is not the same as default(RequirementID).
            Assert.NotEqual(empty, default(RequirementID));
        }

        [Fact]
        public void Project_ids_differing_only_in_case_are_one_key()
        {
            // The dictionary uses ProjectID's own equality and hash code, so a key differing only
            // in case finds the entry.
            var providers = new System.Collections.Generic.Dictionary<ProjectID, int> { ["PRJ-1".ToStrictID<ProjectID>()] = 1 };
            Assert.True(providers.ContainsKey("prj-1".ToStrictID<ProjectID>()));
        }
    }
}
