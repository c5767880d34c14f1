/*
 * Callbacks for changes to the portal address and to the connection state.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;

public interface IPortalConnectionObserver
{
    void OnPortalAddressUpdated(string address);

    void OnPortalConnectionUpdated(bool isConnected);
}
