/*
 * The view of a BOM used for comparison: its components, variant names and current variant.
 */
using System.Collections.Generic;
using Melnotro.BOM.Schema;

namespace Melnotro.BOM
{
    public interface IComparableBom
    {
        IEnumerable<IBomComponent> Components { get; }
        string CurrentVariant { get; }
        IEnumerable<string> Variants { get; }
    }
}
