/*
 * Root of a logical design that holds modules, power ports, connections, placeable components,
 * virtual modules, harness definitions and conflicts as typed views over the inherited kind-keyed
 * item storage. Alongside that tree it keeps a flat dictionary from id to object. Objects join it
 * through RegisterObjectInDocument and leave through UnregisterObjectFromDocument, and
 * FindItemById and GetItemById read from it. GenObjectId counts up from the highest registered id
 * that SetMaxObjectId last recorded, so that call has to follow a load or bulk registration. Each
 * instance also gets a process-wide sequence number as DocumentId.
 */
using Melnotro.Designer.SystemDesign.Eco.ConflictManage;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.HarnessSource;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Nets;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

public class LogicalDocument : ParametrizedObject, IContainer<Module>, IContainer<PowerPort>, IContainer<LogicalConnection>, IContainer<PlaceableComponent>, IContainer<VirtualModule>, IContainer<HarnessDefinition>, IConflictContainer, IContainer<ConflictBase>
{
    /// <summary>
    /// Read by GetItemById: while it is Loading, a missing id is reported and null is returned
    /// instead of throwing.
    /// </summary>
    public DocumentState DocumentState;

    /// <summary>
    /// Shared by all documents and incremented atomically in the constructor, so the first document
    /// gets 1, the next 2, and so on.
    /// </summary>
    private static int documentIdCounter;

    private IDocumentContext context;
    /// <summary>
    /// Highest id recorded so far; SetMaxObjectId writes it and GenObjectId advances it.
    /// </summary>
    private int maxObjectId;

    /// <summary>
    /// Flat index of every registered object by Id, independent of where the object sits in the
    /// item tree; it holds at most one object per id.
    /// </summary>
    private readonly Dictionary<int, BaseLogicalObject> flattenObjectList = new();

    public LogicalDocument(int id) : base(id)
    {
        DocumentId = Interlocked.Increment(ref documentIdCounter);
    }

    public override LogicalObjectKind Kind => LogicalObjectKind.Document;

    public int DocumentId { get; }
    public string UniqueId { get; set; }

    public string FileName { get; set; }

    public IDocumentContext Context
    {
        get { return context; }
        set
        {
            if (context == value)
            {
                return;
            }

            context = value;
        }
    }

    /// <summary>
    /// Null when no context is set.
    /// </summary>
    public ICommandContext CommandContext => Context?.CommandContext;

    /// <summary>
    /// Live view of the dictionary values, whose enumeration order Dictionary does not guarantee.
    /// </summary>
    public IEnumerable<BaseLogicalObject> DocumentObjects => flattenObjectList.Values;

    #region Object Id-related methods

    public BaseLogicalObject FindItemById(int id)
    {
        // Returns null for an unknown id rather than throwing.
        return flattenObjectList.TryGetValue(id, out var result) ? result : null;
    }

    /// <summary>
    /// Strict lookup: outside Loading an unknown id throws KeyNotFoundException. During Loading the
    /// error is shown through ImportExportHelper with the file name and null is returned, so
    /// callers on load paths must handle null.
    /// </summary>
    public BaseLogicalObject GetItemById(int id)
    {
        var item = FindItemById(id);
        if (item == null)
        {
            if (DocumentState == DocumentState.Loading)
            {
                ImportExportHelper.ShowErrorMessage($"Error when loading MbsDoc [Item ID={id} not found].","Serializer", FileName);
                return item;
            }
            else
            {
                throw new KeyNotFoundException($"Item not found: {id}");
            }
        }

        return item;
    }

    public void RegisterObjectInDocument(BaseLogicalObject obj)
    {
        try
        {
            // Dictionary.Add throws ArgumentException when the id is already taken; the catch
            // hands that case to FixDuplicatedId and rethrows if it cannot settle the clash.
            flattenObjectList.Add(obj.Id, obj);
        }
        catch (ArgumentException _)
        {
            if (!FixDuplicatedId(obj)) { throw; }
        }
    }

    /// <summary>
    /// Settles an id clash by preferring a non-PinPair object over a PinPair. A new non-PinPair
    /// over a stored PinPair replaces the entry. A new PinPair over a stored non-PinPair keeps the
    /// stored one. Two PinPairs or two non-PinPairs return false, and the caller rethrows.
    /// </summary>
    private bool FixDuplicatedId(BaseLogicalObject newObject)
    {
        var currentObject = flattenObjectList[newObject.Id];

        if (newObject is not PinPair && currentObject is PinPair)
        {
            // Keep the non-pairpin...
            flattenObjectList[newObject.Id] = newObject;
            return true;
        }
        else if (newObject is PinPair && currentObject is not PinPair)
        {
            // Keep current
            return true;
        }

        return false;
    }

    public void UnregisterObjectFromDocument(BaseLogicalObject obj)
    {
        // Removing an id that is not present does nothing.
        flattenObjectList.Remove(obj.Id);
    }

