/*
 * Reports a single sheet entry with no matching port. The entry's designator forms the message and
 * the sort key. Its location is formatted in its schematic's display system, its schematic path is
 * the document path, and the entry is the only affected object.
 */
using System.Collections.Generic;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Documents
{
    public class SheetEntryNotLinkedToPort : SchViolation
    {
        private readonly SheetEntry sheetEntry;

        public SheetEntryNotLinkedToPort(SheetEntry sheetEntry) : base(
            TErrorKind.eErrorKind_SheetEntryNotLinkedToPort,
            TConnectionCode.CC_NoReport,
            TConnectionCode.CC_NoReport
        )
        {
            this.sheetEntry = sheetEntry;
        }

        public override string Description()
        {
            var location = GetLocationInCorrectForm(sheetEntry.Location, sheetEntry.GetSchematicDisplaySystem());
            return "Sheet-Entry " + sheetEntry.Designator + " not matched to Port at " + location;
        }

        public override string DocumentPath()
        {
            return sheetEntry.GetSchematicFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            // The iterator yields the one entry again each time the sequence is enumerated.
            get { yield return sheetEntry; }
        }

        protected override string OrderByValue => sheetEntry.Designator;
    }
}
