using System.Threading.Tasks;
using Melnotro.Sdk.DxpAppServer.Contracts.Dictionaries;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// The dictionaries service as its callers see it.
    /// </summary>
    public interface IDictionariesClient
    {
        Task<DTODictionaryList> GetDictionariesAsync(string sessionId);

        Task<bool> HasOperationDictionaryManagement(string sessionId);
    }
}
