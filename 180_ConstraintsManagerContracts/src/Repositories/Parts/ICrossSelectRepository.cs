/*
 * Cross-selection in two steps. GetCrossSelectItems gathers names grouped by CrossSelectItemType
 * for scopes of a constraint document, and CrossSelect applies such a map to an IServerDocument.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.CrossSelect;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories.Attributes;
using RT_ClientServerInterface;

namespace ConstraintsManager.Contracts.Repositories.Parts;

public interface ICrossSelectRepository
{
    [IgnoreTrackModification]
    IDictionary<CrossSelectItemType, IList<string>> GetCrossSelectItems(
        IConstraintDocument constraintDoc,
        IEnumerable<IScopeData> scopes);
    
    /// <summary>
    /// Accepts the same dictionary shape that GetCrossSelectItems returns, so that result can be
    /// passed in directly.
    /// </summary>
    [IgnoreTrackModification]
    void CrossSelect(
        IServerDocument serverDoc,
        IDictionary<CrossSelectItemType, IList<string>> items);
}
