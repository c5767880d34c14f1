namespace Melnotro.Edp.SupplyChain.Afs;

/// <summary>
/// Configuration class for SupplyChain.
/// Provides static access to VaultsManager.
/// </summary>
public static class Config
{
    public static IVaultsManager Vaults { get; private set; }
    
    /// <summary>
    /// Must run before any reader of Vaults; until then the property is null, and a later call
    /// replaces the shared manager for everyone.
    /// </summary>
    public static void Init(IVaultsManager vaultsManager)
    {
       Vaults = vaultsManager;
        
    }
}
