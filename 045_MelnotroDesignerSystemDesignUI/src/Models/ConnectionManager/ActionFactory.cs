/*
 * Builds the undoable actions that resolve conflicts on connection items, chosen by an action type
 * passed in. The non-compound path yields one action for a ModuleNetConflict, or a CompoundAction
 * holding actions for both halves of a pair conflict. The compound path yields a CompoundAction
 * over all unresolved conflicting items that share currentItem's Id, each resolved on the same
 * From or To side. Only ConfirmAction, RevertAction, SwapAction and SwapWireAction are built; any
 * other type gives null. Most actions carry a callback that resets the item's module state for a
 * given module net.
 */
using Melnotro.Designer.SystemDesign.Helpers;

namespace Melnotro.Designer.SystemDesign.UI.Models.ConnectionManager;

public class ActionFactory
{
    public static IUserAction CreateAction(ConnectionAddressModel currentItem, ConnectionAddressModel[] allItems, ModuleNetModel netModel,
        Type actionType, bool compoundAction)
    {
        return compoundAction
            ? CreateCompoundAction(currentItem, allItems, netModel, actionType)
            : CreateNonCompoundAction(currentItem, allItems, netModel, actionType);
    }

    private static IUserAction CreateCompoundAction(ConnectionAddressModel currentItem, ConnectionAddressModel[] allItems, ModuleNetModel netModel, Type actionType)
    {
        var sameItems = allItems.Where(m => m.Id == currentItem.Id).ToArray();
        var actions = new List<IUserAction>();
        var conflictType = netModel.Conflict?.GetType();
        // The side is taken from currentItem and applied to every matching item, so all are
        // resolved on the same From or To end.
        var direction = currentItem.FromModuleNet == netModel ? ConflictDirection.From : ConflictDirection.To;

        // Items whose resolution is unsupported give null and are skipped, so the compound may end
        // up empty.
        foreach (var item in sameItems.Where(m => m.HasConflict && !m.IsResolved))
        {
            CollectionHelper.AddIfNotNull(actions, direction == ConflictDirection.From
                ? GetActionToResolveConflict(item, item.FromModuleNet, netModel, conflictType, actionType)
                : GetActionToResolveConflict(item, item.ToModuleNet, netModel, conflictType, actionType));
        }

        return new CompoundAction(actions);
    }

    private static IUserAction CreateNonCompoundAction(ConnectionAddressModel currentItem, ConnectionAddressModel[] allItems, ModuleNetModel netModel, Type actionType)
    {
        // Any other conflict is treated as a pair conflict and is cast to ModuleNetPairConflict in
        // CreatePairUserActionByType.
        return netModel.Conflict is ModuleNetConflict
            ? CreateUserActonByType(currentItem, netModel, actionType)
            : CreatePairUserActionByType(currentItem, allItems, netModel, actionType);
    }

    private static Tuple<ConnectionAddressModel, ModuleNetModel> GetPairItem(ConnectionAddressModel[] allItems, ConnectionAddressModel currentItem,
        ModuleNetConflict currentConflict)
    {
        // Items are checked From side first, then To side; the first one whose pair conflict's
        // CurrentConflict equals currentConflict wins, otherwise null is returned.
        var filteredItems = allItems.Where(m => m.Id == currentItem.Id && m.HasConflict && !m.IsResolved).ToArray();

        foreach (var item in filteredItems)
        {
            if (item.FromModuleNet.Conflict is ModuleNetPairConflict pair1 && pair1.CurrentConflict == currentConflict)
            {
                return new Tuple<ConnectionAddressModel, ModuleNetModel>(item, item.FromModuleNet);
            }

            if (item.ToModuleNet.Conflict is ModuleNetPairConflict pair2 && pair2.CurrentConflict == currentConflict)
            {
                return new Tuple<ConnectionAddressModel, ModuleNetModel>(item, item.ToModuleNet);
            }
        }

        return null;
    }

    private static IUserAction CreatePairUserActionByType(ConnectionAddressModel currentItem, ConnectionAddressModel[] allItems, ModuleNetModel netModel,
        Type actionType)
    {
        var pair = (ModuleNetPairConflict)netModel.Conflict;
        // PairConflict is the other half of the pair, used to locate the partner item and the
        // module net carrying it.
        var mapResult = GetPairItem(allItems, currentItem, pair.PairConflict);
        var action = CreateUserActonByType(currentItem, netModel, actionType);
        var pairAction = CreateUserActonByType(mapResult.Item1, mapResult.Item2, actionType);
        return new CompoundAction([action, pairAction]);
    }

