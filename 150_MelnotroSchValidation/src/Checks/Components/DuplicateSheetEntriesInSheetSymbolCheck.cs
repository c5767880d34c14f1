/*
 * Reports, per sheet symbol, each designator used by more than one unmasked sheet entry, compared
 * case-insensitively, as one eDuplicateSheetEntriesInSheetSymbol violation per designator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Components;
using JetBrains.Annotations;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Components
{
    /// <summary>
    /// Represents an "Duplicate Sheet Entries in Sheet Symbol" check.
    /// </summary>
    public class DuplicateSheetEntriesInSheetSymbolCheck : SchematicViolationCheck
    {
        [NotNull]
        private readonly HashSet<string> sheetEntries = new HashSet<string>(107, StringComparer.OrdinalIgnoreCase);

        [NotNull]
        private readonly HashSet<string> reported = new HashSet<string>(17, StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Initializes a new instance of the <see cref="DuplicateSheetEntriesInSheetSymbolCheck"/> class.
        /// </summary>
        public DuplicateSheetEntriesInSheetSymbolCheck() : base(TErrorKind.eDuplicateSheetEntriesInSheetSymbol)
        {
        }

        /// <inheritdoc />
        public override void Visit(SheetSymbol sheetSymbol)
        {
            // Both sets are reset per symbol, so only entries of the same symbol are compared.
            sheetEntries.Clear();
            reported.Clear();

            foreach (SheetEntry sheetEntry in sheetSymbol.GetSheetEntries())
            {
                if (Schematic.IsMasked(sheetEntry))
                {
                    continue;
                }

                // The first Add fails on a repeat and the second succeeds only once, so entries
                // "A", "a", "A" yield one violation, raised at the second entry.
                if (!sheetEntries.Add(sheetEntry.Designator) && reported.Add(sheetEntry.Designator))
                {
                    // The violation lists every entry of the symbol with that designator, read
                    // again from GetSheetEntries without the mask filter; suppression info comes
                    // from the entry that triggered it.
                    var violationSheetEntries = sheetSymbol.GetSheetEntries().Where(entry => sheetEntry.Designator.Equals(entry.Designator, StringComparison.OrdinalIgnoreCase));
                    AddViolation(new DuplicateSheetEntriesInSheetSymbol(TErrorKind.eDuplicateSheetEntriesInSheetSymbol, sheetSymbol, violationSheetEntries), Suppression.GetNoErcsCollectiveInfo(sheetEntry));
                }
            }
        }
    }
}
