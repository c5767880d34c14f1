/*
 * SheetSymbol is a symbol that refers to one or more child schematics through a
 * semicolon-separated file name list. The constructor turns that list into distinct names, and
 * more than one name makes it a multi-sheet symbol. It holds sheet entries in the EntryContainer
 * pin storage and keeps the ids of connected blankets. It also holds two labels, built from
 * SchData when SetSchData is called, which are exposed as field objects together with Parameters.
 * The copy constructor makes new copies of the entries and the blanket id list, but shares the
 * name list, labels and parameters with the source.
 */
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Rt_Schematic;
using RT_SchData;

namespace Melnotro.Sch.Core.Design;

public class SheetSymbol : EntryContainer, IParameterContainer, IFieldObjectsContainer
{
    private readonly string designator;
    private readonly string schematicFileName;
    private readonly List<string> schematicNames = new();
    private readonly int index;
    private readonly TSheetSymbolType symbolType;
    private readonly string revisionGuid;
    private readonly string revisionName;

    public new ISchDataSheetSymbol? SchData => base.SchData as ISchDataSheetSymbol;

    public IReadOnlyList<Parameter>? Parameters { get; }

    public virtual bool IsReuse => false;

    private bool? isRepeat;
    public string UniqueIdInReuseBlock { get; }

    private List<Layer2Id> blanketsIds = new();

    private Label? sheetNameLabel;
    private Label? sheetFileNameLabel;


    public SheetSymbol(Layer2Id id,
                       string designator,
                       string schematicFileName,
                       int index,
                       TSheetSymbolType symbolType,
                       string revisionGuid,
                       string revisionName,
                       List<SheetEntry> sheetEntries,
                       IReadOnlyList<Parameter> parameters,
                       string uniqueIdInReuseBlock = ""
    )
        : base(id)
    {
        Parameters = parameters;
        UniqueIdInReuseBlock = uniqueIdInReuseBlock;
        this.designator = designator;
        this.schematicFileName = schematicFileName;
        this.index = index;
        this.symbolType = symbolType;
        this.revisionGuid = revisionGuid;
        this.revisionName = revisionName;

        // For example, "A; B;;a" gives the names A and B. The empty piece is skipped, and "a"
        // matches "A" when case is ignored.
        foreach (var schematic in schematicFileName.Split(';'))
        {
            var trimmedSchematicName = schematic.Trim();
            if (trimmedSchematicName.Length == 0)
            {
                continue;
            }

            // The extension is removed only when FileExtensionsHelper classifies the name as a
            // schematic document; other names are kept as trimmed.
            var processedName = FileExtensionsHelper.IsSchematicDocument(trimmedSchematicName)
                ? PathHelper.GetFileNameWithoutExtension(trimmedSchematicName)
                : trimmedSchematicName;

            if (!schematicNames.Contains(processedName, StringComparer.OrdinalIgnoreCase))
            {
                schematicNames.Add(processedName);
            }
        }

        foreach (var sheetEntry in sheetEntries)
        {
            AddSheetEntry(sheetEntry);
        }
    }

    public SheetSymbol(SheetSymbol sheetSymbol)
        : base(sheetSymbol)
    {
        Parameters = sheetSymbol.Parameters;
        UniqueIdInReuseBlock = sheetSymbol.UniqueIdInReuseBlock;
        designator = sheetSymbol.designator;
        schematicFileName = sheetSymbol.schematicFileName;
        // Shares the source's list instance; the shown code adds to it only during construction.
        schematicNames = sheetSymbol.schematicNames;
        index = sheetSymbol.index;
        symbolType = sheetSymbol.symbolType;
        revisionGuid = sheetSymbol.revisionGuid;
        revisionName = sheetSymbol.revisionName;
        isRepeat = sheetSymbol.isRepeat;
        sheetFileNameLabel = sheetSymbol.sheetFileNameLabel;
        sheetNameLabel = sheetSymbol.sheetNameLabel;

        // Copied into this instance's own list, so connecting or disconnecting blankets on the
        // copy leaves the source unchanged.
        blanketsIds.AddRange(sheetSymbol.blanketsIds);

        foreach (var sheetEntry in sheetSymbol.GetSheetEntries())
        {
            // Each entry is replaced by a new SheetEntry copy, so copies do not share entries.
            AddSheetEntry(new SheetEntry(sheetEntry));
        }
    }