    private static IUserAction CreateUserActonByType(ConnectionAddressModel item, ModuleNetModel moduleNetModel, Type actionType)
    {

        if (actionType == typeof(ConfirmAction))
        {
            return new ConfirmAction(item, moduleNetModel, GetCallback(item, moduleNetModel));
        }

        if (actionType == typeof(RevertAction))
        {
            var conflict = moduleNetModel.Conflict.GetCurrentConflict();
            // The old name comes from whichever pin is the conflict source; if FromPin is not the
            // source, ToPin's old name is used.
            var oldNetName = conflict.FromPin.IsConflictSource
                ? conflict.FromPin.OldNetName
                : conflict.ToPin.OldNetName;
            return new RevertAction(item, moduleNetModel, oldNetName, null);
        }

        if (actionType == typeof(SwapAction))
        {
            // The callback resets the opposite end of the connection, not the net being swapped.
            var targetModuleNetModel = item.FromModuleNet == moduleNetModel ? item.ToModuleNet : item.FromModuleNet;
            var pair = moduleNetModel.Conflict.GetPairConflict();
            // The new name is the net of the non-source pin: if FromPin is the source,
            // ToPin.NetName is taken.
            var newNetName = pair.FromPin.IsConflictSource ? pair.ToPin.NetName : pair.FromPin.NetName;
            return new SwapAction(item, moduleNetModel, newNetName, GetCallback(item, targetModuleNetModel));
        }

        if (actionType == typeof(SwapWireAction))
        {
            // 0 marks the From side, and the same side of the pair's source model is used as the
            // wire source.
            var index = (item.FromModuleNet == moduleNetModel) ? 0 : 1;
            var pair = moduleNetModel.Conflict.GetPairConflict();
            var sourceModel = (index == 0 ? pair.SourceModel.FromModuleNet : pair.SourceModel.ToModuleNet);
            return new SwapWireAction(item, moduleNetModel, sourceModel,
                GetCallback(item, moduleNetModel));
        }

        return null;
    }

    private static Action GetCallback(ConnectionAddressModel item, ModuleNetModel moduleNetModel)
    {
        // The closure captures item and model, so the reset runs only when the action invokes it.
        return () => item.ResetModuleState(moduleNetModel);
    }

    private static IUserAction GetActionToResolveConflict(ConnectionAddressModel item, ModuleNetModel moduleNetModel,
        ModuleNetModel resolveSource, Type conflictType, Type actionType)
    {
        return IsResolveSupported(moduleNetModel, resolveSource, conflictType, actionType)
            ? CreateUserActonByType(item, moduleNetModel, actionType)
            : null;
    }

    private static bool IsResolveSupported(ModuleNetModel moduleNetModel, ModuleNetModel resolveSource, Type conflictType,
        Type actionType)
    {
        // Rejects a net with no conflict, a conflict type different from the originating net's, or
        // one already resolved.
        if (moduleNetModel?.Conflict is null || moduleNetModel.Conflict.GetType() != conflictType || moduleNetModel.IsResolved)
        {
            return false;
        }

        var conflict = resolveSource.Conflict.GetCurrentConflict();

        // For a supported swap, the pin on the same side as the source's conflict pin must share
        // its PartId; e.g. source FromPin PartId 5 requires this net's current From pin PartId to
        // be 5, and a missing pin rejects.
        if (actionType == typeof(SwapAction) && conflict.SourceModel.IsConnectionSwapSupported)
        {
            int? pinId;
            int targetPinId;

            if (conflict.FromPin.IsConflictSource)
            {
                pinId = moduleNetModel.Conflict?.GetCurrentConflict()?.FromPin.PartId;
                targetPinId = conflict.FromPin.PartId;
            }
            else
            {
                pinId = moduleNetModel.Conflict?.GetCurrentConflict()?.ToPin.PartId;
                targetPinId = conflict.ToPin.PartId;
            }

            return pinId.GetValueOrDefault() == targetPinId && pinId.HasValue;
        }

        // Other action types are supported once the conflict-type and resolved checks pass.
        return true;
    }
}
