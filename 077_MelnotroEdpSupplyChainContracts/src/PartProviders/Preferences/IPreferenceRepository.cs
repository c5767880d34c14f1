/*
 * Loads and saves provider settings as one serialized string.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.PartProviders.Preferences;

public interface IPreferenceRepository
{
  string LoadSettings();
  void SaveSettings(string settings);
}
