/*
 * Reports a sheet symbol holding several sheet entries treated as duplicates. Entries are sorted
 * by location once, in the constructor. Description then names the lowest-located entry and lists
 * every entry's location in that order, converted to the symbol's display system and combined by
 * GetMultipleValuesString.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.SignalCreator.Model;
using Point = Melnotro.Sch.Base.Geometry.Point;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Components
{
    public class DuplicateSheetEntriesInSheetSymbol : SheetSymbolViolationBase
    {
        private readonly List<SheetEntry> sheetEntries;

        public DuplicateSheetEntriesInSheetSymbol(
            TErrorKind errorKind,
            SheetSymbol sheetSymbol,
            IEnumerable<SheetEntry> sheetEntries
        ) : base(
            errorKind,
            sheetSymbol)
        {
            // Sorting here keeps both the descriptor picked at index 0 and the AffectedObjects
            // sequence in one stable order.
            this.sheetEntries = sheetEntries.OrderBy(entry => entry.Location).ToList();
        }

        public override string Description()
        {
            var sheetEntry = sheetEntries[0].GetSheetEntryDescriptor();
            var displaySystem = SheetSymbol.GetSchematicDisplaySystem();
            var locations = GetMultipleValuesString(sheetEntries.Select(
                entry => GetLocationInCorrectForm(entry.Location, displaySystem)));
            return "Sheet Symbol with duplicate entries " + sheetEntry + " at " + locations;
        }

        public override IEnumerable<ICoreObject> AffectedObjects => sheetEntries;
    }
}
