/*
 * Caches the result of a factory on first access, and Reset drops it so the next access runs the
 * factory again. Creation uses double-checked locking on syncLock. If the factory throws, nothing
 * is cached and the next access tries again.
 */
using System;
using System.Threading;

namespace Melnotro.ActiveBOM.Server.Common;

public class ResettableLazy<T>
{
    private readonly Func<T> valueFactory;

    /// <summary>
    /// A non-null box marks the value as loaded, even when the value itself is null or default.
    /// </summary>
    private Box valueBox;

    private readonly object syncLock = new();

    public ResettableLazy(Func<T> valueFactory)
    {
        if (valueFactory == null)
        {
            throw new ArgumentNullException(nameof(valueFactory));
        }

        this.valueFactory = valueFactory;
    }

    public T Value
    {
        get
        {
            Box localValueBox = valueBox;
            if (localValueBox != null)
            {
                return localValueBox.Value;
            }

            lock (syncLock)
            {
                if (valueBox != null)
                {
                    return valueBox.Value;
                }

                T value = valueFactory();
                valueBox = new Box(value);
                return valueBox.Value;
            }
        }
    }

    public bool IsLoaded => Volatile.Read(ref valueBox) != null;

    public void Load() => _ = Value;

    public void Reset()
    {
        lock (syncLock)
        {
            valueBox = null;
        }
    }

    private class Box
    {
        public readonly T Value;

        public Box(T value)
        {
            Value = value;
        }
    }
}
