/*
 * Within one component, finds pins that share a name but connect to different global signals.
 * Visit resets its maps per component and passes every pin of every sub part to Check, which
 * compares each pin with the first pin seen under that name. Hidden-pin and visibility mismatches
 * are reported at once, while visible duplicates are collected and reported as one
 * DuplicatePinsInComponent per name at the end of Visit.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Components;
using JetBrains.Annotations;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Components
{
    public class PinsWithTheSameDesignatorInComponentCheck : ProjectViolationCheck
    {
        [NotNull]
        [ItemNotNull]
        private readonly MemoryRetainingMultiMap<string, PinInfo> duplicatePins;

        [NotNull]
        [ItemNotNull]
        private readonly Dictionary<string, PinInfo> pinsDesignators;

        /// <inheritdoc />
        public override void Visit(IPartInfo partInfo)
        {
            pinsDesignators.Clear();
            duplicatePins.Clear();

            foreach (var partMap in partInfo.GetSubParts())
            {
                foreach (PinInfo designatorPin in partMap.GetPins())
                {
                    Check(designatorPin);
                }
            }

            foreach (var duplicatedPins in duplicatePins.Values)
            {
                NoErcsCollectiveInfo info = GetNoErcInfoAll(duplicatedPins.Select(pin => pin.Value));
                AddViolation(new DuplicatePinsInComponent(duplicatedPins), info);
            }
        }

        private void Check(PinInfo pinInfo)
        {
            // Pins without a global signal are neither compared nor used as the base for their
            // name.
            if (pinInfo.GlobalSignal == null)
            {
                return;
            }

            if (pinsDesignators.TryGetValue(pinInfo.PinName, out PinInfo basePin))
            {
                // Pins on the same signal as the base are accepted silently.
                if (!pinInfo.GlobalSignal.Id.Equals(basePin.GlobalSignal.Id))
                {
                    bool pinIsHidden = pinInfo.Value.IsHidden();
                    bool basePinIsHidden = basePin.Value.IsHidden();
                    if (pinIsHidden)
                    {
                        if (basePinIsHidden)
                        {
                            AddViolation(new MismatchedHiddenPinConnections(pinInfo, basePin), GetNoErcInfo(pinInfo.Value));
                            return;
                        }

                        // The visible pin is passed first: here the base pin, in the branch below
                        // the new pin.
                        AddViolation(new MismatchedPinVisibility(basePin, pinInfo), GetNoErcInfo(pinInfo.Value));
                        return;
                    }
                    else if (basePinIsHidden)
                    {
                        AddViolation(new MismatchedPinVisibility(pinInfo, basePin), GetNoErcInfo(pinInfo.Value));
                        return;
                    }

                    AddDuplicatePins(basePin, pinInfo);
                }
            }
            else
            {
                pinsDesignators.Add(pinInfo.PinName, pinInfo);
            }
        }

        private void AddDuplicatePins(PinInfo basePin, PinInfo pin)
        {
            string designator = basePin.PinName;

            // The base pin is stored once per name, before the first conflicting pin; e.g. visible
            // pins "1" on N1, N2, N3 give the list N1, N2, N3.
            if (!duplicatePins.ContainsKey(designator))
            {
                duplicatePins.Add(designator, basePin);
            }

            duplicatePins.Add(designator, pin);
        }
    }
}
