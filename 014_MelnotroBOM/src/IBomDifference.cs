/*
 * One component's difference between BOMs: its compare state, the variant, and pairs of parameters
 * set side by side.
 */
using System;
using System.Collections.Generic;
using Melnotro.BOM.Schema;

namespace Melnotro.BOM
{
    public interface IBomDifference
    {
        IBomComponent Component { get; }
        BomCompareState State { get; }
        IEnumerable<Tuple<IBomParameter, IBomParameter>> DifferenceList { get; }
        string Variant { get; }
    }
}
