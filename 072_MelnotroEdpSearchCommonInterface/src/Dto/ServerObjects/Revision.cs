/*
 * Holds one revision record from a server: its identifiers, its creator, a comment and
 * description, the GUIDs of its ancestor revision, content type, life cycle state, folder and
 * item, and its parameters.
 */
namespace Melnotro.Edp.Search.Common.Interfaces.Dto.ServerObjects;

public class Revision
{
    public string GUID { get; set; }
    public string HRID { get; set; }
    public string CreatedByGUID { get; set; }
    public string CreatedByName { get; set; }
    public string Comment { get; set; }
    public string AncestorItemRevisionGUID { get; set; }
    public string ContentTypeGUID { get; set; }
    public string LifeCycleStateGUID { get; set; }
    public string Description { get; set; }
    public string FolderGUID { get; set; }
    public string ItemGUID { get; set; }
    public string ItemHRID { get; set; }
    /// <summary>
    /// Each entry pairs a parameter HRID with its string value.
    /// </summary>
    public List<RevisionParameter> RevisionParameters { get; set; }
}
