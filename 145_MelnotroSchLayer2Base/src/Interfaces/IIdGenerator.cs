using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.DataModel.Interfaces;

namespace Melnotro.Sch.Layer2Base.Interfaces
{
    /// <summary>
    /// Every IIdGenerator is also a provider, so a generator exposes both scope generators as well
    /// as its own GenerateId.
    /// </summary>
    public interface IIdGeneratorsProvider : IUniqueIdGeneratorsProvider
    {
        /// <summary>
        /// Returns Layer2Id values for schematic scope.
        /// </summary>
        IIdGenerator SchematicScopeGenerator { get; }

        /// <summary>
        /// Returns Layer2Id values for project scope.
        /// </summary>
        IIdGenerator ProjectScopeGenerator { get; }
    }

    /// <summary>
    /// Interface for Id generators responsible for Layer2 documents
    /// </summary>
    public interface IIdGenerator : IUniqueIdGenerator, IIdGeneratorsProvider
    {
        /// <inheritdoc cref="IUniqueIdGenerator.GenerateId()"/>
        new Layer2Id GenerateId();
    }
}
