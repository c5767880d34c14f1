/*
 * Attaches a library part to a logical entry by building one MultiCommand of edits and executing
 * it through a command context. The public entry points get library identifiers either from an
 * interactive symbol browse or from their arguments, then hand them to one private builder. The
 * builder creates the new components, replaces or removes the entry's old parts, mates the new
 * pins with a mated entry and sets external net names. In the Add methods, a null command from the
 * builder means failure: nothing is executed and false is returned. Part removal works the same
 * way through a container editor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Dxp.Classes;
using Melnotro.Designer.SystemDesign.Commands.LogicalCommands;
using Melnotro.Designer.SystemDesign.ExternalData.SdObjectCreators.LibraryInterface;
using Melnotro.Designer.SystemDesign.ExternalData.SdObjectCreators.Sch;
using Melnotro.Designer.SystemDesign.External.LibraryInterface;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.LibraryComponentAdapters;
using Melnotro.Designer.SystemDesign.LogicalObjects.Types;
using Melnotro.Designer.SystemDesign.NET.Actions.Commands;
using Melnotro.Designer.SystemDesign.Properties;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Interfaces;
using Rt_SystemDesign;
using RT_Library;
using TerminationType = Rt_SystemDesign.TerminationType;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Editing.ConnectionEditing
{
    using Comparers;
    using Implementation.Components;
    using Implementation.Connections;
    using Implementation.Nets;

    internal class LogicalConnectionEditorEx
    {
        internal static bool AddPartToEntry(BaseEntry entry, IPropertyCommandService propertyCommandService, ICommandContext commandContext, ref string errorReason)
        {
            // If BrowseSymbol yields no selection, nothing is built and false is returned.
            if (!LibraryInterfaceHelper.BrowseSymbol(out var selection))
            {
                return false;
            }

            TLibIdentifierKind libraryIdentifierKind;
            string libraryIdentifier;
            string itemGUID;
            string designItemId;
            // A managed selection is identified by its vault GUID plus item and revision GUIDs. An
            // unmanaged one is identified by a full-path library identifier and its design item
            // ID, with an empty item GUID.
            if (selection.IsManaged)
            {
                libraryIdentifierKind = TLibIdentifierKind.cLibIdentifierKindManaged;
                libraryIdentifier = selection.ManagedComponent.VaultGUID;
                itemGUID = selection.ManagedComponent.ItemRevision.GetItemGUID();
                designItemId = selection.ManagedComponent.ItemRevision.GetGUID();
            }
            else
            {
                libraryIdentifierKind = TLibIdentifierKind.eLibIdentifierKind_FullPath;
                libraryIdentifier = selection.LibraryComponent.LibraryIdentifier;
                itemGUID = string.Empty;
                designItemId = selection.LibraryComponent.DesignItemID;
            }

            // errorReason is passed through by reference so the caller gets the builder's failure
            // message.
            var commands = CreateCommandsToAddPartToEntry(
                entry,
                propertyCommandService,
                libraryIdentifierKind,
                libraryIdentifier,
                itemGUID,
                designItemId,
                selection.IsManaged,
                ref errorReason);
            if (commands == null)
            {
                return false;
            }

            commandContext.Execute(commands);

            return true;
        }

        /// <summary>
        /// Non-interactive overload. The failure reason goes into a local and is dropped, so the
        /// caller sees only the boolean.
        /// </summary>
        public static bool AddPartToEntry(
            BaseEntry entry,
            IPropertyCommandService propertyCommandService,
            TLibIdentifierKind libraryIdentifierKind,
            string libraryIdentifier,
            string itemGuid,
            string designItemId,
            bool isManaged,
            ICommandContext commandContext)
        {
            var reason = string.Empty;
            var commands = CreateCommandsToAddPartToEntry(
                entry,
                propertyCommandService,
                libraryIdentifierKind,
                libraryIdentifier,
                itemGuid,
                designItemId,
                isManaged,
                ref reason);
            if (commands == null)
            {
                return false;
            }

            commandContext.Execute(commands);

            return true;
        }

        /// <summary>
        /// With replaceMode true, each new component reuses the id of the old part at the same
        /// sorted index and goes through ReplaceComponent instead of being removed and re-added.
        /// </summary>
        internal static bool AddManagedPartToEntry(BaseEntry entry, IPropertyCommandService propertyCommandService, ICommandContext commandContext, string vaultGUID, string itemGUID, string revisionGUID, ref string errorReason, bool replaceMode = false)
        {
            var commands = CreateCommandsToAddPartToEntry(entry, propertyCommandService, TLibIdentifierKind.cLibIdentifierKindManaged, vaultGUID, itemGUID, revisionGUID, true, ref errorReason, replaceMode);
            if (commands == null)
            {
                return false;
            }

            commandContext.Execute(commands);

            return true;
        }

        /// <summary>
        /// Returns false when the entry has no parts. Otherwise it queues a removal for every part
        /// and executes them together as one batch.
        /// </summary>
        internal static bool RemovePartFromEntry(BaseEntry entry, IPropertyCommandService propertyCommandService, ICommandContext commandContext)
        {
            var parts = EntryHelper.GetParts(entry).ToArray();
            if (CollectionHelper.IsNullOrEmpty(parts))
            {
                return false;
            }

            var editor = new ComponentContainerEditor(propertyCommandService);

            CollectionHelper.Foreach(parts, p => editor.RemoveComponent(p));

            commandContext.Execute(editor.Commands);

            return true;
        }

        static readonly AlphaNumericComparator alphaNumericComparator = new AlphaNumericComparator(StringComparison.CurrentCulture, false);

        /// <summary>
        /// Returns null with errorReason set when a component cannot be created, has no pins, or
        /// has more than one pin in single-pin mode. Commands already queued in mc are then never
        /// returned, so none of them run.
        /// </summary>
        private static MultiCommand CreateCommandsToAddPartToEntry(BaseEntry entry, IPropertyCommandService propertyCommandService,
            TLibIdentifierKind libraryIdentifierKind, string libraryIdentifier, string itemGuid, string designItemId,
            bool isManaged, ref string errorReason, bool replaceMode = false, bool updateCalculatedDesignator = true)
        {
            var document = entry.Document;
            // Old parts are sorted by designator with the shared alphanumeric comparator. Index i
            // in this array is what the loop pairs with the i-th new component, and what the
            // trailing removal loop counts from.
            var oldComponents = EntryHelper.GetParts(entry)
                .OrderBy(c => c.Designator, alphaNumericComparator).ToArray();

            ExternalData.SdObjectCreators.Sch.ComponentCreator.ClearPinsCache();

            var terminationType = (entry as ConnectionEntry)?.TerminationType ?? TerminationType.TERMINATION_NONE;
            // Any termination type other than TERMINATION_NONE switches to single-pin mode, which
            // makes one single-pin component per terminal.
            bool isSinglePinComponentMode = terminationType != TerminationType.TERMINATION_NONE;

            // In single-pin mode, the count comes from the mated entry's pins if there is a mated
            // entry, else from this entry's pins, and is at least 1. For example, 4 mated pins
            // give 4 components and 0 pins still give 1. Without a termination type the count is
            // always 1.
            var termCount = isSinglePinComponentMode ? Math.Max(1, (entry.MatedEntry?.Pins ?? entry.Pins).Count()) : 1;
            var mc = new MultiCommand();
            // The builder appends every command to mc, so the returned MultiCommand keeps them in
            // queue order.
            var editor = new LogicalCommandBuilder(propertyCommandService, mc.AddCommand);

            var newPins = new List<Pin>();
            for (int i = 0; i < termCount; i++)
            {
                Component oldComponent = null;
                if (replaceMode)
                {
                    // The old part at this index, if there is one, lends its id to the new
                    // component. New components beyond the old count get fresh ids from the
                    // document.
                    oldComponent = (oldComponents.Length > i) ? oldComponents[i] : null;
                }

                Func<int> idGetter;
                if (oldComponent != null)
                {
                    idGetter = () => oldComponent.Id;
                }
                else
                {
                    idGetter = document.GenObjectId;
                }

                // Copies of the loop values are captured by the factory lambda, so each call sees
                // its own termination type and index.
                var t = terminationType;
                var index = i;
                // The factory picks the component class by termination type. An unsupported type
                // throws NotSupportedException instead of returning null.
                var component = ExternalData.SdObjectCreators.LibraryInterface.ComponentCreator.CreateComponent(
                    id => t switch
                    {
                        TerminationType.TERMINATION_NONE => new Component(id),
                        TerminationType.CrimpFerrule => new CrimpFerruleComponent(id, index),
                        TerminationType.WireTermination => new WireTerminationComponent(id, index),
                        _ => throw new NotSupportedException($"Termination type {t} is not supported")
                    },
                    libraryIdentifierKind,
                    libraryIdentifier,
                    designItemId,
                    itemGuid,
                    isManaged,
                    document.GenObjectId,
                    idGetter);
                if (component == null)
                {
                    errorReason = "Failed to create component";
                    return null;
                }

                if (component.PinCount == 0)
                {
                    errorReason = Resources.NoComponentPins;
                    return null;
                }
                // Single-pin mode maps exactly one pin to each terminal, so a multi-pin part
                // aborts the whole build.
                if (isSinglePinComponentMode && component.PinCount != 1)
                {
                    errorReason = "Supported only single pin component";
                    return null;
                }

                if (isSinglePinComponentMode)
                {
                    // The designator is derived from the terminal index i and the termination
                    // type.
                    component.Designator = ((ConnectionEntry)entry).CreateSinglePinComponentDesignator(i, terminationType, null);
                }

                // In replace or single-pin mode, existing parts are replaced in place and any
                // extra components are added. For example, 2 old parts and a count of 3 give two
                // replacements and one add. Otherwise the old part at the same index is removed
                // and the new one is added.
                if (replaceMode || isSinglePinComponentMode)
                {
                    if (i < oldComponents.Length)
                    {
                        // Call ReplaceComponents instead of AddComponents in order to perform special actions which are needed in replace mode.
                        editor.ReplaceComponent(oldComponents[i], component, true);
                    }
                    else
                    {
                        editor.AddComponent(component, entry.Owner, entry);
                    }
                }
                else
                {
                    if (i < oldComponents.Length)
                    {
                        editor.RemoveComponent(oldComponents[i]);
                    }

                    editor.AddComponent(component, entry.Owner, entry);
                }

                newPins.AddRange(component.Pins);
                // Each pass overwrites CalculatedDesignator, so the entry ends up with the last
                // component's designator. GetAddPartToEntryCommand turns this step off.
                if (updateCalculatedDesignator && !isSinglePinComponentMode)
                {
                    editor.SetProperty(entry, e => e.CalculatedDesignator, component.Designator);
                }
            }

            if (entry.MatedEntry != null)
            {
                // All new pins are mated with the mated entry in a single call, after every
                // component has been created.
                new PhysicalConnectionEditor(propertyCommandService, mc.AddCommand).MatePinsWithMatedEntry(entry, newPins, document);
            }

            if (entry.MatedEntry is null or ConnectionEntry)
            {
                var pinEditor = new PinEditor(propertyCommandService, mc.AddCommand);
                // External net names are set in PinComparer order rather than in creation order.
                foreach (var pin in new ObjectSorter<Pin>(PinComparer.Default).Sort(newPins, OrderMethod.Direct).ToArray())
                {
                    pinEditor.SetDynamicExternalNetName(pin, document);
                }
            }

            // Remove previous components if there are more than replacing termination count terminations
            for (int i = termCount; i < oldComponents.Length; i++)
            {
                // For example, 5 old parts and a count of 3 remove parts 3 and 4. Outside
                // single-pin mode the count is 1, so together with the in-loop removal every old
                // part goes.
                editor.RemoveComponent(oldComponents[i]);
            }

            return mc;
        }

        /// <summary>
        /// Returns the built command for the caller to run, leaving CalculatedDesignator unchanged.
        /// On failure it returns an empty MultiCommand and drops the reason.
        /// </summary>
        internal static ICommand GetAddPartToEntryCommand(BaseEntry entry, IPropertyCommandService propertyCommandService, TLibIdentifierKind libraryIdentifierKind, bool isManaged,
            string vaultGUID, string itemGUID, string revisionGUID)
        {
            string errorReason = null;
            return CreateCommandsToAddPartToEntry(entry, propertyCommandService, libraryIdentifierKind, vaultGUID,
                       itemGUID, revisionGUID, isManaged, ref errorReason, updateCalculatedDesignator: false) ?? new MultiCommand();
        }
    }
}