    public override void SetSchData(ISchDataGraphicalObject schData)
    {
        base.SetSchData(schData);

        if (SchData is not null)
        {
            // The labels are rebuilt only when the data is an ISchDataSheetSymbol; otherwise the
            // previous labels stay.
            sheetFileNameLabel = DataModelUtils.CreateLabel(SchData.GetSheetFileName());
            sheetNameLabel = DataModelUtils.CreateLabel(SchData.GetSheetName());
        }
    }

    public string GetDesignator()
    {
        return designator;
    }

    public string GetSymbolSchematicFileNameRaw()
    {
        return schematicFileName;
    }

    public IReadOnlyList<string> GetSymbolSchematicNames()
    {
        return schematicNames;
    }

    public int GetIndex()
    {
        return index;
    }

    public TSheetSymbolType GetSymbolType()
    {
        return symbolType;
    }

    public string GetRevisionGuid()
    {
        return revisionGuid;
    }

    public string GetRevisionName()
    {
        return revisionName;
    }

    public bool IsRepeat()
    {
        // Parsed from the designator on the first call, then cached, and carried over by the copy
        // constructor.
        isRepeat ??= DataModel.Utils.SheetSymbolUtils.IsRepeatName(designator);
        return isRepeat.Value;
    }

    public bool IsMultiSheetSymbol()
    {
        // Counts names after duplicates are removed, so "A;a" gives one name and is not
        // multi-sheet.
        return schematicNames.Count > 1;
    }

    public IReadOnlyList<Layer2Id> GetBlanketsIds()
        => blanketsIds;

    public void ConnectBlanket(Layer2Id blanketId)
    {
        // The check keeps each blanket id in the list at most once.
        if (!blanketsIds.Contains(blanketId))
            blanketsIds.Add(blanketId);
    }

    public bool DisconnectBlanket(Layer2Id blanketId)
        => blanketsIds.Remove(blanketId);

    public List<Layer2Id> DisconnectBlankets()
    {
        // The current list goes to the caller and a new empty one replaces it, so later
        // connections never appear in the returned list.
        var blanketsToReturn = blanketsIds;
        blanketsIds = new List<Layer2Id>();
        return blanketsToReturn;
    }

    public IEnumerable<SheetEntry> GetSheetEntries()
    {
        foreach (var sheetEntry in GetPinsBase(false))
        {
            // The cast throws InvalidCastException if a pin of another type is in the base
            // storage.
            yield return (SheetEntry)sheetEntry;
        }
    }

    public void AddSheetEntry(SheetEntry sheetEntry)
    {
        AddPinBase(sheetEntry);
    }

    public void RemoveSheetEntry(Layer2Id sheetEntryId)
    {
        RemovePinBase(sheetEntryId);
    }

    public override string GetName()
    {
        return designator;
    }

    public override void Accept(IObjectVisitor visitor)
    {
        (visitor as ISchObjectVisitor)?.Visit(this);
    }

    /// <summary>
    /// Both labels must be set, by SetSchData or by the copy constructor, before this is called.
    /// Labels are checked before parameters, and null is returned when nothing matches.
    /// </summary>
    public ICanvasObject? GetFieldObject(Layer2Id id)
    {
        if (id == sheetNameLabel!.Id)
        {
            return sheetNameLabel;
        }

        if (id == sheetFileNameLabel!.Id)
        {
            return sheetFileNameLabel;
        }

        return Parameters?.FirstOrDefault(p => p.Id == id);
    }

    public IEnumerable<ICanvasObject> GetFieldObjects()
    {
        // The order is sheet name label, then file name label, then any parameters.
        ICanvasObject[] fields = new[] {sheetNameLabel!, sheetFileNameLabel!};

        if (Parameters is not null)
        {
            return fields.Concat(Parameters);
        }

        return fields;
    }
}
