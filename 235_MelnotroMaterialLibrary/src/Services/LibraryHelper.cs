using System.Linq;
using Melnotro.ExtensibleLibraries;

namespace Melnotro.MaterialLibrary.Services
{
    public static class LibraryHelper
    {
        /// <summary>
        /// Copies into the destination, under the destination's source of that name, the types and
        /// entities of the source's source of that name that the destination lacks (base types
        /// before the types that inherit them), and updates the entities it has.
        /// </summary>
        public static void CopyLibrary(IExtensibleLibraryDataSource source, IExtensibleLibraryDataSource destination, string sourceName)
        {
            foreach (var type in source.GetDerivedTypes(System.Guid.Empty).Where(t => t.Source == sourceName)
                         .OrderBy(t => Depth(t)))
            {
                if (!destination.IsTypeMetadataExist(type.Id))
                    destination.AddType(type, sourceName);
            }
            foreach (var entity in source.GetAllEntities().Where(e => e.Source == sourceName))
            {
                if (destination.GetEntity(entity.Id) == null)
                    destination.AddEntity(entity, sourceName);
                else
                    destination.UpdateEntity(entity);
            }
        }

        private static int Depth(ITypeMetadata type)
        {
            var depth = 0;
            for (var t = type.BaseType; t != null; t = t.BaseType)
                depth++;
            return depth;
        }
    }
}
