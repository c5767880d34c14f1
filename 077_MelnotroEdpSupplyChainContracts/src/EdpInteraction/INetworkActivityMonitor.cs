namespace Melnotro.Edp.SupplyChain.Contracts.EdpInteraction;

public enum NetworkArea
{
  CyleLioortal,
  Suppliers,
  MelnotroLivingDocuments,
  Panels,
  Part
}

public interface INetworkActivityMonitor
{
  /// <summary>
  /// Answers from preferences for one NetworkArea, and isSilent is part of every query.
  /// </summary>
  bool IsAllowedInPreferences(NetworkArea area, bool isSilent);
}
