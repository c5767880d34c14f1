/*
 * Duplicate record for a match through a part choice. It adds the manufacturer name and
 * manufacturer part number linking the component to its original to the component, original id and
 * source kept by the base class.
 */
namespace LibraryMigrator.Engine.ComponentDuplicates
{
    public class ComponentDuplicateInfoByPartChoice : ComponentDuplicateInfoBase
    {
        public string ManufacturerName { get; }
        public string ManufacturerPartNumber { get; }

        public ComponentDuplicateInfoByPartChoice(ServerComponent component, string originalComponentId, 
            string originalComponentSource, string manufacturerName, string manufacturerPartNumber)
            : base(component, originalComponentId, originalComponentSource)
        {
            ManufacturerName = manufacturerName;
            ManufacturerPartNumber = manufacturerPartNumber;
        }
    }
}
