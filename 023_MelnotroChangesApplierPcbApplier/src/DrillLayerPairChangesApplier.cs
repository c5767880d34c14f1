/*
 * Applies drill-layer-pair differences to the destination board. An addition reads the required
 * start layer, end layer and kind, creates the pair through the board's layer-pair API and
 * attaches it to the named substacks, or to all substacks when none are named. A removal finds the
 * pair by its stored handle and converts it to a position in the board's pair list. It refuses
 * when HaveViasMatchingDrillPair reports a match, and otherwise deletes the pair by index and then
 * destroys the object. Updates have no effect. Flush updates the master layer stack once after any
 * modification and then clears the flag.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.ChangesApplier.Pcb.Appliers.Base;
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using Basic;
using PCBInterfaces;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
    internal partial class DrillLayerPairChangesApplier : BaseChangesApplier
    {
        #region Constructors

        public DrillLayerPairChangesApplier(IClient client, ILogger logger = null) : base(client, logger) { }

        #endregion

        #region Methods

        public override bool IsSupportedObjectKind(string objectKind) => objectKind == "DrillLayerPair";

        /// <summary>
        /// Scans the board's drill layer pairs on each call and returns the first whose stored
        /// handle equals the given one, or null.
        /// </summary>
        private IPCB_DrillLayerPair FindLayerPairByHandle(string handle) =>
            EdpHelper.GetDrillLayerPairs(DestinationBoard).Where(p => PcbHandles.GetHandle(p) == handle).FirstOrDefault();

        /// <summary>
        /// Returns the position of the first pair that IsSimilarTo reports as matching, rather than
        /// using a reference comparison. For the list A, B, C, where the target is similar to B,
        /// the result is 1; when nothing matches, the result is -1.
        /// </summary>
        private int GetLayerPairIndex(IPCB_DrillLayerPair layerPair)
        {
            var layerPairs = EdpHelper.GetDrillLayerPairs(DestinationBoard).ToList();
            for (int i = 0; i < layerPairs.Count; i++)
            {
                if (layerPair.IsSimilarTo(layerPairs[i]))
                    return i;
            }

            return -1;
        }

        private void AddToSubstacks(IPCB_DrillLayerPair layerPair, string[] substackIds)
        {
            // A null or empty id list means no substack was named, so the pair is added to every
            // substack instead of to none.
            if (substackIds == null || substackIds.Length == 0)
            {
                EdpHelper.AddToAllSubstacks(layerPair);
                return;
            }

            foreach (var substackId in substackIds)
                layerPair.AddToSubstack(substackId);
        }

        protected override void HandleAddObject(ICMP_ObjectDifference changes, object parentObject = null)
        {
            if (string.IsNullOrEmpty(changes.GetHandle()))
            {
                LogWithCallback(changes, false, "InvalidArgument", $"Cannot add \"{changes.GetDisplayText()}\" because object handle is empty");
                return;
            }

            var propertyValues = DiffHelper.EnumeratePropertyValues(changes).ToList();

            // All three required values must be present and convert; otherwise nothing is created
            // and the change is logged as UnknownError.
            if (!GetLayerPairProperties(changes, propertyValues, out TV7_Layer startLayer, out TV7_Layer endLayer, out TDrillLayerPairType layerPairType, out string[] substackIds))
            {
                LogWithCallback(changes, false, "UnknownError", $"Cannot add \"{changes.GetDisplayText()}\"");
                return;
            }

            // AddLayerPairEx is reached through the IPCB_Board4 view of the board and returns the
            // new pair, which is then placed in substacks.
            var layerPair = (DestinationBoard as IPCB_Board4).AddLayerPairEx(startLayer, endLayer, layerPairType);
            AddToSubstacks(layerPair, substackIds);
            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" added");
        }

        protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object parentObject = null)
        {
            var layerPair = FindLayerPairByHandle(changes.GetHandle());
            if (layerPair == null)
            {
                LogWithCallback(changes, false, "TargetNotFound", $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            // DeleteLayerPair takes a position rather than an object, so the index is read from
            // the current list before anything is deleted.
            int layerPairIndex = GetLayerPairIndex(layerPair);
            if (layerPairIndex < 0)
            {
                LogWithCallback(changes, false, "TargetNotFound", $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            // When vias use the pair, it is kept and the change is reported as NotApplicable,
            // leaving the board unchanged.
            if (HaveViasMatchingDrillPair(layerPair))
            {
                LogWithCallback(changes, false, "NotApplicable", $"Cannot remove \"{changes.GetDisplayText()}\" because the board contains vias that use it");
                return;
            }

            (DestinationBoard as IPCB_Board4).DeleteLayerPair(layerPairIndex);
            (DestinationBoard as IPCB_Board4).DestroyDrillLayerPair(layerPair);
            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" removed");
        }

        /// <summary>
        /// Updates to drill layer pairs change nothing, log nothing and leave HasModifications
        /// untouched.
        /// </summary>
        protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object parentObject = null)
        {
        }

        /// <summary>
        /// Converts the change's properties into the values that AddLayerPairEx and AddToSubstacks
        /// need. Returns false when StartLayer, EndLayer or Kind is missing or fails conversion.
        /// </summary>
        private bool GetLayerPairProperties(ICMP_ObjectDifference changes, IEnumerable<ICMP_PropertyValue> propertyValues,
            out TV7_Layer startLayer, out TV7_Layer endLayer, out TDrillLayerPairType layerPairType, out string[] substackIds)
        {
            // Every out value gets a default first, so it is defined on each early false return.
            startLayer = EdpHelper.ToV7_Layer(TV6_Layer.eV6_NoLayer);
            endLayer = EdpHelper.ToV7_Layer(TV6_Layer.eV6_NoLayer);
            layerPairType = default;
            substackIds = null;

            var startLayerValue = DiffHelper.FindPropertyByName(propertyValues, "StartLayer");
            var endLayerValue = DiffHelper.FindPropertyByName(propertyValues, "EndLayer");
            var typeValue = DiffHelper.FindPropertyByName(propertyValues, "Kind");
            if (startLayerValue == null || endLayerValue == null || typeValue == null)
                return false;

            // C# lambdas cannot capture out parameters. Each conversion therefore writes into a
            // local copy, which is assigned to the out value only after the conversion succeeds.
            var startLayerTemp = startLayer;
            if (!ChangeLayer(changes, startLayerValue, layer => startLayerTemp = layer))
                return false;

            startLayer = startLayerTemp;

            var endLayerTemp = endLayer;
            if (!ChangeLayer(changes, endLayerValue, layer => endLayerTemp = layer))
                return false;

            endLayer = endLayerTemp;

            var layerPairTypeTemp = layerPairType;
            if (!SetEnumValue(changes, typeValue, (TDrillLayerPairType value) => layerPairTypeTemp = value))
                return false;

            layerPairType = layerPairTypeTemp;

            // Substacks is optional and read from the property's metadata, not its value. When it
            // is absent or empty, substackIds stays null and AddToSubstacks falls back to all
            // substacks.
            var substacksValue = DiffHelper.FindPropertyByName(propertyValues, "Substacks");
            if (!string.IsNullOrEmpty(substacksValue?.GetMetadata()))
                substackIds = TeldeZa.Helpers.CommonHelper.SplitAndTrim(substacksValue.GetMetadata(), ',');

            return true;
        }

        public override void Flush()
        {
            // The flag is cleared after the stack update, so a second Flush with no new
            // modifications does nothing.
            if (HasModifications)
            {
                // Set some custom data to refresh stackup in UI properly
                (DestinationBoard.GetState_MasterStack() as IPCB_MasterLayerStack2).SetState_CustomData(null);
                HasModifications = false;
            }
        }

        #endregion
    }
}
