using System.Collections.Generic;
using RT_ClientServerInterface;
using RT_VcsInterfaces;

namespace Melnotro.Vcs.Common.Classes
{
    /// <summary>
    /// The design vaults registered with a provider and the provider's options, kept in the host's
    /// options under the provider's section: "DesignVaultCount", then each vault's values under
    /// "DesignVault&lt;index&gt;.".
    /// </summary>
    public abstract class AbstractVcsPreferences
    {
        public List<IVcsDesignVault> DesignVault { get; } = new List<IVcsDesignVault>();

        protected abstract IVcsDesignVault CreateDesignVault();
        public abstract void LoadFromIni();
        public abstract void SaveToIni();

        public IVcsDesignVault AddDesignVault()
        {
            var designVault = CreateDesignVault();
            DesignVault.Add(designVault);
            return designVault;
        }

        public IVcsDesignVault GetDesignVault(int index) => DesignVault[index];
        public int DesignVaultCount() => DesignVault.Count;
        public void ClearDesignVaults() => DesignVault.Clear();

        public void LoadFromIni(IOptionsReader reader, string sectionName)
        {
            DesignVault.Clear();
            if (reader == null)
                return;

            LoadFromIni_Options(reader, sectionName);
            LoadFromIni_DesignVaults(reader, sectionName);
        }

        /// <summary>The design vaults kept in the section, added to those held.</summary>
        public void LoadFromIni_DesignVaults(IOptionsReader reader, string sectionName)
        {
            var count = reader.ReadInteger(sectionName, "DesignVaultCount", 0);
            for (var i = 0; i < count; i++)
            {
                var designVault = AddDesignVault();
                (designVault as AbstractVcsDesignVault)?.LoadFromIni(reader, sectionName, VaultPrefix(i));
            }
        }

        public void SaveToIni(IOptionsWriter writer, string sectionName)
        {
            if (writer == null)
                return;

            writer.EraseSection(sectionName);
            SaveToIni_Options(writer, sectionName);
            writer.WriteInteger(sectionName, "DesignVaultCount", DesignVault.Count);
            for (var i = 0; i < DesignVault.Count; i++)
            {
                (DesignVault[i] as AbstractVcsDesignVault)?.SaveToIni(writer, sectionName, VaultPrefix(i));
            }
        }

        /// <summary>The provider's own options beside its vaults (none in the base).</summary>
        public virtual void LoadFromIni_Options(IOptionsReader reader, string sectionName) { }
        public virtual void SaveToIni_Options(IOptionsWriter writer, string sectionName) { }

        private static string VaultPrefix(int index) => "DesignVault" + index + ".";
    }
}
