/*
 * Gives access to dictionary features on the enterprise vault, but only when that vault matches
 * the expected vault GUID, supports dictionaries and allows the dictionary feature. Each call
 * checks the vault again. The wrapper is fetched again on every access while the check passes.
 * Otherwise the last wrapper fetched is reused. Callers get null, false or true defaults when no
 * wrapper is available.
 */
using DXP;
using System;

namespace CMPTEditor.Source_Code
{
    public class DictionariesManager
    {
        private readonly string vaultGUID;
        private IEDMS_DictionariesManagerWrapper edmsManager;

        public DictionariesManager(string vaultGUID)
        {
            this.vaultGUID = vaultGUID;
        }

        /// <summary>
        /// While the checks pass, every read fetches a new wrapper and stores it. When they fail,
        /// the last stored wrapper, or null, is returned instead.
        /// </summary>
        private IEDMS_DictionariesManagerWrapper EdmsManager => IsDictionariesSupportedAndAllowed_Internal() ?
            edmsManager = Edms.GetDxpServerManager()?.GetDictionariesManagerWrapper() : edmsManager;

        private IEDMS_Vault GetRequiredVault()
        {
            IEDMS_Vault vault = Edms.GetDxpServerManager()?.GetEnterpriseVault();
            if (vault == null)
            {
                return null;
            }
            // A null or empty vaultGUID accepts whichever enterprise vault is current. Otherwise
            // the GUIDs must match, ignoring case.
            if (!string.IsNullOrEmpty(vaultGUID) && !string.Equals(vaultGUID, vault.GetVaultGUID(), StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            return vault;
        }

        private bool IsDictionariesSupportedAndAllowed_Internal()
        {
            IEDMS_Vault vault = GetRequiredVault();
            if (vault == null)
            {
                return false;
            }
            return vault.IsFeatureSupported("DictionariesSupport") && EDP.RtEdmsUtils.IsSuffixedFeatureAllowed(vault, "Melnotro_AFS_Dictionaries");
        }

        /// <summary>
        /// Stays true once a wrapper has been stored, even if the vault later stops matching.
        /// </summary>
        public bool IsDictionariesSupportedAndAllowed => edmsManager != null || IsDictionariesSupportedAndAllowed_Internal();

        public bool CanManageDictionaries
        {
            get
            {
                if (GetRequiredVault() == null)
                {
                    return false;
                }
                return EdmsManager?.HasManagementPermissions() ?? false;
            }
        }

        public void ManageDictionaries()
        {
            EdmsManager?.OpenManagementPage();
        }

        public IEDMS_DictionaryWrapper GetDictionary(string dictionaryGUID)
        {
            return EdmsManager?.GetDictionary(dictionaryGUID);
        }

        public IEDMS_DictionaryListWrapper GetDictionaryList()
        {
            return EdmsManager?.GetDictionaryList();
        }

        public bool ValidateValue(string definitionGUID, string value)
        {
            // With no wrapper, every value counts as valid.
            return EdmsManager?.ValidateValue(definitionGUID, value) ?? true;
        }
    }
}
