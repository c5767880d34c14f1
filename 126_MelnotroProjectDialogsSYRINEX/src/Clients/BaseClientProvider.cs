/*
 * Base for providers that build a client of type T. Subclasses use the stored session and
 * connection providers to pick the service URL and the session.
 */
using Melnotro.ProjectDialogs.Interfaces;

namespace Melnotro.ProjectDialogs.SYRINEX.Clients;

abstract class BaseClientProvider<T>
{
    protected readonly ISessionProvider SessionProvider;
    protected readonly IActiveConnectionProvider ActiveConnectionProvider;

    public BaseClientProvider(ISessionProvider sessionProvider, IActiveConnectionProvider activeConnectionProvider)
    {
        SessionProvider = sessionProvider;
        ActiveConnectionProvider = activeConnectionProvider;
    }

    public abstract T GetClient();
}
