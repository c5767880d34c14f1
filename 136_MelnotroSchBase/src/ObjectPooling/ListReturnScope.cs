namespace Melnotro.Sch.Base.ObjectPooling
{
    /// <summary>
    /// Returns one list taken from <see cref="SchematicObjectPool"/> to the pool when disposed.
    /// </summary>
    public readonly struct ListReturnScope : IDisposable
    {
        private readonly Action returnAction;

        private ListReturnScope(Action returnAction)
        {
            this.returnAction = returnAction;
        }

        public static ListReturnScope For<T>(List<T> list)
        {
            return new ListReturnScope(() => SchematicObjectPool.Return(list));
        }

        public void Dispose()
        {
            returnAction?.Invoke();
        }
    }
}
