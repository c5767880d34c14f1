/*
 * Application-wide SVN preferences kept in a single lazily created instance, loaded from the
 * VersionControl options under section SVN. Extends the base ini load and save with the SvnVersion
 * key and creates SVNDesignVault entries. GetDesignVaultForURL picks the vault whose address a URL
 * belongs to.
 */
using DXP;
using System;

using Melnotro.Vcs.Common;
using Melnotro.Vcs.Common.Classes;


namespace Melnotro.Vcs.SVN.Unicode
{
    public class SVNPreferences : AbstractVcsPreferences
    {
        /// <summary>
        /// Created and loaded on the first GetInstance call, then shared by every caller.
        /// </summary>
        private static SVNPreferences svnPreferences;
        protected override IVcsDesignVault CreateDesignVault()
        {
            return new SVNDesignVault();
        }

        public static SVNPreferences GetInstance()
        {
            if (svnPreferences == null)
            {
                svnPreferences = new SVNPreferences();
                // Loading immediately means the first caller already sees the stored values.
                svnPreferences.LoadFromIni();
            }
            return svnPreferences;
        }

        /// <summary>
        /// Returns the first activated vault, in list order, whose address SVNUtil.StartsURL
        /// matches against the URL. Returns null for an empty URL or when nothing matches.
        /// </summary>
        public IVcsDesignVault GetDesignVaultForURL(string url)
        {
            if (!String.IsNullOrEmpty(url))
            {
                for (int count = this.DesignVaultCount(), i = 0; i < count; i++)
                {
                    var dv = this.DesignVault[i];
                    if (dv.GetActivated() && SVNUtil.StartsURL(dv.GetRepositoryAddress(), url))
                    {
                        return dv;
                    }
                }
            }
            return null;
        }

        public override void LoadFromIni_Options(IOptionsReader reader, string sectionName)
        {
            base.LoadFromIni_Options(reader, sectionName);
            // Defaults to 1.9 when the key is absent, as the options import does.
            this.SvnVersion = reader.ReadString(sectionName, "SVNVersion", "1.9");
        }

        public override void LoadFromIni()
        {
            var reader = IOptionsManagerHelper.GetOptionsReader(IClientHelper.GetOptionsManager(GlobalVars.Client), "VersionControl", String.Empty);
            base.LoadFromIni(reader, "SVN");
        }

        public override void SaveToIni_Options(IOptionsWriter writer, string sectionName)
        {
            base.SaveToIni_Options(writer, sectionName);
            writer.WriteString(sectionName, "SVNVersion", SvnVersion);
        }

        public override void SaveToIni()
        {
            var writer = IOptionsManagerHelper.GetOptionsWriter(IClientHelper.GetOptionsManager(GlobalVars.Client), "VersionControl");
            base.SaveToIni(writer, "SVN");
        }

        public string SvnVersion { get; set; }
    }
}
