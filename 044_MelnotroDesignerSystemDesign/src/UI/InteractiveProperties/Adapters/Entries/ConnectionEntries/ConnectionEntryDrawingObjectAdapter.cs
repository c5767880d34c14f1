/*
 * Exposes a connection point document item and its logical connection entry to the interactive
 * properties UI: designator, system flag, termination and entry type, child designators, pin
 * count, addresses, mated parts, mated entry and the attached part. Property writes go through the
 * base class's ExecutePropertyChangeCommand. Part editing delegates to LogicalConnectionEditorEx
 * with the document's command context. After termination type, entry type or part changes,
 * UpdateHarnessDefinition refreshes the owning harness connection and redraws the current page,
 * but only when the entry belongs to a HarnessConnection. Library link values are read from the
 * parameters of the entry's first part.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.UI.DataWrappers.PhysicalConnectionWrapper;
using Melnotro.Infrastructure.Commands.Interfaces;
using Rt_SystemDesign;
using System;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Entries.ConnectionEntries
{
    // Summary:
    //     Adapter for the interactive properties framework for connection entry drawing
    //     object.
    public class ConnectionEntryDrawingObjectAdapter : ParametrizedObjectAdapter<ConnectionPointDocumentItem>,
        IConnectionEntryDrawingObject
    {
        /// <summary>
        /// Resolved once in the constructor by the Designator property name and reused by every
        /// GetDesignator call.
        /// </summary>
        private readonly LinkedPropertyDocumentItem designatorProperty;
        private BookmarkManager<Component> bookmarkManager;

        // Summary:
        //     Constructor.
        public ConnectionEntryDrawingObjectAdapter(ConnectionPointDocumentItem point, DrawingDocumentAdapter document)
            : base(point, point.LogicalObject, document)
        {
            designatorProperty = GetLinkedProperty(nameof(ConnectionEntry.Designator));
        }

        /// <summary>
        /// Created on first access and then shared by every mated-part grouping this adapter
        /// builds.
        /// </summary>
        protected BookmarkManager<Component> BookmarkManager => bookmarkManager ??= new();

        /// <summary>
        /// Yields -1 when either the model or its logical connection is null.
        /// </summary>
        public int GetLogicalObjectId() => Model?.LogicalConnection?.Id ?? -1;

        // Summary:
        //     Gets type of primitive.
        public override ObjectType GetPrimitiveType()
        {
            return ObjectType.ConnectionEntry;
        }

        // Summary:
        //     Gets designator property.
        //
        // Returns:
        //     Linked property.
        public ILinkedPropertySource GetDesignator()
        {
            // The cast expects the base class to return a LinkedPropertySourceAdapter; its custom
            // source is set to the logical entry and its set expression to DefinedDesignator
            // before it is handed out.
            var linkedPropertySource = (LinkedPropertySourceAdapter<ConnectionPointDocumentItem, ConnectionEntry>)GetLinkedPropertySource<ConnectionEntry>(designatorProperty);
            linkedPropertySource.CustomSource = Model.LogicalObject;
            linkedPropertySource.SourceCustomSetExpression = x => x.DefinedDesignator;
            return linkedPropertySource;
        }

        // Summary:
        //     Gets is system flag.
        public bool GetIsSystem()
        {
            return Model.LogicalObject.IsSystem;
        }

        // Summary:
        //     Sets is system flag (and excludes it from the bom).
        public void SetIsSystem(bool isSystem)
        {
            // The flag changes through a command on the model, not by writing the logical object
            // directly.
            ExecutePropertyChangeCommand(Model, entry => entry.LogicalObject.IsSystem, isSystem);
        }

        public bool CanChangeIsSystem()
        {
            // The flag may only change while the entry has no mated entry.
            return Model.LogicalObject.MatedEntry is null;
        }

        // Summary:
        //     Get termination type of the connection entry.
        public TerminationType GetTerminationType()
        {
            return Model.LogicalObject.TerminationType;
        }

        public bool CanChangeTerminationType() => Model.LogicalObject.CanChangeTerminationType;

        // Summary:
        //     Set termination type of the connection entry.
        public void SetTerminationType(TerminationType terminationType)
        {
            // Without a logical object, both the command and the harness refresh are skipped.
            if (Model.LogicalObject != null)
            {
                ExecutePropertyChangeCommand(builder =>
                {
                    builder.ChangeTerminationType(Model, terminationType);
                });
                // The refresh runs after the command, so the harness definition sees the new
                // termination type.
                UpdateHarnessDefinition();
            }
        }

        // Summary:
        //     Gets the first child entry's designator for harness entries.
        //
        // Returns:
        //     First child designator.
        public string GetFirstChildDesignator()
        {
            return Model.LogicalObject.FirstChildDesignator;
        }

        // Summary:
        //     Gets the last child entry's designator for harness entries.
        //
        // Returns:
        //     Last child designator.
        public string GetLastChildDesignator()
        {
            return Model.LogicalObject.LastChildDesignator;
        }

        // Summary:
        //     Sets the first child entry's designator for harness entries.
        //
        // Parameters:
        //   value:
        //     First child designator.
        public void SetFirstChildDesignator(string value)
        {
            if (Model.LogicalObject != null)
            {
                // Unlike the termination and entry type setters, no harness refresh follows this
                // change.
                ExecutePropertyChangeCommand(builder =>
                {
                    builder.ChangeFirstChildDesignator(Model, value);
                });
            }
        }

        public EntryType GetEntryType()
        {
            return Model.LogicalObject.EntryType;
        }

        public void SetEntryType(EntryType entryType)
        {
            if (Model.LogicalObject is not null)
            {
                ExecutePropertyChangeCommand(builder =>
                {
                    builder.ChangeEntryType(Model, entryType);
                });
                UpdateHarnessDefinition();
            }
        }

        public int GetNumberOfPins()
        {
            // Returns 0 when the helper yields no pin sequence.
            return EntryHelper.GetPins(Model.LogicalObject)?.Count() ?? 0;
        }

        public int GetEntryNumber()
        {
            return EntryHelper.GetConnectionEntryNumber(Model.LogicalObject);
        }

        // Summary:
        //     Gets addresses of parts.
        //
        // Returns:
        //     Array of object addresses.
        public IDrawingObjectAddress[] GetAddresses()
        {
            // An entry with no logical object or no document has no addresses, so an empty array
            // is returned.
            if (Model.LogicalObject == null || Model.Document == null)
            {
                return [];
            }

            // Each physical connection wrapper for the entry becomes a
            // DrawingObjectAddressAdapter.
            return PhysicalConnectionWrapperFactory.GetEntryAddresses(Model.LogicalObject, ComponentCompositionService, Model.Document.Context)
                .ToArray()
                .Select(wrapper => new DrawingObjectAddressAdapter(wrapper))
                .Cast<IDrawingObjectAddress>()
                .ToArray();

        }

        // Summary:
        //     Gets parts map.
        //
        // Returns:
        //     Mated part map records.
        public IDrawingObjectMatedPartMap[] GetMatedParts()
        {
            if (Model.LogicalObject == null || Model.Document == null)
            {
                return [];
            }

            // Bundles the lazily created bookmark manager, the command service and the document
            // context for the grouped part maps.
            var matedPartsAdapterParams = new MatedPartsAdapterParams(BookmarkManager,
            PropertyCommandService, Model.Document.Context);
            var pinPhysicalConnection = PhysicalConnectionWrapperFactory.GetEntryConnections(
                Model.LogicalObject, ComponentCompositionService, Model.Document.Context);
            // The entry's physical connections are grouped against the logical connection and this
            // model.
            return MattedPartsGrouper.GroupParts(pinPhysicalConnection.ToArray(), Model.LogicalConnection, Model,
                matedPartsAdapterParams);
        }

        // Summary:
        //     Maps selected part pin to the opposite entry by mapping type.
        //
        // Parameters:
        //   selectedMatedPartMap:
        //     Selected part in the list.
        //
        //   mappingType:
        //     Mapping type from the list of possible values.
        public void MapPins(IDrawingObjectMatedPartMap selectedMatedPartMap, PinMappingType mappingType)
        {
            // The selected map must be a DrawingObjectMatedPartsAdapter; its FromPins and ToPins
            // are what the mate-pins command pairs.
            var parts = (DrawingObjectMatedPartsAdapter)selectedMatedPartMap;
            var command = LogicalObjects.Editing.ConnectionEditing.PhysicalConnectionEditor
                .GetMatePinsCommand(PropertyCommandService, parts.FromPins, parts.ToPins, mappingType);
            if (command != null)
            {
                // With no document, the command is built but never executed.
                Document?.CommandContext.Execute(command);
            }
        }

        public string GetPart()
        {
            return Model.LogicalObject.GetPartsComments(false);
        }

        // Summary:
        //     Gets mated entry.
        //
        // Returns:
        //     Mated connection entry drawing object (IConnectionEntryDrawingObject).
        public IDrawingObjectWithMatedEntry GetMatedEntry()
        {
            // The pin item takes precedence; the mated connection point is used only when there is
            // no pin item, and null is returned when both are missing.
            DrawingDocumentItem matedItem = Model?.PinItem;
            matedItem ??= Model?.MatedConnectionPoint;
            if (matedItem == null)
            {
                return null;
            }

            // The result is null when the created adapter does not implement
            // IDrawingObjectWithMatedEntry; composition imports are satisfied only for a non-null
            // result.
            var result = DrawingObjectAdapterFactory.GetGraphicalObjectAdapter(matedItem, DrawingDocumentAdapter) as IDrawingObjectWithMatedEntry;
            if (result != null)
            {
                ComponentCompositionService.SatisfyImportsOnce(result);
            }

            return result;
        }

        public void ValidateLink()
        {
            // Passes the vault, library, revision and item values read from the first part's
            // parameters.
            Melnotro.Designer.SystemDesign.Implementation.Globals.ComponentLibraryUtils.
                ValidateLink(GetVaultGUID(), GetSourceLibraryName(), GetRevisionGUID(), GetItemGUID());
        }

        public bool AddPartToEntry(ref string errorReason)
        {
            if (Document is null)
            {
                return false;
            }

            // The editor fills errorReason on failure; the harness is refreshed only when the part
            // was added.
            var addedSuccessfully = LogicalObjects.Editing.ConnectionEditing.LogicalConnectionEditorEx
                .AddPartToEntry(Model.LogicalObject, PropertyCommandService, Document.CommandContext, ref errorReason);
            if (addedSuccessfully)
            {
                UpdateHarnessDefinition();
            }
            return addedSuccessfully;
        }

        public void AddManagedPartToEntry(string vaultGUID, string itemGUID, string revisionGUID, bool replaceMode)
        {
            if (Document is null)
            {
                return;
            }

            // The error text from the editor is discarded, and the harness refresh runs whatever
            // the outcome.
            var errorReason = string.Empty;
            LogicalObjects.Editing.ConnectionEditing.LogicalConnectionEditorEx
                .AddManagedPartToEntry(Model.LogicalObject, PropertyCommandService, Document.CommandContext,
                    vaultGUID, itemGUID, revisionGUID, ref errorReason, replaceMode);
            UpdateHarnessDefinition();
        }

        public void RemovePartFromEntry()
        {
            if (Document is null)
            {
                return;
            }

            LogicalObjects.Editing.ConnectionEditing.LogicalConnectionEditorEx.RemovePartFromEntry(Model.LogicalObject, PropertyCommandService, Document.CommandContext);
            UpdateHarnessDefinition();
        }

        public string GetSourceLibraryName()
        {
            // Only the first part is consulted; an empty string is returned when there is no part
            // or no matching parameter.
            var part = Model.LogicalObject.GetParts().FirstOrDefault();
            return part?.Parameters.FirstOrDefault(p => p.Name == "SourceLibraryName")?.Value ?? string.Empty;
        }

        public string GetVaultGUID()
        {
            var part = Model.LogicalObject.GetParts().FirstOrDefault();
            return part?.Parameters.FirstOrDefault(p => p.Name == "VaultGUID")?.Value ?? string.Empty;
        }

        public string GetItemGUID()
        {
            var part = Model.LogicalObject.GetParts().FirstOrDefault();
            return part?.Parameters.FirstOrDefault(p => p.Name == "ItemGUID")?.Value ?? string.Empty;
        }

        public string GetRevisionGUID()
        {
            var part = Model.LogicalObject.GetParts().FirstOrDefault();
            // The revision value comes from the part's DesignItemId parameter.
            return part?.Parameters.FirstOrDefault(p => p.Name == "DesignItemId")?.Value ?? string.Empty;
        }

        private void UpdateHarnessDefinition()
        {
            // Entries without a connection group, or whose group's connection is not a
            // HarnessConnection, are left untouched.
            var harnessConnection = Model.ConnectionGroup?.LogicalConnection as HarnessConnection;
            if (harnessConnection != null)
            {
                harnessConnection.UpdateDefinition(PropertyCommandService);
                // The current page is invalidated so the updated harness definition is redrawn.
                Document.CurrentPage.InvalidateVisual();
            }
        }
    }
}
