/*
 * Reports a device sheet file name that resolves ambiguously, together with the sheet symbols
 * involved. The file name itself is returned as the document path, and the symbols are the
 * affected objects.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Documents
{
    public class AmbiguousDeviceSheet : SchViolation
    {
        private readonly string deviceSheetFileName;
        private readonly IReadOnlyList<SheetSymbol> sheetSymbols;

        public AmbiguousDeviceSheet(
            TErrorKind errorKind,
            string deviceSheetFileName,
            IReadOnlyList<SheetSymbol> sheetSymbols
        ) : base(
            errorKind,
            TConnectionCode.CC_NoReport,
            TConnectionCode.CC_NoReport
        )
        {
            this.deviceSheetFileName = deviceSheetFileName;
            this.sheetSymbols = sheetSymbols;
        }

        public override string Description()
        {
            return "Ambiguous Device Sheet Resolution for " + deviceSheetFileName;
        }

        public override string DocumentPath()
        {
            return deviceSheetFileName;
        }

        public override IEnumerable<ICoreObject> AffectedObjects => sheetSymbols;

        /// <summary>
        /// With no symbols, FirstOrDefault gives null and the sort key falls back to the file name;
        /// otherwise it uses the first symbol's designator.
        /// </summary>
        protected override string OrderByValue => sheetSymbols.FirstOrDefault()?.GetDesignator() ?? deviceSheetFileName;
    }
}
