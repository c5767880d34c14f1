/*
 * Plain settable record of where external data came from: source type, project, revision and board
 * file identifiers, with Assign copying every field from another instance.
 */
namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

public class ExternalDataSource
{
    // Required for JSON Serialization
    public ExternalDataSource() { }

    public Rt_SystemDesign.SourceType SourceType { get; set; }
    public string SourceProject { get; set; }
    public string ProjectGuid { get; set; }
    public string ProjectName { get; set; }
    public string RevisionGuid { get; set; }
    public string RevisionName { get; set; }
    public string BoardFileName { get; set; }

    /// <summary>
    /// Copies all seven properties one by one; a null source throws on the first read.
    /// </summary>
    public void Assign(ExternalDataSource source)
    {
        SourceType = source.SourceType;
        SourceProject = source.SourceProject;
        ProjectGuid = source.ProjectGuid;
        ProjectName = source.ProjectName;
        RevisionGuid = source.RevisionGuid;
        RevisionName = source.RevisionName;
        BoardFileName = source.BoardFileName;
    }
}
