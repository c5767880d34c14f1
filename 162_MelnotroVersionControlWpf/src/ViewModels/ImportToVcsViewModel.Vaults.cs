namespace Melnotro.VersionControl.Wpf.ViewModels
{
    public partial class ImportToVcsViewModel
    {
        /// <summary>
        /// Lists the design vaults of the enabled providers that the dialog may import into (see
        /// HasAccessToVault); the selection stays on the same vault when it is still listed.
        /// </summary>
        private void FillDesignVaults()
        {
            var selectedPath = SelectedDesignVault?.FullPath;
            DesignVaults.Clear();
            foreach (var providerType in allProviderTypes.Distinct())
            {
                if (!vcsPreferences.GetProviderEnabled(providerType))
                    continue;
                var provider = vcsProviderManager.GetProviderByType(providerType);
                if (provider == null)
                    continue;
                for (var i = 0; i < provider.RegisteredDesignVaultCount(); i++)
                {
                    var vault = provider.GetRegisteredDesignVault(i);
                    if (vault != null && HasAccessToVault(vault))
                        DesignVaults.Add(new RepositoryInfo(vault));
                }
            }

            SelectedDesignVault = DesignVaults.FirstOrDefault(v => string.Equals(v.FullPath, selectedPath, StringComparison.OrdinalIgnoreCase))
                                  ?? DesignVaults.FirstOrDefault();
            OnPropertyChanged(nameof(IsAnyVaultPresents));
            OnPropertyChanged(nameof(IsAnyExternalVaultPresents));
        }
    }

    /// <summary>Hands a project that goes to a managed vault to the host's make-available-online dialog.</summary>
    internal static class ImportToVcsHelper
    {
        public static void MakeAvailableOnline(string projectName, string projectFullPath)
        {
            DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:MakeAvailableOnline",
                $"ObjectKind=Project|FileName={projectFullPath}|Name={projectName}");
        }
    }
}
