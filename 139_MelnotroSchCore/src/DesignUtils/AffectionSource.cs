/*
 * Bit flags for what caused a change; sources combine, so 3 means both.
 */
using System;

namespace Melnotro.Sch.Core.DesignUtils;

[Flags]
public enum AffectionSource
{
    eNone = 0,
    eModelEditHandler = 1,
    eScrapCompiler = 2
}
