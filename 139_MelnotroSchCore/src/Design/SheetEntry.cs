/*
 * SheetEntry is an entry owned by a SheetSymbol and carries a harness type. Its repeat status is
 * parsed from Designator on the first call and cached, together with the base name. An entry
 * counts as repeated only if the owning symbol is also repeated. An entry with no connection is
 * reported as floating.
 */
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Design;
public sealed class SheetEntry : BasicEntry, IHasHarnessType, ITraceObject, IOutLink, IFloatableObject
{
    public new ISchDataSheetEntry? SchData => base.SchData as ISchDataSheetEntry;

    private readonly string harnessType;
    private string? repeatName;
    private bool? hasRepeatName;

    public SheetEntry(Layer2Id id, string harnessType)
        : base(id)
    {
        this.harnessType = harnessType;
    }

    public SheetEntry(SheetEntry sheetEntry)
        : base(sheetEntry)
    {
        harnessType = sheetEntry.harnessType;
        repeatName = sheetEntry.repeatName;
        hasRepeatName = sheetEntry.hasRepeatName;
    }

    public new SheetSymbol OwnerObject => (base.OwnerObject as SheetSymbol)!;

    public string GetHarnessType() => harnessType;

    /// <summary>
    /// An empty harness type string means no type is defined.
    /// </summary>
    public override bool IsHarnessTypeDefined() => harnessType.Length > 0;

    public bool IsRepeat()
    {
        // The parse runs once; its result and repeatName are cached and not recomputed afterwards.
        this.hasRepeatName ??= DataModel.Utils.SheetEntryUtils.IsRepeatName(Designator, out repeatName);

        // The owning symbol is asked again on every call, so a parsed repeat name alone does not
        // make the entry repeated.
        return this.hasRepeatName.Value
               && OwnerObject.IsRepeat();
    }

    public bool TryGetRepeatName(out string? repeatName)
    {
        var hasRepeatName = IsRepeat();
        repeatName = this.repeatName;
        return hasRepeatName;
    }

    /// <summary>
    /// Returns the parsed name when the entry is repeated, otherwise the full Designator.
    /// </summary>
    public string GetDesignatorWithoutRepeat()
        => TryGetRepeatName(out var repeatName) ? repeatName! : Designator;

    public BusSignals GetSignals() => Signals.Value;

    public bool IsFloating() => !HasConnection();

    Layer2Id ITraceObject.Id => base.Id;
}
