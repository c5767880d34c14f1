using System.Threading.Tasks;
using Melnotro.Sdk.DxpAppServer.Contracts.Dictionaries;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// Client of the server's dictionaries service: the session's dictionaries and whether the
    /// session's user may manage them.
    /// </summary>
    public class DictionariesClient : IDictionariesClient
    {
        private readonly string serviceUrl;

        public DictionariesClient(string serviceUrl)
        {
            this.serviceUrl = serviceUrl;
        }

        public Task<DTODictionaryList> GetDictionariesAsync(string sessionId) =>
            Task.Run(() => SoapInvoker.Invoke<DTODictionaryList>(serviceUrl, "GetDictionaries", ("sessionId", sessionId)));

        public Task<bool> HasOperationDictionaryManagement(string sessionId) =>
            Task.Run(() => SoapInvoker.Invoke<bool>(serviceUrl, "HasOperationDictionaryManagement", ("sessionId", sessionId)));
    }
}
