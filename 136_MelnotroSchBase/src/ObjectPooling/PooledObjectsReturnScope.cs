namespace Melnotro.Sch.Base.ObjectPooling
{
    /// <summary>
    /// Collects the pooled objects taken <c>WithinScope</c> and returns them all to the pool when
    /// disposed, so results handed out during the scope stay valid until then.
    /// </summary>
    public sealed class PooledObjectsReturnScope : IDisposable
    {
        private readonly List<Action> returns = new List<Action>();

        internal void Add(Action returnAction)
        {
            returns.Add(returnAction);
        }

        public void Dispose()
        {
            foreach (Action returnAction in returns)
            {
                returnAction();
            }

            returns.Clear();
        }
    }
}
