using System.Runtime.CompilerServices;

// The supply chain plug-in (075) updates the vaults through IVaultsUpdater and hands the host's
// notifications to SupplyChainEntry, whose members for it are internal.
[assembly: InternalsVisibleTo("Melnotro.Edp.SupplyChain")]
