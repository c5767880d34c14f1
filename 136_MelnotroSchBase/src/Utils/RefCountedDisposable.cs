namespace Melnotro.Sch.Base.Utils
{
    /// <summary>
    /// A disposable value shared by several holders: it starts with one reference, each holder
    /// that takes one adds a reference, and the value is disposed when the last one is released.
    /// </summary>
    public sealed class RefCountedDisposable<T> : IDisposable where T : IDisposable
    {
        private int references = 1;

        public RefCountedDisposable(T value)
        {
            Value = value;
        }

        public T Value { get; }

        public void AddReference()
        {
            Interlocked.Increment(ref references);
        }

        public void Dispose()
        {
            if (Interlocked.Decrement(ref references) == 0)
            {
                Value.Dispose();
            }
        }
    }

    public static class RefCountedDisposable
    {
        public static RefCountedDisposable<T> For<T>(T value) where T : IDisposable => new RefCountedDisposable<T>(value);
    }
}
