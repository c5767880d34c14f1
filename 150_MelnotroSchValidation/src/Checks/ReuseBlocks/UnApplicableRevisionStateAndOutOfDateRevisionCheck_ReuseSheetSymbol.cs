/*
 * Applies the reuse block revision checks to reuse sheet symbols by filing each visited symbol for
 * the later vault query.
 */
using System.Diagnostics.CodeAnalysis;

using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Validation.Checks.ReuseBlocks;

public class UnApplicableRevisionStateAndOutOfDateRevisionCheck_ReuseSheetSymbol : UnApplicableRevisionStateAndOutOfDateRevisionCheck_ReuseBlockBase<ReuseSheetSymbol>
{
    public override void Visit(ReuseSheetSymbol reuseSheetSymbol)
    {
        VisitReuseBlock(reuseSheetSymbol);
    }
}
