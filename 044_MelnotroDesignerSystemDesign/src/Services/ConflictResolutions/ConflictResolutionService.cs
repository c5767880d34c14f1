/*
 * Applies the choices a user makes in the conflict dialog to a logical document. Resolve shows the
 * dialog, then handles its results in a fixed order: external net renames, internal net renames on
 * physical-connection wrappers, and then resolved pin net name conflicts. Pin changes go through a
 * single ConflictResolver, whose Commands are executed together on the document's command context
 * at the end. For swap and merge resolutions, GetSwapedPins finds the two pins, and
 * ResolveHarnessPin copies the chosen names onto matching harness pins taken from a list built
 * once per call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Melnotro.Designer.SystemDesign.Eco.ConflictManage;
using Melnotro.Designer.SystemDesign.Eco.Implementation;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.Services.DialogDirector;
using Melnotro.Designer.SystemDesign.UI;
using Melnotro.Designer.SystemDesign.UI.DataWrappers.PhysicalConnectionWrapper;
using Melnotro.Designer.SystemDesign.UI.Models.ConnectionManager;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Composition;

namespace Melnotro.Designer.SystemDesign.Services.ConflictResolutions
{
    [Export(typeof(IConflictResolutionService))]
    public class ConflictResolutionService : IConflictResolutionService
    {
        private readonly IDialogDirector _dialogDirector;
        private readonly IComponentCompositionService _compositionService;
        private readonly IPropertyCommandService _propertyCommandService;

        [ImportingConstructor]
        public ConflictResolutionService(IComponentCompositionService compositionService, IPropertyCommandService propertyCommandService, IDialogDirector dialogDirector)
        {
            _compositionService = compositionService;
            _propertyCommandService = propertyCommandService;
            _dialogDirector = dialogDirector;
        }

        public void Resolve(LogicalDocument document)
        {
            var dialogOptions = new DialogOptions { ResizeMode = System.Windows.ResizeMode.CanResize, MinHeight = 468, MinWidth = 890, Width = 890, Height = 600 };
            // The dialog receives the document and the composition service as a tuple and returns
            // the user's choices as an array; each loop below picks out its result subtype with
            // OfType.
            var actionResults = _dialogDirector.ShowDialog<UI.Models.ConnectionManager.UserActionResult[]>(Services.DialogDirector.DialogType.ResolveConflicts, Tuple.Create(document, _compositionService), dialogOptions);

            // A null or empty result leaves the document untouched, because nothing is executed.
            if (CollectionHelper.IsNullOrEmpty(actionResults))
            {
                return;
            }

            // The resolver's Commands are executed in one call at the end of this method.
            var resolver = new ConflictResolver(_propertyCommandService, null);
            
            // The new external name goes to the pin, and also to its mated pin when that pin
            // belongs to a harness or cable, so both sides of the mating share the name.
            foreach (var actionResult in actionResults.OfType<RenamedExternalNetName>())
            {
                if (document?.GetItemById(actionResult.PinId) is Pin pin)
                {
                    resolver.SetExternalNetName(pin, actionResult.Value, true);

                    var matedPin = pin.GetMatedPin();
                    if (matedPin != null && matedPin.BelongsToHarnessOrCable())
                    {
                        resolver.SetExternalNetName(matedPin, actionResult.Value, true);
                    }
                }
            }

            foreach (var actionResult in actionResults.OfType<RenameInternalNetName>())
            {
                // Finds the connection by ConnectionId, expands it into physical-connection
                // wrappers and picks the one for PhysicalConnectionId; if no wrapper matches, the
                // rename is skipped. The name is set directly on the wrapper, not through the
                // resolver.
                var wrapper = PhysicalConnectionWrapperFactory.GetConnectionConnections(document?.Connections.FirstOrDefault(c => c.Id == actionResult.ConnectionId), _compositionService, document?.Context).FirstOrDefault(i => i.PhysicalConnection?.Id == actionResult.PhysicalConnectionId);
                if (wrapper != null)
                {
                    wrapper.NetName = actionResult.Value;
                }
            }

            // Built once before the conflict loop from the pins reached through the entries
            // connections of compound connections; ResolveHarnessPin searches it, and it is null
            // when document is null.
            var allHarnessPins = document?.GetItems().OfType<CompoundConnection>().SelectMany(connection => connection.EntriesConnections).SelectMany(entries => entries.PhysicalConnections).SelectMany(connection => connection.Pins).ToList();

            foreach (var resolvedConflict in actionResults.OfType<ResolvedConflict>())
            {
                var conflict = document?.Conflicts.OfType<ConflictPinNetName>().FirstOrDefault(x => x.Id == resolvedConflict.ConflictId);

                // A missing conflict gives null, which is not equal to false, so unknown conflicts
                // and already resolved ones are both skipped.
                if (conflict?.IsResolved == false)
                {
                    if (resolvedConflict.ResolveType == ResolveType.ExternalNetNameWithSwaps)
                    {
                        // GetSwapedPins may replace resolvedConflict.SwappedPins so that its keys
                        // are the module pin Ids that the next lines index by.
                        var pins = GetSwapedPins(document, resolvedConflict);

                        if (pins.Item1 != null && pins.Item2 != null)
                        {
                            resolver.SetExternalNetName(pins.Item1, resolvedConflict.SwappedPins[pins.Item1.Id], false);
                            resolver.SetExternalNetName(pins.Item2, resolvedConflict.SwappedPins[pins.Item2.Id], false);

                            // Cross-wise update: the harness pin sourced from the second pin gets
                            // the first pin's ExternalNetName, and the other way round.
                            ResolveHarnessPin(resolver, allHarnessPins, pins.Item1.ExternalNetName, EcoHelper.GetSourceId(pins.Item2));
                            ResolveHarnessPin(resolver, allHarnessPins, pins.Item2.ExternalNetName, EcoHelper.GetSourceId(pins.Item1));
                        }
                    }
                    else if (resolvedConflict.ResolveType == ResolveType.MergePins)
                    {
                        // As in the swap branch, nulls are checked, because GetSwapedPins returns
                        // (null, null) when no pin matches.
                        var (firstPin, secondPin) = GetSwapedPins(document, resolvedConflict);

                        if (firstPin != null && secondPin != null)
                        {
                            // SwapPins is called on the pair, and then the harness pins are
                            // updated cross-wise, as in the swap branch.
                            resolver.SwapPins(firstPin, secondPin);

                            ResolveHarnessPin(resolver, allHarnessPins, firstPin.ExternalNetName, EcoHelper.GetSourceId(secondPin));
                            ResolveHarnessPin(resolver, allHarnessPins, secondPin.ExternalNetName, EcoHelper.GetSourceId(firstPin));
                        }
                    }
                    else
                    {
                        // Any other resolve type sets the single conflicting pin to the chosen
                        // Value and gives the matching harness pin the same name.
                        resolver.SetExternalNetName(conflict.Pin, resolvedConflict.Value, false);

                        ResolveHarnessPin(resolver, allHarnessPins, resolvedConflict.Value, EcoHelper.GetSourceId(conflict.Pin));
                    }

                    // The conflict is marked resolved after every branch, even when a swap or
                    // merge found no pins.
                    resolver.Resolve(conflict);
                }
            }

            // With a null document, nothing is executed.
            document?.CommandContext.Execute(resolver.Commands);
        }

        /// <summary>
        /// Finds the two pins on the conflict's connection that the user chose to swap or merge,
        /// returning (null, null) when none match.
        /// </summary>
        private static Tuple<Pin, Pin> GetSwapedPins(LogicalDocument document, ResolvedConflict resolvedConflict)
        {
            // Indexes every component pin of compound connections by Id; ToDictionary throws
            // ArgumentException if an Id repeats.
            var pins = document.Connections.OfType<CompoundConnection>().SelectMany(c => c.Components.SelectMany(co => co.Pins)).ToDictionary(pin => pin.Id, pin => pin);
            // Keeps only the pins the user picked and re-keys them by compound source id; two
            // picked pins with the same source id would also throw.
            var swappedHarnessPins = pins.Where(kvp => resolvedConflict.SwappedPins.Keys.Contains(kvp.Key)).ToDictionary(kvp => kvp.Value.GetCompoundConnectionSourceId(), kvp => kvp.Value);


            if (swappedHarnessPins.Any())
            {
                // When harness pins were picked, each module entry pin of the conflict's
                // connection with the same compound source id takes the value chosen for its
                // harness pin. The new map replaces SwappedPins. Example: harness pin H1 with
                // source S chosen as "A", and module pin M1 with source S, gives { M1: "A" }.
                resolvedConflict.SwappedPins = document.Connections.Where(c => c.Id == resolvedConflict.ConnectionId).SelectMany(c => c.ModuleEntries.SelectMany(e => e.GetPins())).Where(i => swappedHarnessPins.ContainsKey(i.GetCompoundConnectionSourceId())).ToDictionary(i => i.Id, i => resolvedConflict.SwappedPins[swappedHarnessPins[i.GetCompoundConnectionSourceId()].Id]);
            }

            // Module entry pins whose Id is a key in SwappedPins, in enumeration order.
            var swappingPins = document.Connections.Where(c => c.Id == resolvedConflict.ConnectionId).SelectMany(c => c.ModuleEntries.SelectMany(e => e.GetPins())).Where(i => resolvedConflict.SwappedPins.ContainsKey(i.Id)).ToArray();
            if (swappingPins.Length == 0)
            {
                return new Tuple<Pin, Pin>(null, null);
            }

            // Only the first and last matches are used: with a single match both are the same pin,
            // and any matches in between are ignored.
            var firstPin = swappingPins.First();
            var secondPin = swappingPins.Last();

            return new Tuple<Pin, Pin>(firstPin, secondPin);
        }

        /// <summary>
        /// Passes netName to SetHarnessPins for the first harness pin whose compound source id
        /// equals sourceId and whose own source id is null or empty; no match, or a null list, does
        /// nothing.
        /// </summary>
        private void ResolveHarnessPin(ConflictResolver resolver, List<Pin> allHarnessPins, string netName, string sourceId)
        {
            var harnessPin = allHarnessPins?.FirstOrDefault(pin => pin.GetCompoundConnectionSourceId() == sourceId && string.IsNullOrEmpty(pin.GetSourceId()));

            if (harnessPin != null)
            {
                resolver.SetHarnessPins(harnessPin, netName);
            }
        }
    }
}