    public void SetMaxObjectId()
    {
        // Example: registered ids 3, 7 and 12 give 12, so the next GenObjectId returns 13; an
        // empty document gives 0 and a first id of 1.
        maxObjectId = flattenObjectList.Any() ? flattenObjectList.Keys.Max() : 0;
    }

    public int GenObjectId()
    {
        // The atomic increment gives concurrent callers distinct values; registering the object
        // under the new id is a separate step.
        return Interlocked.Increment(ref maxObjectId);
    }
    #endregion

    protected override bool IsItemKindSupported(LogicalObjectKind kind)
    {
        // Adds the document-level kinds to what the base accepts; the typed members below use
        // exactly these kinds.
        return base.IsItemKindSupported(kind)
               || kind.InSet(
                   LogicalObjectKind.Module,
                   LogicalObjectKind.PowerPort,
                   LogicalObjectKind.LogicalConnection,
                   LogicalObjectKind.Conflict,
                   LogicalObjectKind.PlaceableComponent,
                   LogicalObjectKind.VirtualModule,
                   LogicalObjectKind.HarnessDefinition);
    }


    #region IContainer<Module> Members

    public void AddItem(Module item)
    {
        // The cast selects the base overload; a call with the Module type would bind back here and
        // recurse.
        AddItem((LogicalObjectContainer)item);
    }

    public void RemoveItem(Module item)
    {
        RemoveItem((LogicalObjectContainer)item);
    }

    public void AddRange(IEnumerable<Module> items)
    {
        items.Foreach(AddItem);
    }

    public IEnumerable<Module> Modules
    {
        get { return GetItems(LogicalObjectKind.Module).Cast<Module>(); }
    }

    IEnumerable<Module> IContainer<Module>.Items => Modules;

    public int ModuleCount
    {
        get { return ItemCount(LogicalObjectKind.Module); }
    }

    public Module GetModule(int index)
    {
        return (Module)GetItem(LogicalObjectKind.Module, index);
    }

    #endregion

    #region IContainer<PowerPort> Members

    public void AddItem(PowerPort item)
    {
        // PowerPort and ConflictBase go through the BaseLogicalObject overload, while the other
        // child kinds use the LogicalObjectContainer one.
        AddItem((BaseLogicalObject)item);
    }

    public void RemoveItem(PowerPort item)
    {
        RemoveItem((BaseLogicalObject)item);
    }

    public void AddRange(IEnumerable<PowerPort> items)
    {
        items.Foreach(AddItem);
    }

    public IEnumerable<PowerPort> PowerPorts
    {
        get { return GetItems(LogicalObjectKind.PowerPort).Cast<PowerPort>(); }
    }

    IEnumerable<PowerPort> IContainer<PowerPort>.Items => PowerPorts;

    #endregion

    #region IContainer<LogicalConnection> Members

    public void AddItem(LogicalConnection item)
    {
        AddItem((LogicalObjectContainer)item);
    }

    public void RemoveItem(LogicalConnection item)
    {
        RemoveItem((LogicalObjectContainer)item);
    }

    public void AddRange(IEnumerable<LogicalConnection> items)
    {
        items.Foreach(AddItem);
    }

    public IEnumerable<LogicalConnection> Connections
    {
        get { return GetItems(LogicalObjectKind.LogicalConnection).Cast<LogicalConnection>(); }
    }

    IEnumerable<LogicalConnection> IContainer<LogicalConnection>.Items => Connections;

    public int ConnectionCount
    {
        get { return ItemCount(LogicalObjectKind.LogicalConnection); }
    }

    public LogicalConnection GetConnection(int index)
    {
        return (LogicalConnection)GetItem(LogicalObjectKind.LogicalConnection, index);
    }

    #endregion

    #region IContainer<PlaceableComponent> Members

    public void AddItem(PlaceableComponent item)
    {
        AddItem((LogicalObjectContainer)item);
    }

    public void RemoveItem(PlaceableComponent item)
    {
        RemoveItem((LogicalObjectContainer)item);
    }

    public void AddRange(IEnumerable<PlaceableComponent> items)
    {
        items.Foreach(AddItem);
    }

    public IEnumerable<PlaceableComponent> PlaceableComponents
    {
        get { return GetItems(LogicalObjectKind.PlaceableComponent).Cast<PlaceableComponent>(); }
    }

    IEnumerable<PlaceableComponent> IContainer<PlaceableComponent>.Items => PlaceableComponents;

    public int PlaceableComponentCount
    {
        get { return ItemCount(LogicalObjectKind.PlaceableComponent); }
    }

    public PlaceableComponent GetPlaceableComponent(int index)
    {
        return (PlaceableComponent)GetItem(LogicalObjectKind.PlaceableComponent, index);
    }

    #endregion

