/*
 * Sheet symbol for a placed reuse block. It carries the block's library and selected PCB
 * identifiers and the power object name mappings, and passes its parameters and entries on to the
 * base sheet symbol. It always reports IsReuse as true, lists no contained objects and is never
 * dissolved. It is always built with the normal sheet symbol type.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Rt_Schematic;

namespace Melnotro.Sch.Core.Design;

public class ReuseSheetSymbol : SheetSymbol, IReuseBlockImplementation, IHasDesignator
{
    /// <summary>
    /// Hides the base property with a typed view, which is null when the base schematic data does
    /// not implement ISchDataReuseSheetSymbol.
    /// </summary>
    public new ISchDataReuseSheetSymbol SchData => base.SchData as ISchDataReuseSheetSymbol;

    public override bool IsReuse => true;

    /// <summary>
    /// Computed by GetDesignator on each read rather than stored.
    /// </summary>
    public string Designator => GetDesignator();

    public string Description { get; }

    public string BlockName { get; }

    public string BlockVaultGuid { get; }
    
    public string BlockItemGuid { get; }

    public string BlockItemRevisionGuid { get; }

    public string BlockItemRevisionHrid { get; }

    public string SelectedPcbVaultGuid { get; }

    public string SelectedPcbItemGuid { get; }

    public string SelectedPcbItemRevisionGuid { get; }
    /// <summary>
    /// Always the shared empty array, since this symbol lists no contained objects.
    /// </summary>
    public IReadOnlyList<Layer2Id> ReuseBlockObjects => Array.Empty<Layer2Id>();
    public ReuseBlockData ReuseBlockData { get; }
    public IReadOnlyDictionary<string, string> PowerObjectsNameMappings { get; }
    
    public bool IsDissolved => false;

    public ReuseSheetSymbol(
        Layer2Id id,
        string designator,
        string schematicFileName,
        int index,
        string schematicRevisionGuid,
        string revisionName,
        string description,
        string blockName,
        string blockVaultGuid,
        string blockItemGuid,
        string blockItemRevisionGuid,
        string blockItemRevisionHrid,
        string selectedPcbVaultGuid,
        string selectedPcbItemGuid,
        string selectedPcbItemRevisionGuid,
        IReadOnlyList<Parameter> parameters,
        List<SheetEntry> sheetEntries,
        ReuseBlockData reuseBlockData,
        IReadOnlyDictionary<string, string> powerObjectsNameMappings)
        : base(
          id: id,
          designator: designator,
          schematicFileName: schematicFileName,
          index: index,
          symbolType: TSheetSymbolType.eSheetSymbolType_Normal,
          revisionGuid: schematicRevisionGuid,
          revisionName: revisionName,
          sheetEntries: sheetEntries,
          parameters: parameters
        )
    {
        Description = description;
        BlockName = blockName;
        BlockVaultGuid = blockVaultGuid;
        BlockItemGuid = blockItemGuid;
        BlockItemRevisionGuid = blockItemRevisionGuid;
        BlockItemRevisionHrid = blockItemRevisionHrid;
        SelectedPcbVaultGuid = selectedPcbVaultGuid;
        SelectedPcbItemGuid = selectedPcbItemGuid;
        SelectedPcbItemRevisionGuid = selectedPcbItemRevisionGuid;
        ReuseBlockData = reuseBlockData;
        PowerObjectsNameMappings = powerObjectsNameMappings;
    }

    /// <summary>
    /// The base part is copied by the base copy constructor; ReuseBlockData and
    /// PowerObjectsNameMappings are shared with the source, not duplicated.
    /// </summary>
    public ReuseSheetSymbol(ReuseSheetSymbol reuseSheetSymbol)
        : base(reuseSheetSymbol)
    {
        Description = reuseSheetSymbol.Description;
        BlockName = reuseSheetSymbol.BlockName;
        BlockVaultGuid = reuseSheetSymbol.BlockVaultGuid;
        BlockItemGuid = reuseSheetSymbol.BlockItemGuid;
        BlockItemRevisionGuid = reuseSheetSymbol.BlockItemRevisionGuid;
        BlockItemRevisionHrid = reuseSheetSymbol.BlockItemRevisionHrid;
        SelectedPcbVaultGuid = reuseSheetSymbol.SelectedPcbVaultGuid;
        SelectedPcbItemGuid = reuseSheetSymbol.SelectedPcbItemGuid;
        SelectedPcbItemRevisionGuid = reuseSheetSymbol.SelectedPcbItemRevisionGuid;
        ReuseBlockData = reuseSheetSymbol.ReuseBlockData;
        PowerObjectsNameMappings = reuseSheetSymbol.PowerObjectsNameMappings;
    }

    /// <summary>
    /// Dispatches only to visitors that implement ISchObjectVisitor; any other visitor is ignored
    /// without error.
    /// </summary>
    public override void Accept(IObjectVisitor visitor)
    {
        (visitor as ISchObjectVisitor)?.Visit(this);
    }
}
