/*
 * Preference store holding an indexed list of design vaults: add, get by index or by address
 * (optionally filtered by a predicate), count, clear, and persist through SaveToIni.
 */
using DXP;
using RT_VcsInterfaces;
using System;

namespace Melnotro.Vcs.Git.Contracts.Interfaces
{
    public interface IGitPreferences
    {
        IVcsDesignVault AddDesignVault();
        void SaveToIni();
        IVcsDesignVault GetDesignVault(int index);
        IVcsDesignVault GetDesignVaultByAddress(string address);
        IVcsDesignVault GetDesignVaultByAddress(string address, Func<IVcsDesignVault, bool> filter);
        int DesignVaultCount();
        void ClearDesignVaults();
    }
}
