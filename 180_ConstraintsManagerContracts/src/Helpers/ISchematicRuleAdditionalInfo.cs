/*
 * Extra schematic rule details: a description and whether it came from a read-only document.
 */
namespace ConstraintsManager.Contracts.Helpers;

public interface ISchematicRuleAdditionalInfo
{
    string Description { get; }
    bool IsImportedFromReadOnlyDocument { get; }
}
