/*
 * Groups signals that pass through discrete parts into one XNet. TryGenerate starts at a source
 * signal and lets TryCollectSignalsToGenerateFrom walk depth-first, crossing each discrete part
 * (matched by designator prefix, at least two pins) via GetFurtherSignalsFromDiscreteComponent,
 * which picks the far-side signal from the part's pin count and pin names. A callback gathers the
 * signals into a case-insensitive name map and halts on repeats; power and ground signals are left
 * out of the walk. An XNetInfo is built only when enough source/destination parts are reached,
 * named after the first signal in alphanumeric order that touches one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Melnotro.Edp.Classes.Contracts;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Data.Project;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.ModelUtils;

namespace Melnotro.Sch.Compilation.Model
{
    /// <summary>
    /// A set of utilities for XNet generation.
    /// </summary>
    public static class XNetsGenerator
    {
        /// <summary>
        /// Tries to generate XNet info for a source signal using the specified options.
        /// </summary>
        public static bool TryGenerate(GlobalSignalInfo srcSignal, Data.Project.Project.XNetsGenOptions xNetsGenOptions,
            out XNetInfo xNet)
        {
            // Stays null until the callback first runs; the condition below reads it only after
            // the walk returned true, which means the start signal was collected, so it cannot be
            // null there.
            Dictionary<string, GlobalSignalInfo> collectedSignals = null;
            bool canGenerateXNet = TryCollectSignalsToGenerateFrom(srcSignal, xNetsGenOptions.XNetsDiscretesPrefixes,
                                       signal =>
                                       {
                                           string signalName = signal.FullNameInfo.FullName;
                                           // Created on the first collected signal; keys compare
                                           // case-insensitively, so names differing only in case
                                           // count as one signal.
                                           if (collectedSignals == null)
                                           {
                                               collectedSignals =
                                                   new Dictionary<string, GlobalSignalInfo>(StringComparer.OrdinalIgnoreCase);
                                           }
                                           else if (collectedSignals.ContainsKey(signalName))
                                           {
                                               // Returning false marks the signal as already
                                               // visited, which stops the walker from recursing
                                               // through it again and so ends cycles through
                                               // discrete parts.
                                               return false;
                                           }

                                           collectedSignals.Add(signalName, signal);
                                           return true;
                                       }) &&
                                   (collectedSignals.Count == 1
                                        // If only one signal was collected we need to double check if this XNet contains elements of both source and destination groups
                                        // as there might be only one XNet Source/Destination element.
                                        ? (CountSourceAndDestinationPartsInSignal(collectedSignals.Values.First(),
                                              xNetsGenOptions.XNetsSourceDestinationPrefixes) >= 2)
                                        : (collectedSignals.Values.Count(
                                              collectedSignal => CountSourceAndDestinationPartsInSignal(
                                                  collectedSignal, xNetsGenOptions.XNetsSourceDestinationPrefixes) >=
                                                                 1) >= 2));
            // True when one collected signal touches two or more distinct source/destination
            // parts, or when at least two collected signals each touch one; e.g. signals A (on
            // part P) and B (on part Q) qualify, while a lone signal touching only P does not.
            if (canGenerateXNet)
            {
                // Sorting by name makes member order and the chosen XNet name independent of the
                // order the walk found the signals.
                var signalsArrangedByName = collectedSignals.OrderBy(collectedSignalsEntry => collectedSignalsEntry.Key, AlphaNumericComparatorFast.Instance)
                    .Select(collectedSignalsEntry => collectedSignalsEntry.Value).ToList();
                // First would throw if no signal touched a source/destination part, but both
                // generation cases above guarantee at least one does.
                SignalFullNameInfo xNetFullSignalName = signalsArrangedByName.First(
                    signal =>
                        CountSourceAndDestinationPartsInSignal(signal,
                            xNetsGenOptions.XNetsSourceDestinationPrefixes) >=
                        1).FullNameInfo;
                var esdInfoBestCandidateFinder = new Melnotro.Sch.Core.Design.BestEsdInterfaceAndSignalFinder();
                foreach (GlobalSignalInfo signal in signalsArrangedByName)
                {
                    // Every member's ESD interface and signal names are offered as candidates; the
                    // finder's chosen pair becomes the XNet's ESD names.
                    esdInfoBestCandidateFinder.AddCandidate(signal.EsdInterfaceName, signal.EsdSignalName);
                }

                xNet = new XNetInfo(signalsArrangedByName, xNetFullSignalName,
                    esdInfoBestCandidateFinder.BestInterfaceName, esdInfoBestCandidateFinder.BestSignalName);
                return true;
            }

            xNet = null;
            return false;
        }

        /// <summary>
        /// Returns false only when the starting signal is power or ground; results of recursive
        /// calls are ignored, so such a signal reached through a discrete is just skipped.
        /// Recursion continues only from signals the callback newly accepts.
        /// </summary>
        private static bool TryCollectSignalsToGenerateFrom(GlobalSignalInfo signal,
            IReadOnlyList<string> xNetsDiscretesPrefixes, Func<GlobalSignalInfo, bool> tryCollectSignal)
        {
            if (signal.IsPowerOrGroundSignal())
            {
                return false;
            }

            if (tryCollectSignal(signal))
            {
                // Each pin is checked, including the one that led here, so a discrete can be
                // revisited, but its far-side signal is already collected and the callback stops
                // there.
                foreach (PinInfo pin in signal.GetAllPins())
                {
                    IPartInfo pinPart = pin.Part.GetOwnerPart();
                    if (IsDiscretePart(pinPart, xNetsDiscretesPrefixes))
                    {
                        foreach (GlobalSignalInfo nextSignal in GetFurtherSignalsFromDiscreteComponent(pin, pinPart))
                        {
                            TryCollectSignalsToGenerateFrom(nextSignal, xNetsDiscretesPrefixes, tryCollectSignal);
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Gets signals that might form a session XNet with the specified signal that has a pin that comes from the specified discrete component.
        /// </summary>
        public static IEnumerable<GlobalSignalInfo> GetFurtherSignalsFromDiscreteComponent(PinInfo srcPin, IPartInfo part)
        {
            IReadOnlyObjectInfoCollection<PinInfo> pins = part.GetPins();
            int pinsCount = pins.Count;
            // Comparing srcPin with the first pin selects the other of the two.
            if (pinsCount == 2)
            {
                // If there are two pins try getting signal on another pin.
                yield return srcPin == pins.First() ? pins.Last().GlobalSignal : pins.First().GlobalSignal;
            }
            else if (pinsCount % 2 == 0)
            {
                string srcPinName = srcPin.PinName;
                // Needs a numeric pin name in 1..pinsCount that exactly one pin carries; otherwise
                // nothing is yielded. A zero-pin part also lands in this branch and fails the
                // range test.
                if (int.TryParse(srcPinName, out int srcPinNameNumeric) && 0 < srcPinNameNumeric &&
                    srcPinNameNumeric <= pinsCount &&
                    pins.GetCount(pin => pin.PinName.EqualsIgnoreCase(srcPinName)) == 1)
                {
                    // If it's two pin pairs and the source pin name is a scalar number,
                    // then we try getting a signal from another pin based on the naming-indexing scheme
                    // depending on the presence of a single inline pairs properties value:
                    // - if it's a single inline pairs then assume that pins are named consequtively, i.e. 1 1 2 2 3 3
                    // - otherwise assume that pin possitions are mirrored, i.e. 1 2 3 3 2 1
                    string dstPinName = IsSingleInlinePinPairsConfigurationSetOnComponent(part)
                        ? ((srcPinNameNumeric % 2 == 0 ? srcPinNameNumeric - 1 : srcPinNameNumeric + 1)).ToString()
                        : (pinsCount - srcPinNameNumeric + 1).ToString();
                    // E.g. with 6 pins and source pin 3, single-inline gives 4 (odd adds one) and
                    // mirrored gives 6-3+1 = 4; source pin 2 gives 1 and 5 respectively.
                    PinInfo dstPin = null;
                    // If several pins carry the destination name the pairing is ambiguous, so the
                    // iterator ends without yielding anything.
                    foreach (PinInfo pin in pins.Where(pin => pin.PinName.EqualsIgnoreCase(dstPinName)))
                    {
                        if (dstPin == null)
                        {
                            dstPin = pin;
                        }
                        else
                        {
                            yield break;
                        }
                    }

                    if (dstPin != null)
                    {
                        yield return dstPin.GlobalSignal;
                    }
                }
            }
            else
            {
                // Otherwise assume that the signal is directed towards the component,
                // unless it is a one pin component.
                PinInfo componentPin = null;
                // Looks up the pin named by Constants.XNetGeneration.FirstPinName; none or several
                // such pins yield nothing.
                foreach (PinInfo pin in pins.Where(pin => pin.PinName.EqualsIgnoreCase(Constants.XNetGeneration.FirstPinName)))
                {
                    if (componentPin == null)
                    {
                        componentPin = pin;
                    }
                    else
                    {
                        yield break;
                    }
                }

                if (componentPin != null)
                {
                    // Entering on that pin yields every other pin's signal; entering on any other
                    // pin yields only that pin's signal. E.g. with 3 pins, a source on pin 2 gives
                    // just the named pin's signal, while a one-pin part yields nothing.
                    if (srcPin == componentPin)
                    {
                        foreach (PinInfo pin in pins.Where(pin => pin != srcPin))
                        {
                            yield return pin.GlobalSignal;
                        }
                    }
                    else
                    {
                        yield return componentPin.GlobalSignal;
                    }
                }
            }
        }

        private static bool IsSingleInlinePinPairsConfigurationSetOnComponent(IPartInfo part)
        {
            // True when the component's pin-pairs parameter equals the single-inline value,
            // ignoring case; ?. keeps a missing parameter from being dereferenced.
            return (part.GetParameter(Constants.XNetGeneration.ParamName_PinPairsConfig)?.Value).EqualsIgnoreCase(
                Constants.XNetGeneration.ParamValue_PinPairsConfigSIP);
        }

        /// <summary>
        /// Counts distinct owner parts, by Layer3Id, whose designator prefix is a
        /// source/destination prefix; several pins on one part count once, so pins on parts A, A
        /// and B give 2 if both qualify. Returns 0 when no pin qualifies.
        /// </summary>
        private static int CountSourceAndDestinationPartsInSignal(
            GlobalSignalInfo signal, IReadOnlyList<string> xNetsSourceDestinationPrefixes)
        {
            HashSet<Layer3Id> destinationPartUids = null;
            foreach (PinInfo pinInfo in signal.GetAllPins())
            {
                IPartInfo pinPart = pinInfo.Part.GetOwnerPart();
                if (IsSourceOrDestinationPart(pinPart, xNetsSourceDestinationPrefixes))
                {
                    if (destinationPartUids == null)
                    {
                        destinationPartUids = new HashSet<Layer3Id>{pinPart.Id};
                    }
                    else
                    {
                        destinationPartUids.Add(pinPart.Id);
                    }
                }
            }

            return destinationPartUids?.Count ?? 0;
        }

        private static bool IsDiscretePart(IPartInfo part, IEnumerable<string> xNetsDiscretesPrefixes)
        {
            // Parts with fewer than two pins are never discretes, so the walk never continues
            // through a one-pin part.
            if (part.GetPins().Count < 2)
            {
                return false;
            }

            string partPrefix =
                ConnectionUtils.GetDesignatorPrefix(part.FullDesignatorInfo.ComponentPhysicalDesignator);
            // Prefix match ignores case, so a designator prefix in lower case still matches an
            // upper-case option entry.
            return xNetsDiscretesPrefixes.Contains(partPrefix, StringComparer.OrdinalIgnoreCase);
        }

        private static bool IsSourceOrDestinationPart(IPartInfo part,
            IEnumerable<string> xNetsSourceDestinationPrefixes)
        {
            // Same prefix test as IsDiscretePart without the pin-count guard, so a part whose
            // prefix is in both option lists counts as both discrete and source/destination.
            string partPrefix =
                ConnectionUtils.GetDesignatorPrefix(part.FullDesignatorInfo.ComponentPhysicalDesignator);
            return xNetsSourceDestinationPrefixes.Contains(partPrefix, StringComparer.OrdinalIgnoreCase);
        }
    }
}
