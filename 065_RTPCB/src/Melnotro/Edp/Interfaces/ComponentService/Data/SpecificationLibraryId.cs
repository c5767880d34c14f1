/*
 * A SpecificationComponent naming a component by source library, database table and design item
 * id, plus a ForceLoad flag.
 */
namespace Melnotro.Edp.Interfaces.ComponentService.Data
{
    public class SpecificationLibraryId : SpecificationComponent
    {
        /// <summary>
        /// Callers must keep this argument order, since the three string parameters share a type.
        /// </summary>
        public SpecificationLibraryId(string sourceLibraryName, string databaseTableName, string designItemId, bool forceLoad)
        {
            ForceLoad = forceLoad;
            SourceLibraryName = sourceLibraryName;
            DesignItemId = designItemId;
            DatabaseTableName = databaseTableName;
        }

        public string SourceLibraryName { get; private set; }

        public string DatabaseTableName { get; private set; }

        public string DesignItemId { get; private set; }

        public bool ForceLoad { get; private set; }
    }
}
