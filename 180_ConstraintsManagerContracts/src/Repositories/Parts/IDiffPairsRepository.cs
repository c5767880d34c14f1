/*
 * Differential pair handling on a constraint document. It finds the net scopes belonging to each
 * diff pair from a prefix and two suffixes, and registers such a pair. It also packs or unpacks
 * xNet diff pairs through the main repository, where packing reports a bool.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories.Attributes;

namespace ConstraintsManager.Contracts.Repositories.Parts;

public interface IDiffPairsRepository
{
    /// <summary>
    /// Returns a sequence of tuples, each pairing a diff-pair scope with its nets keyed by
    /// DiffPairNetType. assumeXNetScopesUnused defaults to false.
    /// </summary>
    [IgnoreTrackModification]
    IEnumerable<(IScopeData DiffPair, IReadOnlyDictionary<DiffPairNetType, IScopeData> Nets)>
        FindNetPairsForDiffPair(
            IConstraintDocument document,
            string negativeSuffix,
            string positiveSuffix,
            string diffPairPrefix,
            IEnumerable<IScopeData> scopes,
            bool assumeXNetScopesUnused = false);

    [IgnoreTrackModification]
    void RegisterxNetDiffPair(IConstraintDocument document, IScopeData diffPairScope, string prefix,
        string positiveSuffix,
        string negativeSuffix,
        IEnumerable<IScopeData> nets);

    bool PackXNetDiffPairs(IConstraintDocument document, IRepository repositories);
    
    void UnpackXNetDiffPairs(IConstraintDocument document, IRepository repositories);
}
