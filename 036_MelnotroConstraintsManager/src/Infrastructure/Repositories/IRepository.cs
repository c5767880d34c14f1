using Melnotro.ConstraintsManager.Infrastructure.Models;

namespace Melnotro.ConstraintsManager.Infrastructure.Repositories
{
    /// <summary>
    /// The models of one kind that a document view shows, read from and written to its document.
    /// </summary>
    public interface IRepository<T> where T : EntityModel
    {
        T[] GetItems();
        void Add(T model);
        bool Delete(T model);
        OperationResult Update(T source);
        OperationResult Update(T source, T destination);
    }
}
