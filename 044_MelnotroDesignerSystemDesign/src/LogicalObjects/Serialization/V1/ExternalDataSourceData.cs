/*
 * Copies the description of an external data source to and from a serializable record: the source
 * type plus project, revision and board file identifiers. The record has no Id and does not derive
 * from the logical object records.
 */
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;
namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1;

[LogicalItemTypeSerialization("ExternalDataSource")]
internal class ExternalDataSourceData
{
    public SourceTypeData SourceType { get; set; }

    public string SourceProject { get; set; }

    public string ProjectGuid { get; set; }

    public string ProjectName { get; set; }

    public string RevisionGuid { get; set; }

    public string RevisionName { get; set; }

    public string BoardFileName { get; set; }

    internal static ExternalDataSourceData FromObject(Implementation.ExternalDataSource obj)
    {
        // Uses a new empty record, filled by the private GetDataFromObject.
        var data = new ExternalDataSourceData();
        data.GetDataFromObject(obj);
        return data;
    }

    internal Implementation.ExternalDataSource ToObject()
    {
        // The parameterless constructor is used, and every field is assigned afterwards.
        var obj = new Implementation.ExternalDataSource();
        SetDataToObject(obj);
        return obj;
    }

    private void GetDataFromObject(Implementation.ExternalDataSource obj)
    {
        // The source type is the only value converted; every string is copied as is, including
        // nulls.
        SourceType = SourceTypeDataConverter.FromObject(obj.SourceType);
        SourceProject = obj.SourceProject;
        ProjectGuid = obj.ProjectGuid;
        ProjectName = obj.ProjectName;
        RevisionGuid = obj.RevisionGuid;
        RevisionName = obj.RevisionName;
        BoardFileName = obj.BoardFileName;
    }

    internal void SetDataToObject(Implementation.ExternalDataSource obj)
    {
        // The converter decides how an unrecognized stored source type is handled.
        obj.SourceType = SourceTypeDataConverter.ToObject(SourceType);
        obj.SourceProject = SourceProject;
        obj.ProjectGuid = ProjectGuid;
        obj.ProjectName = ProjectName;
        obj.RevisionGuid = RevisionGuid;
        obj.RevisionName = RevisionName;
        obj.BoardFileName = BoardFileName;
    }
}
