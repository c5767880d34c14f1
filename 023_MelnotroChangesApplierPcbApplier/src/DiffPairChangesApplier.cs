/*
 * Applies differential-pair differences to the destination board. An addition creates a new
 * differential-pair primitive, fills its properties, stamps it with the change's handle, records
 * it in a handle-keyed dictionary and adds it to the board. Removals and updates look the pair up
 * in that same dictionary, and it is filled only by additions made through this instance. Both
 * additions and updates write properties through one method that brackets all setters with modify
 * calls. Each outcome is passed to LogWithCallback with a success flag and a status string, and
 * each applied change sets HasModifications.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.ChangesApplier.Pcb.Appliers.Base;
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
    internal class DiffPairChangesApplier : BaseChangesApplier
    {
        #region Fields

        /// <summary>
        /// Maps a change handle to the primitive created for it. Only HandleAddObject writes here,
        /// so adding the same handle again replaces the earlier entry, and nothing in this class
        /// removes entries.
        /// </summary>
        private Dictionary<string, IPCB_DifferentialPair> diffPairsDict = new Dictionary<string, IPCB_DifferentialPair>();

        #endregion

        #region Constructors

        public DiffPairChangesApplier(IClient client, ILogger logger = null) : base(client, logger) { }

        #endregion

        #region Methods

        public override bool IsSupportedObjectKind(string objectKind) => objectKind == "DifferentialPair";

        /// <summary>
        /// Returns null when the handle was never added through this instance; callers report that
        /// as TargetNotFound.
        /// </summary>
        private IPCB_DifferentialPair FindDiffPairByHandle(string handle) =>
            diffPairsDict.TryGetValue(handle, out var diffPair) ? diffPair : null;

        protected override void HandleAddObject(ICMP_ObjectDifference changes, object parentObject = null)
        {
            // The handle is both the dictionary key and the value stamped on the primitive, so an
            // empty one is rejected before anything is created.
            if (string.IsNullOrEmpty(changes.GetHandle()))
            {
                LogWithCallback(changes, false, "InvalidArgument", $"Cannot add \"{changes.GetDisplayText()}\" because object handle is empty");
                return;
            }

            var propertyValues = DiffHelper.EnumeratePropertyValues(changes).ToList();

            // The primitive is created before its properties are known to apply. If setting them
            // fails, the method returns without stamping, recording or adding it. An addition with
            // no property values skips the property step, because SetDiffPairProperties returns
            // false for an empty list and would otherwise fail every such add.
            var diffPair = EdpHelper.CreatePrimitive(Client, TObjectId.eDifferentialPairObject) as IPCB_DifferentialPair;

            // Set properties
            if (propertyValues.Any() && !SetDiffPairProperties(changes, diffPair, propertyValues))
            {
                LogWithCallback(changes, false, "UnknownError", $"Cannot add \"{changes.GetDisplayText()}\"");
                return;
            }

            // Stamping and recording happen only after the properties succeed, so a failed add
            // leaves no entry for later removes or updates.
            PcbHandles.SetHandle(diffPair, changes.GetHandle());
            diffPairsDict[changes.GetHandle()] = diffPair;
            DestinationBoard.AddPCBObject(diffPair as IPCB_Primitive);
            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" added");
        }

        protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object parentObject = null)
        {
            var diffPair = FindDiffPairByHandle(changes.GetHandle());
            if (diffPair == null)
            {
                LogWithCallback(changes, false, "TargetNotFound", $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            DestinationBoard.RemovePCBObject(diffPair as IPCB_Primitive);
            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" removed");
        }

        protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object parentObject = null)
        {
            var diffPair = FindDiffPairByHandle(changes.GetHandle());
            if (diffPair == null)
            {
                LogWithCallback(changes, false, "TargetNotFound", $"Cannot update \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            // Property differences are converted to property values so that updates go through the
            // same setter switch as additions.
            var props = DiffHelper.EnumeratePropertyDifferences(changes).ConvertToPropertyValues().ToList();
            SetDiffPairProperties(changes, diffPair, props);
            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" updated");
        }

        /// <summary>
        /// Returns true when at least one property was applied. SetBaseProperties runs first and
        /// counts as one success however many values it handles, and each switch case whose setter
        /// succeeds adds one more. For example, the values Name and Layer give 1 for Name plus the
        /// base result, with Layer skipped, so the result is true. Unknown names are logged as
        /// NotImplemented but do not stop the loop or fail the call.
        /// </summary>
        private bool SetDiffPairProperties(ICMP_ObjectDifference changes, IPCB_DifferentialPair diffPair, IEnumerable<ICMP_PropertyValue> propertyValues)
        {
            // An empty list returns false before BeginModify, which is why HandleAddObject checks
            // Any first; the values are enumerated twice, so callers pass a list.
            if (!propertyValues.Any())
                return false;

            // EndModify sits in the finally block, so the pair leaves modify mode even if a setter
            // throws.
            diffPair.BeginModify();
            try
            {
                int propertiesSetCount = SetBaseProperties(changes, diffPair, propertyValues) ? 1 : 0;
                foreach (var prop in propertyValues)
                {
                    switch (prop.GetName())
                    {
                        case "Name":
                            // Name is written as the raw string with no conversion that could
                            // fail, so it always counts.
                            diffPair.SetState_Name(prop.GetValue());
                            propertiesSetCount++;
                            break;
                        case "PositiveNet":
                            if (ChangeNet(changes, prop, net => diffPair.SetState_PositiveNet(net)))
                                propertiesSetCount++;
                            break;
                        case "NegativeNet":
                            if (ChangeNet(changes, prop, net => diffPair.SetState_NegativeNet(net)))
                                propertiesSetCount++;
                            break;
                        case "GatherControl":
                            if (SetBoolValue(changes, prop, value => diffPair.SetState_GatherControl(value)))
                                propertiesSetCount++;
                            break;
                        // These names are accepted without effect and listed so they are not
                        // reported as unimplemented.
                        case "Net":
                        case "Layer":
                        case "UniqueId":
                        case "UnionIndex":
                        case "IsTearDrop":
                        case "Expansion.SolderMask.Mode":
                        case "Expansion.SolderMask":
                        case "Expansion.PasteMask.Mode":
                        case "Expansion.PasteMask":
                        case "IsKeepOut":
                        case "IsKeepOutForTrack":
                        case "IsKeepOutForTHPad":
                        case "IsKeepOutForCopper":
                        case "IsKeepOutForSMDPad":
                        case "IsKeepOutForVia":
                            break;
                        default:
                            LogWithCallback(changes, false, "NotImplemented", $"Applier for property \"{prop.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                            break;
                    }
                }

                return propertiesSetCount > 0;
            }
            finally
            {
                diffPair.EndModify();
            }
        }

        #endregion
    }
}
