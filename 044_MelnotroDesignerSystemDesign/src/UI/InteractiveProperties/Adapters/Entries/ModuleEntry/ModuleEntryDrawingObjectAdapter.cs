/*
 * Exposes a module entry document item to the property grid. Reads go to the entry's logical
 * object, while edits run as property-change commands. Addresses and mated-part groups are built
 * from physical-connection wrappers for the entry. Pin mapping turns a selected mated-part group
 * into a mate-pins command that runs in the document's command context. A bookmark manager is
 * created lazily and shared by every mated-part group this adapter builds.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Linq.Expressions;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.UI.DataWrappers.PhysicalConnectionWrapper;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Entries.ModuleEntry;

public class ModuleEntryDrawingObjectAdapter
    : ParametrizedObjectAdapter<ModuleEntryDocumentItem>, IVirtualModuleEntryDrawingObject
{
    private readonly ModuleEntryDocumentItem item;
    /// <summary>
    /// Looked up by name once in the constructor and reused by each GetDesignator call.
    /// </summary>
    private readonly LinkedPropertyDocumentItem designatorProperty;
    /// <summary>
    /// Created on first access through BookmarkManager; the same instance goes to all groups from
    /// GetMatedParts, so bookmarks carry over between calls.
    /// </summary>
    private BookmarkManager<Component> bookmarkManager;

    public ModuleEntryDrawingObjectAdapter(ModuleEntryDocumentItem entry, DrawingDocumentAdapter document) :
        base(entry, entry.LogicalObject, document)
    {
        item = entry;
        designatorProperty = GetLinkedProperty("Designator");
    }

    protected BookmarkManager<Component> BookmarkManager => bookmarkManager ??= new BookmarkManager<Component>();

    public int GetLogicalObjectId()
    {
        // Returns -1 when the model or its logical object is missing.
        return Model?.LogicalObject?.Id ?? -1;
    }

    public ILinkedPropertySource GetDesignator()
    {
        // The cast expects this concrete source adapter type. The source is then pointed at the
        // entry's logical object, and its writes go to DefinedDesignator.
        var source =
            (LinkedPropertySourceAdapter<ModuleEntryDocumentItem, LogicalObjects.Implementation.Entries.ModuleEntry>)
            GetLinkedPropertySource<LogicalObjects.Implementation.Entries.ModuleEntry>(designatorProperty);
        source.CustomSource = Model.LogicalObject;
        source.SourceCustomSetExpression =
            (Expression<Func<LogicalObjects.Implementation.Entries.ModuleEntry, string>>)(x =>
                x.DefinedDesignator);

        return source;
    }

    public EntryType GetEntryType()
    {
        return item.LogicalObject.EntryType;
    }

    public void SetEntryType(EntryType entryType)
    {
        ExecutePropertyChangeCommand(builder => builder.ChangeEntryType(item, entryType));
    }

    public int GetNumberOfPins()
    {
        // Enumerates the pins on each call; nothing is cached.
        return item.LogicalObject.GetPins().Count();
    }

    public int GetEntryNumber()
    {
        // Stays empty when the parent is none of the three handled types; IndexOf then gives -1,
        // so the method returns 0.
        var entries = Array.Empty<LogicalObjects.Implementation.Entries.ModuleEntry>();
        var document = item.Parent;
        switch (document)
        {
            case ModuleDocumentItem module:
                entries = module.LogicalObject.Entries.OrderBy(m => m.Id).ToArray();
                break;
            case PlaceableComponentDocumentItem placeable:
                entries = placeable.LogicalObject.Entries.OrderBy(m => m.Id).ToArray();
                break;
            case VirtualModuleDocumentItem virtualModuleDocumentItem:
                entries = virtualModuleDocumentItem.LogicalObject.Entries.OrderBy(m => m.Id).ToArray();
                break;
        }

        // The result is a 1-based position among the parent's entries ordered by Id. For ids 7, 3
        // and 12 the order is 3, 7, 12, so the entry with id 7 gets 2.
        return Array.IndexOf(entries, item.LogicalObject) + 1;
    }

    public bool GetIsSystem()
    {
        return item.LogicalObject.IsSystem;
    }

    public void SetIsSystem(bool isSystem)
    {
        // Uses the expression overload, which names the IsSystem property directly instead of
        // going through a builder call.
        this.ExecutePropertyChangeCommand(item, (ModuleEntryDocumentItem entry) => entry.LogicalObject.IsSystem,
            isSystem);
    }

    public bool CanChangeIsSystem()
    {
        // IsSystem may change only while the entry has no connection.
        return !item.LogicalObject.IsConnected();
    }

    public IDrawingObjectAddress[] GetAddresses()
    {
        // Without a logical object or a document there is nothing to resolve, so an empty array is
        // returned.
        if (item.LogicalObject == null || item.Document == null)
        {
            return Array.Empty<IDrawingObjectAddress>();
        }

        return PhysicalConnectionWrapperFactory.GetEntryAddresses(item.LogicalObject,
                ComponentCompositionService, item.Document.Context)
            .Select(wrapper => new DrawingObjectAddressAdapter(wrapper))
            .Cast<IDrawingObjectAddress>().ToArray();
    }

    public IDrawingObjectMatedPartMap[] GetMatedParts()
    {
        if (item.LogicalObject == null || item.Document == null)
        {
            return Array.Empty<IDrawingObjectMatedPartMap>();
        }

        // A new params value is built on each call, but it always carries the same lazily created
        // bookmark manager.
        MatedPartsAdapterParams matedPartsAdapterParams = new MatedPartsAdapterParams(this.BookmarkManager,
            PropertyCommandService,
            this.Model.Document.Context);

        return MattedPartsGrouper.GroupParts(PhysicalConnectionWrapperFactory.GetEntryConnections(item.LogicalObject,
            ComponentCompositionService, item.Document.Context), item.LogicalObject?.Connection, item,
            matedPartsAdapterParams);
    }

    public void MapPins(IDrawingObjectMatedPartMap selectedMatedPartMap, PinMappingType mappingType)
    {
        // The selected map must be a DrawingObjectMatedPartsAdapter; its from and to pins feed the
        // command.
        DrawingObjectMatedPartsAdapter parts = (DrawingObjectMatedPartsAdapter)selectedMatedPartMap;
        var command = LogicalObjects.Editing.ConnectionEditing.PhysicalConnectionEditor.GetMatePinsCommand(
            PropertyCommandService, parts.FromPins,
            parts.ToPins, mappingType);
        // The editor may return no command, and then nothing runs; a null Document also skips
        // execution.
        if (command != null)
        {
            this.Document?.CommandContext.Execute(command);
        }
    }

    public override ObjectType GetPrimitiveType()
    {
        return ObjectType.Module;
    }

    public IDrawingObjectWithMatedEntry GetMatedEntry()
    {
        // The connected connection point is tried first and the mated module entry second. The
        // first one whose adapter implements IDrawingObjectWithMatedEntry is returned, otherwise
        // null.
        if (Model?.GetConnectionPointConnected() is { } connection &&
            DrawingObjectAdapterFactory.GetGraphicalObjectAdapter(connection, this.DrawingDocumentAdapter)
                is IDrawingObjectWithMatedEntry entry)
        {
            // The adapter comes from the factory, so its imports are satisfied here before it is
            // returned.
            ComponentCompositionService.SatisfyImportsOnce(entry);
            return entry;
        }

        if (Model?.GetMatedModuleEntry() is { } matedEntry &&
            DrawingObjectAdapterFactory.GetGraphicalObjectAdapter(matedEntry, this.DrawingDocumentAdapter)
                is IDrawingObjectWithMatedEntry matedAdapter)
        {
            ComponentCompositionService.SatisfyImportsOnce(matedAdapter);
            return matedAdapter;
        }

        return null;
    }
}
