/*
 * Immutable pair of a lifecycle state's hrid and its color, set once at construction.
 */
using Melnotro.WhereUsed.Interfaces;

namespace Melnotro.WhereUsed.Models;

public class LifeCycleInfo : ILifeCycleInfo
{
    public string Hrid { get; }
    public uint Color { get; }

    public LifeCycleInfo(string hrid, uint color)
    {
        Hrid = hrid;
        Color = color;
    }
}
