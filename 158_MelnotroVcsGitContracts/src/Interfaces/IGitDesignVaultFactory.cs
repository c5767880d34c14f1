/*
 * Single-method factory returning an IGitDesignVault; Create takes no arguments.
 */
namespace Melnotro.Vcs.Git.Contracts.Interfaces
{
    public interface IGitDesignVaultFactory
    {
        IGitDesignVault Create();
    }
}
