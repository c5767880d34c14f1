/*
 * Read access to a project's schematics. Lookups by Layer2Id, name or path return a nullable
 * SchematicData, and the Contains and TryGet forms let callers test first. TryGet's out value has
 * no NotNullWhen attribute, so callers still null-check it after a true result. GetId returns a
 * Layer2Id directly.
 */
using Melnotro.Sch.Base.Cache;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Interfaces
{
    public interface ISchematicsCollection : IProjectDocumentsRelation
    {
        int Count { get; }

        IEnumerable<Layer2Id> Ids { get; }

        IEnumerable<SchematicData> Values { get; }

        SchematicData? Get(Layer2Id schematicId);

        SchematicData? Get(string schematicName);

        SchematicData? GetByPath(string path);

        Layer2Id GetId(string schematicName);

        bool Contains(Layer2Id schematicId);

        bool Contains(string schematicName);

        bool TryGet(Layer2Id schematicId, out SchematicData? schematic);

        bool TryGetId(string schematicName, out Layer2Id schematicId);

        IEnumerable<string> GetFilesPaths();
    }
}
