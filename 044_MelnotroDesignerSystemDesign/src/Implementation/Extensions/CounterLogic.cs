/*
 * Counter holds a nesting depth. Each CounterLogic raises it when created and lowers it on
 * Dispose, so IsCounting stays true while any such scope is still undisposed.
 */
using System;

namespace Melnotro.Designer.SystemDesign.Implementation.Extensions;

public class Counter
{
    private int count;

    public Counter()
    {
        count = 0;
    }

    public void AddCount() => count++;
    public void ReleaseCount() => count--;

    public bool IsCounting => count != 0;
}

public class CounterLogic : IDisposable
{
    private readonly Counter item;

    public CounterLogic(Counter item)
    {
        this.item = item;
        this.item.AddCount();
    }

    public void Dispose() => item.ReleaseCount();
}
