/*
 * Duplicate record for a match on a parameter. It adds the parameter's name and the value the
 * component shares with the original to the base's component, original id and source.
 */
namespace LibraryMigrator.Engine.ComponentDuplicates
{
    public class ComponentDuplicateInfoByParameter : ComponentDuplicateInfoBase
    {
        public string ParameterName { get; }
        public string ParameterValue { get; }

        public ComponentDuplicateInfoByParameter(ServerComponent component, string originalComponentId, 
            string originalComponentSource, string parameterName, string parameterValue)
            : base(component, originalComponentId, originalComponentSource)
        {
            ParameterName = parameterName;
            ParameterValue = parameterValue;
        }
    }
}
