namespace Melnotro.Sch.Interfaces.Project
{
    /// <summary>
    /// The options a project keeps for one of its documents: the document's full path and its
    /// unique id within the project.
    /// </summary>
    public interface IBaseDocumentOptions
    {
        string DocumentFullPath { get; }

        string DocumentUniqueId { get; }
    }
}
