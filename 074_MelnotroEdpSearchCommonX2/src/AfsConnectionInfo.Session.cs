using System.Threading.Tasks;

namespace Melnotro.Edp.Search.Common.X2
{
    /// <summary>
    /// The session of the vault: its handle read on the calling thread (a login the vault asks
    /// for runs there), so the shared task of the dispatcher form runs it on the dispatcher.
    /// </summary>
    internal partial class AfsConnectionInfo
    {
        public string GetSessionId() => GetSessionIdCore();

        public Task<string> GetSessionIdAsync() => Task.FromResult(GetSessionIdCore());
    }
}
