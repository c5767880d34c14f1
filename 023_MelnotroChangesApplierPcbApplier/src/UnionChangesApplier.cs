/*
 * Applies differences of kind "Union" through the union manager of the destination board.
 * InitIfNeeded rebuilds a handle-to-union dictionary from the simple unions on the board. Remove
 * and update find unions only through that dictionary, so without InitIfNeeded, unions already on
 * the board are not found. An addition needs a positive UnionIndex and a non-empty Name, creates
 * an empty simple union under that index, reads it back by index and caches it under the handle of
 * the change. Removal and renaming address the union by the index read from the cached object.
 */
using TeldeZa.Helpers;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using TeldeZa.Contracts;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
    /// <summary>
    /// Handles objects whose kind is exactly "Union".
    /// </summary>
    [ComVisible(false)]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Reliability", "CA2012:Use ValueTasks correctly", Justification = "<Pending>")]
    internal class UnionChangesApplier : BaseChangesApplier
    {
        // Cache unions (note: linear search is too slow since there could be thousands of unions)
        Dictionary<string, IPCB_Union> unionsDict = new Dictionary<string, IPCB_Union>();

        public UnionChangesApplier(IClient client, ILogger logger = null) : base(client, logger)
        {
        }

        public override bool IsSupportedObjectKind(string objectKind)
        {
            return objectKind == "Union";
        }

        /// <summary>
        /// Looks up only the dictionary and does no board search, so a union is found only if
        /// InitIfNeeded or HandleAddObject recorded it.
        /// </summary>
        IPCB_Union FindUnionByHandle(string handle)
        {
            if (unionsDict.TryGetValue(handle, out IPCB_Union union))
            {
                return union;
            }

            return null;
        }

        /// <summary>
        /// When the base initialization fails, this returns false and leaves the dictionary as it
        /// was. Otherwise the dictionary is cleared and refilled from the simple unions on the
        /// board, and where two unions share a handle, the later one overwrites the earlier.
        /// </summary>
        public override bool InitIfNeeded(IPCB_Board destBoard)
        {
            if (!base.InitIfNeeded(destBoard))
            {
                return false;
            }

            unionsDict.Clear();

            foreach (var union in EdpHelper.GetSimpleUnions(DestinationBoard))
            {
                unionsDict[PcbHandles.GetHandle(union)] = union;
            }

            return true;
        }

        protected override void HandleAddObject(ICMP_ObjectDifference changes, object parentObject = null)
        {
            var propertyValues = DiffHelper.EnumeratePropertyValues(changes).ToList();

            // unionIndex stays 0 unless SetIntValue converts the property. The union is rejected
            // when the property is missing, cannot be converted or is not positive. For example,
            // "3" is accepted and "0" is rejected.
            int unionIndex = 0;
            var unionIndexProp = DiffHelper.FindPropertyByName(propertyValues, "UnionIndex");
            if (unionIndexProp == null || !SetIntValue(changes, unionIndexProp, (int value) => { unionIndex = value; }) || unionIndex <= 0)
            {
                LogWithCallback(changes, false, ErrorCodes.TargetNotFound, $"Cannot add \"{changes.GetDisplayText()}\" because property \"UnionIndex\" not found or invalid");
                return;
            }

            var nameprop = DiffHelper.FindPropertyByName(propertyValues, "Name");
            if (string.IsNullOrEmpty(nameprop?.GetValue()))
            {
                LogWithCallback(changes, false, ErrorCodes.TargetNotFound, $"Cannot add \"{changes.GetDisplayText()}\" because property \"Name\" not found or invalid");
                return;
            }

            var unionManager = EdpHelper.GetUnionManager(DestinationBoard);
            // The union is read back by its index after creation, and a null result is reported as
            // a failed add.
            unionManager.CreateEmptyUnion(TSmartUnionObjectType.eSimpleUnion, unionIndex, nameprop.GetValue());
            var union = unionManager.GetState_UnionsByUnionIndex(unionIndex);
            if (union == null)
            {
                LogWithCallback(changes, false, ErrorCodes.TargetNotFound, $"\"{changes.GetDisplayText()}\" was not added for some unknown reason");
                return;
            }

            // The union is cached under the handle of the change, so later removes and updates in
            // the same run can find it.
            unionsDict[changes.GetHandle()] = union;

            HasModifications = true;

            LogWithCallback(changes, true, ErrorCodes.Success, $"\"{changes.GetDisplayText()}\" added");
        }
        protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object parentObject = null)
        {
            var union = FindUnionByHandle(changes.GetHandle());
            if (union == null)
            {
                LogWithCallback(changes, false, ErrorCodes.TargetNotFound, $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            EdpHelper.GetUnionManager(DestinationBoard).RemoveUnion(union.GetState_UnionIndex());

            HasModifications = true;

            LogWithCallback(changes, true, ErrorCodes.Success, $"\"{changes.GetDisplayText()}\" removed");
        }
        protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object parentObject = null)
        {
            var union = FindUnionByHandle(changes.GetHandle());
            if (union == null)
            {
                LogWithCallback(changes, false, ErrorCodes.TargetNotFound, $"Cannot update \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            // Only the Name property is applied. An update whose changed properties do not include
            // a non-empty Name is reported as a failure, and other changed properties are ignored.
            var propertyValues = DiffHelper.ConvertToPropertyValues(DiffHelper.EnumeratePropertyDifferences(changes)).ToList();

            var nameprop = DiffHelper.FindPropertyByName(propertyValues, "Name");
            if (string.IsNullOrEmpty(nameprop?.GetValue()))
            {
                LogWithCallback(changes, false, ErrorCodes.TargetNotFound, $"Cannot update \"{changes.GetDisplayText()}\" because property \"Name\" not found or invalid");
                return;
            }

            // The union is renamed by the index stored on the cached union object.
            EdpHelper.GetUnionManager(DestinationBoard).RenameUnion(union.GetState_UnionIndex(), nameprop.GetValue());

            HasModifications = true;

            LogWithCallback(changes, true, ErrorCodes.Success, $"\"{changes.GetDisplayText()}\" updated");
        }
    }
}
