/*
 * Request data for one component. The component is fixed when the object is built, the parameter
 * name and value can be set later, and the part-choice list starts empty for callers to add to.
 */
using System.Collections.Generic;

namespace LibraryMigrator.Engine.ComponentDuplicates
{
    public class ComponentRequestInfo
    {
        public ServerComponent Component { get; }
        public string ParameterName { get; set; }
        public string ParameterValue { get; set; }
        public List<PartChoiceRequestInfo> PartChoiceRequestInfoList { get; }

        public ComponentRequestInfo(ServerComponent component)
        {
            Component = component;

            PartChoiceRequestInfoList = new List<PartChoiceRequestInfo>();
        }
    }
}
