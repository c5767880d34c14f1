/*
 * Abstraction over the wait call, so AuthenticationClient can accept another implementation
 * through its three-argument constructor.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.Identity.Authentication
{
    public interface IActionWaitServiceClient
    {
        Task<Dictionary<string, string>> Await(
            string requestId,
            CancellationToken cancellationToken);
    }
}
