/*
 * Generic delegate that returns a loaded server object with a success flag and error text.
 */
namespace Melnotro.DesignReuse.Contracts.Callbacks
{
    public delegate void ServerObjectLoadedCallback<T>(T serverObject, bool isSuccess, string errorMessage);
}
