/*
 * Base for violations about one sheet symbol. The symbol is the single affected object and
 * supplies the schematic path, and its designator is the OrderByValue value.
 */
using System.Collections.Generic;
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Validation;
using Melnotro.Sch.Validation;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations
{
    public abstract class SheetSymbolViolationBase : SchViolation
    {
        /// <summary>
        /// Set once in the constructor and read both by the overrides here and by derived classes.
        /// </summary>
        protected readonly SheetSymbol SheetSymbol;

        protected SheetSymbolViolationBase(RT_Workspace.TErrorKind errorKind, SheetSymbol sheetSymbol)
            : base(errorKind)
        {
            SheetSymbol = sheetSymbol;
        }

        public override string DocumentPath()
        {
            return SheetSymbol.GetSchematicFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get
            {
                yield return SheetSymbol;
            }
        }

        protected override string OrderByValue => SheetSymbol.GetDesignator();
    }
}
