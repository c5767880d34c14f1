/*
 * A serializable tab position for the constraints view: a section plus a sub-section, with the
 * one-argument constructor defaulting the sub-section to ScopeGroupType.All.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.Editing;
using System.Runtime.Serialization;

namespace Melnotro.ConstraintsManager.UI.Models.ViewStates
{
    [DataContract]
    public class TabVisualState
    {
        public TabVisualState(ConstraintsViewType section, ScopeGroupType subSection)
        {
            Section = section;
            SubSection = subSection;
        }

        public TabVisualState(ConstraintsViewType section)
        {
            Section = section;
            SubSection = ScopeGroupType.All;
        }

        [DataMember]
        public ConstraintsViewType Section { get; set; }

        [DataMember]
        public ScopeGroupType SubSection { get; set; }
    }
}