    #region IContainer<VirtualModule> Members

    public void AddItem(VirtualModule item)
    {
        AddItem((LogicalObjectContainer)item);
    }

    public void RemoveItem(VirtualModule item)
    {
        RemoveItem((LogicalObjectContainer)item);
    }

    public void AddRange(IEnumerable<VirtualModule> items)
    {
        items.Foreach(AddItem);
    }

    public IEnumerable<VirtualModule> VirtualModules
    {
        get { return GetItems(LogicalObjectKind.VirtualModule).Cast<VirtualModule>(); }
    }

    IEnumerable<VirtualModule> IContainer<VirtualModule>.Items => VirtualModules;

    public int VirtualModuleCount
    {
        get { return ItemCount(LogicalObjectKind.VirtualModule); }
    }

    public VirtualModule GetVirtualModule(int index)
    {
        return (VirtualModule)GetItem(LogicalObjectKind.VirtualModule, index);
    }

    #endregion

    #region IContainer<Conflict> Members

    public void AddItem(ConflictBase item)
    {
        AddItem((BaseLogicalObject)item);
    }

    public void RemoveItem(ConflictBase item)
    {
        RemoveItem((BaseLogicalObject)item);
    }

    public void AddRange(IEnumerable<ConflictBase> items)
    {
        items.Foreach(AddItem);
    }

    public IEnumerable<ConflictBase> Conflicts
    {
        get { return GetItems(LogicalObjectKind.Conflict).Cast<ConflictBase>(); }
    }

    IEnumerable<ConflictBase> IContainer<ConflictBase>.Items => Conflicts;

    /// <summary>
    /// Scans the conflicts in container order and returns the first whose Object equals obj by
    /// Equals, or null when none does.
    /// </summary>
    public ConflictBase FindConflictByObject(BaseLogicalObject obj)
    {
        return Conflicts.FirstOrDefault(conflicts => conflicts.Object.Equals(obj));
    }

    public int ConflictCount
    {
        get { return ItemCount(LogicalObjectKind.Conflict); }
    }

    public ConflictBase GetConflict(int index)
    {
        return (ConflictBase)GetItem(LogicalObjectKind.Conflict, index);
    }

    #endregion

    #region IContainer<HarnessDefinition> Members

    public void AddItem(HarnessDefinition item)
    {
        AddItem((LogicalObjectContainer)item);
    }

    public void RemoveItem(HarnessDefinition item)
    {
        RemoveItem((LogicalObjectContainer)item);
    }

    public void AddRange(IEnumerable<HarnessDefinition> items)
    {
        items.Foreach(AddItem);
    }

    public IEnumerable<HarnessDefinition> HarnessDefinitions
    {
        get { return GetItems(LogicalObjectKind.HarnessDefinition).Cast<HarnessDefinition>(); }
    }

    public int HarnessDefinitionCount
    {
        get { return ItemCount(LogicalObjectKind.HarnessDefinition); }
    }

    IEnumerable<HarnessDefinition> IContainer<HarnessDefinition>.Items => HarnessDefinitions;

    /// <summary>
    /// Matches on the SourceProject string only, so sources that differ in other fields count as
    /// the same. Only the first match is removed, and no match is a no-op.
    /// </summary>
    public void RemoveHarnessDefinitionForSource(ExternalDataSource source)
    {
        var definitionToRemove =
            HarnessDefinitions.FirstOrDefault(definition => definition.Source.SourceProject == source.SourceProject);
        if (definitionToRemove is null)
        {
            return;
        }

        RemoveItem(definitionToRemove);
    }

    public HarnessDefinition GetHarnessDefinition(int index)
    {
        return (HarnessDefinition)GetItem(LogicalObjectKind.HarnessDefinition, index);
    }

    /// <summary>
    /// Reuses the first definition whose SourceProject matches and returns it without importing
    /// harnessConnection again. Otherwise it creates a definition with a fresh id above the current
    /// maximum and sets its Source to the given source. It adds that definition to the document and
    /// only then imports the harness connection.
    /// </summary>
    public HarnessDefinition GetOrCreateHarnessDefinition(ExternalDataSource source, HarnessConnection harnessConnection)
    {
        var definitionToRemove =
            HarnessDefinitions.FirstOrDefault(definition => definition.Source.SourceProject == source.SourceProject);
        if (definitionToRemove is null)
        {
            definitionToRemove = new HarnessDefinition(GenObjectId());
            definitionToRemove.Source = source;
            AddItem(definitionToRemove);
            definitionToRemove.Import(harnessConnection);
        }

        return definitionToRemove;
    }

        #endregion

    public override void Assign(BaseLogicalObject source, Func<int> getId)
    {
        throw new NotImplementedException("Assign");
    }

    protected override BaseLogicalObject CreateClone(int id)
    {
        return new LogicalDocument(id);
    }
}
