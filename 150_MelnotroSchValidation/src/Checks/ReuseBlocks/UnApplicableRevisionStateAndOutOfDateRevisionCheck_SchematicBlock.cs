/*
 * Applies the reuse block revision checks to schematic blocks by filing each visited block for the
 * later vault query.
 */
using System.Diagnostics.CodeAnalysis;

using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Validation.CheckEngine;

namespace Melnotro.Sch.Validation.Checks.ReuseBlocks;

public class UnApplicableRevisionStateAndOutOfDateRevisionCheck_SchematicBlock : UnApplicableRevisionStateAndOutOfDateRevisionCheck_ReuseBlockBase<SchematicBlock>
{
    public override void Visit(SchematicBlock schematicBlock)
    {
        VisitReuseBlock(schematicBlock);
    }
}
