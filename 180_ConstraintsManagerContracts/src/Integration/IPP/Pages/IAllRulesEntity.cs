/*
 * All-rules page entity: lists custom expressions and offers opening the custom scopes manager and
 * importing or exporting custom scopes.
 */
namespace ConstraintsManager.Contracts.Integration.IPP.Pages;

public interface IAllRulesEntity : IBaseEntity, IConstraintsManagerEntity
{
    ICustomExpressionEntity[] CustomExpressions { get; }

    void OpenCustomScopesManager();
    void ImportCustomScopes();
    void ExportCustomScopes();
}
