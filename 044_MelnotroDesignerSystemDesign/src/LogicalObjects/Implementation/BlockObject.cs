/*
 * Base for block-like design objects that hold two kinds of children, components and module
 * entries, in the item storage inherited from ParametrizedObject. The typed add, remove, count and
 * index members pass each call to the base container with the matching LogicalObjectKind.
 * IsItemKindSupported widens the accepted kinds so those calls are allowed. Assign copies the
 * designator after the base copy has run.
 */
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

public abstract class BlockObject(int id) : ParametrizedObject(id), IContainer<Component>, IContainer<ModuleEntry>, IEntryPinMapHolder, IDesignatorOwner
{
    /// <summary>
    /// Created once per instance by the initializer; the explicit IEntryPinMapHolder member below
    /// hands out this same map through the untyped interface.
    /// </summary>
    internal EntryPinMap<ModuleEntry> EntryPinMap { get; } = new();

    public virtual string Designator { get; set; }

    IEntryPinMap IEntryPinMapHolder.EntryPinMap => EntryPinMap;

    protected override bool IsItemKindSupported(LogicalObjectKind kind)
    {
        return base.IsItemKindSupported(kind)
               || kind.InSet(
                   LogicalObjectKind.Component,
                   LogicalObjectKind.ModuleEntry);
    }

    #region IContainer<Component> Members

    public void AddItem(Component item)
    {
        // The cast picks the base class overload; a call with the Component type would bind back
        // to this method and recurse.
        AddItem((LogicalObjectContainer)item);
    }

    public void RemoveItem(Component item)
    {
        RemoveItem((LogicalObjectContainer)item);
    }

    public void AddRange(IEnumerable<Component> items)
    {
        // Each item goes through AddItem(Component) in enumeration order.
        items.Foreach(AddItem);
    }

    public IEnumerable<Component> Components
    {
        // Lazy: filtering and casting rerun on every enumeration, and a stored item that is not a
        // Component makes the Cast throw.
        get { return GetItems(LogicalObjectKind.Component).Cast<Component>(); }
    }

    IEnumerable<Component> IContainer<Component>.Items => Components;

    public int ComponentCount
    {
        get { return ItemCount(LogicalObjectKind.Component); }
    }

    public Component GetComponent(int index)
    {
        return (Component)GetItem(LogicalObjectKind.Component, index);
    }

    #endregion

    #region IContainer<ModuleEntry> Members

    public void AddItem(ModuleEntry item)
    {
        AddItem((LogicalObjectContainer)item);
    }

    public void RemoveItem(ModuleEntry item)
    {
        RemoveItem((LogicalObjectContainer)item);
    }

    public void AddRange(IEnumerable<ModuleEntry> items)
    {
        items.Foreach(AddItem);
    }

    public IEnumerable<ModuleEntry> Entries
    {
        get { return GetItems(LogicalObjectKind.ModuleEntry).Cast<ModuleEntry>(); }
    }

    IEnumerable<ModuleEntry> IContainer<ModuleEntry>.Items => Entries;

    public int EntryCount
    {
        get { return ItemCount(LogicalObjectKind.ModuleEntry); }
    }

    public ModuleEntry GetEntry(int index)
    {
        return (ModuleEntry)GetItem(LogicalObjectKind.ModuleEntry, index);
    }

    #endregion

    public override void Assign(BaseLogicalObject source, System.Func<int> getId)
    {
        base.Assign(source, getId);
        var sourceBlockObject = (BlockObject)source;

        // Goes through the virtual property, so an override's setter runs; PlaceableComponent, for
        // one, copies the value into each of its components.
        Designator = sourceBlockObject.Designator;
    }
}
