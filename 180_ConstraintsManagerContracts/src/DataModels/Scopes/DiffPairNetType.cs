/*
 * Names the two members of a differential pair: the positive and the negative net.
 */
namespace ConstraintsManager.Contracts.DataModels.Scopes;

public enum DiffPairNetType
{
    Positive,
    Negative
}
