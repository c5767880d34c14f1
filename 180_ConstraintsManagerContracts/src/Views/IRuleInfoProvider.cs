/*
 * Supplies rule modification info, which can optionally be passed when constructing rule view
 * models.
 */
using ConstraintsManager.Contracts.Undo.ModInfo;

namespace ConstraintsManager.Contracts.Views;

public interface IRuleInfoProvider
{
    IRuleModificationInfoBase GetRuleInfo();
}
