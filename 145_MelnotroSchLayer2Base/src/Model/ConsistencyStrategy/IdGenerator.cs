/*
 * Adapts the base unique-id generator to IIdGenerator by wrapping each generated id in a Layer2Id,
 * and serves as its own schematic-scope and project-scope generator.
 */
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Interfaces;
using System.Collections.Generic;
using Melnotro.Sch.DataModel.Objects.ConsistencyStrategy;

namespace Melnotro.Sch.Layer2Base.Model.ConsistencyStrategy
{
    public class IdGenerator : UniqueIdGenerator, IIdGenerator
    {
        /// <summary>
        /// Set only by the bool constructor; the other two constructors leave it false.
        /// </summary>
        public override bool IsTemporary { get; }

        public IdGenerator()
        {
        }

        public IdGenerator(bool isTemporary)
        {
            IsTemporary = isTemporary;
        }

        public IdGenerator(Dictionary<string, string> uniqueIdsMappings)
            : base(uniqueIdsMappings)
        {
        }
        
        public Layer2Id GenerateId()
        {
            return new Layer2Id(GenerateUniqueId());
        }

        public IIdGenerator SchematicScopeGenerator => this;

        public IIdGenerator ProjectScopeGenerator => this;
    }
}
