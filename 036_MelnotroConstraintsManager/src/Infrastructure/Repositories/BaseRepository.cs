using Melnotro.ConstraintsManager.Infrastructure.Models;

namespace Melnotro.ConstraintsManager.Infrastructure.Repositories
{
    /// <summary>
    /// A repository that supports what it overrides: the other operations change nothing
    /// (reading gives no models, the others report failure).
    /// </summary>
    public abstract class BaseRepository<T> : IRepository<T> where T : EntityModel
    {
        public virtual T[] GetItems() => new T[0];

        public virtual void Add(T model)
        {
        }

        public virtual bool Delete(T model) => false;

        public virtual OperationResult Update(T source) => OperationResult.Fail;

        public virtual OperationResult Update(T source, T destination) => OperationResult.Fail;
    }
}
