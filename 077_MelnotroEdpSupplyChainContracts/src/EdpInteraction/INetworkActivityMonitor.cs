/*
 * Lets callers ask whether the preferences allow network access for one of the listed areas,
 * passing an isSilent flag.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.EdpInteraction;

public enum NetworkArea
{
  Portal,
  Suppliers,
  MelnotroLivingDocuments,
  Panels,
  Part
}

public interface INetworkActivityMonitor
{
  bool IsAllowedInPreferences(NetworkArea area, bool isSilent);
}
