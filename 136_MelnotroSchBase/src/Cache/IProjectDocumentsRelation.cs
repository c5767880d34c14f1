/*
 * Tells whether a project holds a schematic document, looked up by its path.
 */
namespace Melnotro.Sch.Base.Cache
{
    #region IProjectDocumentsRelation interface

    public interface IProjectDocumentsRelation
    {
        bool ContainsByPath(string schematicPath);
    }

    #endregion
}
