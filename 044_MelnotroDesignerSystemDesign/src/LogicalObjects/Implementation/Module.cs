/*
 * A top-level block that can also hold functional blocks, besides the components and entries it
 * gets from BlockObject. It also carries an external data source and a system flag. The typed
 * functional-block members forward to the inherited kind-keyed storage. Assign runs the chain
 * through ModuleBase and BlockObject before copying its own fields.
 */
using Melnotro.Designer.SystemDesign.ExternalData;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

public class Module(int id) : ModuleBase(id), IContainer<FunctionalBlock>, IExternalDataConsumer
{
    /// <summary>
    /// Get-only and created per instance, so Assign copies values into it instead of swapping the
    /// object.
    /// </summary>
    public ExternalDataSource Source { get; } = new();

    public override LogicalObjectKind Kind => LogicalObjectKind.Module;

    public bool IsSystem { get; set; }

    protected override bool IsItemKindSupported(LogicalObjectKind kind)
    {
        // Adds FunctionalBlock on top of BlockObject's Component and ModuleEntry kinds.
        return base.IsItemKindSupported(kind)
            || kind.InSet(
               LogicalObjectKind.FunctionalBlock);
    }

    #region IContainer<FunctionalBlock> Members

    public void AddItem(FunctionalBlock item)
    {
        // The cast selects the base overload; a call with the FunctionalBlock type would bind back
        // here and recurse.
        AddItem((LogicalObjectContainer)item);
    }

    public void RemoveItem(FunctionalBlock item)
    {
        RemoveItem((LogicalObjectContainer)item);
    }

    public void AddRange(IEnumerable<FunctionalBlock> items)
    {
        items.Foreach(AddItem);
    }

    public IEnumerable<FunctionalBlock> FunctionalBlocks
    {
        get { return GetItems(LogicalObjectKind.FunctionalBlock).Cast<FunctionalBlock>(); }
    }

    IEnumerable<FunctionalBlock> IContainer<FunctionalBlock>.Items => FunctionalBlocks;

    public int FunctionalBlockCount
    {
        get { return ItemCount(LogicalObjectKind.FunctionalBlock); }
    }

    public FunctionalBlock GetFunctionalBlock(int index)
    {
        return (FunctionalBlock)GetItem(LogicalObjectKind.FunctionalBlock, index);
    }

    #endregion

    public override void Assign(BaseLogicalObject source, Func<int> getId)
    {
        base.Assign(source, getId);
        var sourceModule = (Module)source;
        IsSystem = sourceModule.IsSystem;
        // A field-by-field copy, so the two modules keep separate ExternalDataSource instances.
        Source.Assign(sourceModule.Source);
    }

    protected override BaseLogicalObject CreateClone(int id)
    {
        return new Module(id);
    }
}
