/*
 * Reports sheet symbols sharing a designator whose indexes repeat. The message lists the
 * duplicated indexes in ascending order. The document path comes from the first symbol, and the
 * designator alone serves as the sort key.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Design;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Components
{
    using Melnotro.Sch.Interfaces.Design;

    public class SheetSymbolsWithDuplicatedIndexes : SchViolation
    {
        private readonly string designator;
        private readonly IReadOnlyList<SheetSymbol> problematicRepeatSheetSymbols;
        private readonly IReadOnlyList<int> duplicatedIndexes;

        public SheetSymbolsWithDuplicatedIndexes(
            TErrorKind errorKind,
            string designator, 
            IReadOnlyList<SheetSymbol> problematicRepeatSheetSymbols, 
            IReadOnlyList<int> duplicatedIndexes
        ) : base(
            errorKind,
            TConnectionCode.CC_NoReport,
            TConnectionCode.CC_NoReport)
        {
            this.designator = designator;
            this.problematicRepeatSheetSymbols = problematicRepeatSheetSymbols;
            this.duplicatedIndexes = duplicatedIndexes;
        }

        public override string Description()
        {
            // Sorting is numeric on int values, so indexes 10, 2, 3 print as "2, 3, 10". Repeated
            // values in the list are kept, and an empty list leaves nothing after the colon.
            return $"Sheet Symbols {designator} have duplicated indexes: {string.Join(", ", duplicatedIndexes.OrderBy(duplicatedIndex => duplicatedIndex))}";
        }

        public override string DocumentPath()
        {
            return problematicRepeatSheetSymbols.First().GetSchematicFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects => problematicRepeatSheetSymbols;
        protected override string OrderByValue => designator;
    }
}
