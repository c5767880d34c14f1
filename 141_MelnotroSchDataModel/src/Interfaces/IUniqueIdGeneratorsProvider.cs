/*
 * Every unique id generator is also a provider, exposing a schematic-scoped and a project-scoped
 * generator.
 */
namespace Melnotro.Sch.DataModel.Interfaces;

public interface IUniqueIdGeneratorsProvider
{
    IUniqueIdGenerator SchematicScopeGenerator { get; }

    IUniqueIdGenerator ProjectScopeGenerator { get; }
}
