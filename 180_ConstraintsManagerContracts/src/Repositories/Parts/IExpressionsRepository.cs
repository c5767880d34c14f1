/*
 * Declares how expression scopes, each built from a name and an expression string, are created,
 * added to or removed from a document in arrays, and exported or imported for a whole document.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories.Attributes;

namespace ConstraintsManager.Contracts.Repositories.Parts;

public interface IExpressionsRepository
{
    void AddExpressionScopes(IConstraintDocument document, IExpressionScopeData[] expressions);
    void RemoveExpressionScopes(IConstraintDocument document, IExpressionScopeData[] expressions);
    IExpressionScopeData CreateExpressionScopeData(string name, string expression);
    [IgnoreTrackModification] void ExportExpressions(IConstraintDocument document);
    void ImportExpressions(IConstraintDocument document);
}
