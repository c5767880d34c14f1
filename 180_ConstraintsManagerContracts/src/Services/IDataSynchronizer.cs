/*
 * Contract for synchronizing a constraint document with source data typed as object. It offers an
 * async full sync that also takes a messenger, an async scope sync, both returning a bool task,
 * and a synchronous pass before saving.
 */
using ConstraintsManager.Contracts.DataModels;
using Infrastructure.Messaging.Interfaces;
using System.Threading.Tasks;

namespace ConstraintsManager.Contracts.Services
{
    public interface IDataSynchronizer
    {
        Task<bool> SynchronizeAsync(IConstraintDocument document, IMessenger messenger, object sourceData);

        Task<bool> SynchronizeScopes(IConstraintDocument document, object sourceData);

        void RunSynchronizationBeforeSave(IConstraintDocument document, object sourceData);
    }
}
