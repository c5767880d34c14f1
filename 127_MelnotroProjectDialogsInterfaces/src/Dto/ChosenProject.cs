/*
 * Plain settable record of a picked project, holding its path, GUID, name and type as strings.
 */
namespace Melnotro.ProjectDialogs.Interfaces.Dto
{
    public class ChosenProject
    {
        public string Path { get; set; }
        public string Guid { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
    }
}
