/*
 * Holds one id generator for schematic scope and one for project scope. The same two objects are
 * exposed both as IIdGenerator properties and as IUniqueIdGenerator for callers typed against
 * IUniqueIdGeneratorsProvider.
 */
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.Layer2Base.Interfaces;

namespace Melnotro.Sch.Core.Model.ConsistencyStrategy
{
    public class IdGeneratorsProvider : IIdGeneratorsProvider, IUniqueIdGeneratorsProvider
    {
        /// <summary>
        /// These explicit members compile only because IIdGenerator converts implicitly to
        /// IUniqueIdGenerator, so both interfaces hand out the same instances.
        /// </summary>
        IUniqueIdGenerator IUniqueIdGeneratorsProvider.SchematicScopeGenerator => SchematicScopeGenerator;
        IUniqueIdGenerator IUniqueIdGeneratorsProvider.ProjectScopeGenerator => ProjectScopeGenerator;

        public IIdGenerator SchematicScopeGenerator { get; }
        public IIdGenerator ProjectScopeGenerator { get; }

        public IdGeneratorsProvider(IIdGenerator schematicScopeGenerator, IIdGenerator projectScopeGenerator)
        {
            SchematicScopeGenerator = schematicScopeGenerator;
            ProjectScopeGenerator = projectScopeGenerator;
        }
    }
}
