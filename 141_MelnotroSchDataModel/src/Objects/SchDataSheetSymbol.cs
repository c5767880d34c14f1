/*
 * Holds a sheet symbol's scalar properties (solid fill, hidden-field visibility, symbol type,
 * design item and library identifiers, revision data) plus two child text objects for the sheet
 * name and file name. The children are created in the constructor and reported after the base
 * class's field objects by GetFieldObjects, so code walking field objects reaches them.
 * CopyFieldsTo and SetDefault both run the base class first and then handle only the scalar
 * properties declared here.
 */
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using Rt_Schematic;
using System.Collections.Generic;

namespace Melnotro.Sch.DataModel.Objects;

public class SchDataSheetSymbol : SchDataRectangularEntryContainer, ISchDataSheetSymbol, ISchDataRectangularEntryContainer, ISchDataRectangularGroup, ISchDataParametrizedGroup, ISchDataGraphicalObject, ISchDataContainer, ISchDataObject
{
    /// <summary>
    /// String properties start as empty strings rather than null, and SetDefault resets them to
    /// empty again.
    /// </summary>
    private string designItemId = string.Empty;
    private bool isSolid;
    private string itemGUID = string.Empty;
    private string revisionGUID = string.Empty;
    private string revisionName = string.Empty;
    /// <summary>
    /// Both child objects can be swapped through SetSheetFileName and SetSheetName;
    /// SchDataSheetName.UpdateOwner uses SetSheetName to install itself.
    /// </summary>
    private ISchDataSheetFileName sheetFileName;
    private ISchDataSheetName sheetName;
    private bool showHiddenFields;
    private string sourceLibraryName = string.Empty;
    private TSheetSymbolType symbolType;
    private string vaultGUID = string.Empty;

    public SchDataSheetSymbol(ISch_BasicContainer owner, TObjectId objectId) : base(owner, objectId)
    {
        // The children are built with no owner; SchDataSheetName.UpdateOwner calls
        // SetOwnerContainerForFieldObjects after swapping in a name.
        sheetFileName = new SchDataSheetFileName(null, TObjectId.eSheetFileName);
        sheetName = new SchDataSheetName(null, TObjectId.eSheetName);
    }

    public virtual string GetDesignItemId() => designItemId;

    public bool GetIsSolid() => isSolid;

    public virtual string GetItemGUID() => itemGUID;

    public virtual string GetRevisionGUID() => revisionGUID;

    public string GetRevisionName() => revisionName;

    public ISchDataSheetFileName GetSheetFileName() => sheetFileName;

    public ISchDataSheetName GetSheetName() => sheetName;

    public bool GetShowHiddenFields() => showHiddenFields;

    public string GetSourceLibraryName() => sourceLibraryName;

    public TSheetSymbolType GetSymbolType() => symbolType;

    public virtual string GetVaultGUID() => vaultGUID;

    public virtual void SetDesignItemId(string argValue) => designItemId = argValue;

    public void SetIsSolid(bool argValue) => isSolid = argValue;

    public virtual void SetItemGUID(string argValue) => itemGUID = argValue;

    public virtual void SetRevisionGUID(string argValue) => revisionGUID = argValue;

    public void SetRevisionName(string argValue) => revisionName = argValue;

    public void SetSheetFileName(ISchDataSheetFileName argValue) => sheetFileName = argValue;

    public void SetSheetName(ISchDataSheetName argValue) => sheetName = argValue;

    public void SetShowHiddenFields(bool argValue) => showHiddenFields = argValue;

    public void SetSourceLibraryName(string argValue) => sourceLibraryName = argValue;

    public void SetSymbolType(TSheetSymbolType argValue) => symbolType = argValue;

    public virtual void SetVaultGUID(string argValue) => vaultGUID = argValue;

    /// <summary>
    /// Yields every field object of the base class first, then the sheet name, then the file name,
    /// so callers that depend on order see the name before the file name.
    /// </summary>
    public override IEnumerable<ISchDataObject> GetFieldObjects()
    {
        IEnumerator<ISchDataObject> enumerator = base.GetFieldObjects().GetEnumerator();
        while (enumerator.MoveNext())
        {
            yield return enumerator.Current;
        }
        yield return sheetName;
        yield return sheetFileName;
    }

    /// <summary>
    /// The base class copies first; if the target is not a sheet symbol, only that base part is
    /// applied. The sheet name and file name objects are not passed here, so the target keeps its
    /// own.
    /// </summary>
    public override void CopyFieldsTo(ISchDataObject argDataObject)
    {
        base.CopyFieldsTo(argDataObject);
        if (argDataObject is not ISchDataSheetSymbol argDataObject2)
        {
            return;
        }
        argDataObject2.SetIsSolid(isSolid);
        argDataObject2.SetShowHiddenFields(showHiddenFields);
        argDataObject2.SetSymbolType(symbolType);
        argDataObject2.SetDesignItemId(designItemId);
        argDataObject2.SetSourceLibraryName(sourceLibraryName);
        argDataObject2.SetVaultGUID(vaultGUID);
        argDataObject2.SetItemGUID(itemGUID);
        argDataObject2.SetRevisionGUID(revisionGUID);
        argDataObject2.SetRevisionName(revisionName);
    }

    /// <summary>
    /// Defaults to solid, normal type, hidden fields not shown and all identifier strings empty;
    /// the sheet name and file name objects keep their current content.
    /// </summary>
    public override void SetDefault(TUnitSystem argUnit)
    {
        base.SetDefault(argUnit);
        isSolid = true;
        showHiddenFields = false;
        symbolType = TSheetSymbolType.eSheetSymbolType_Normal;
        designItemId = string.Empty;
        sourceLibraryName = string.Empty;
        vaultGUID = string.Empty;
        itemGUID = string.Empty;
        revisionGUID = string.Empty;
        revisionName = string.Empty;
    }
}
