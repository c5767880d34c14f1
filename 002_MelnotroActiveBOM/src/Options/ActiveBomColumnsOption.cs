/*
 * Supplies display names, reverse name lookups, provider names, icons and tooltips for BOM grid
 * columns by querying the manager's catalog, and falls back to the base column option when the
 * catalog has no answer. GetDisplayName and GetParameterNameByDisplayName are a pair: the first
 * maps a parameter name to its alias, and the second maps an alias back to the parameter name.
 * GetExtraDetails builds its tooltip from GetProviderName.
 */
using Melnotro.ActiveBOM.Catalog;
using Melnotro.BOM.Options;
using System;

namespace Melnotro.ActiveBOM.Options
{
    public class ActiveBomColumnsOption : ColumnsOption
    {
        public ActiveBomColumnsOption(ActiveBOM.IActiveBomManager manager) : base(manager)
        {
        }

        private ActiveBOM.IActiveBomManager Manager
        {
            get { return (ActiveBOM.IActiveBomManager)base.Manager; }
        }

        public override string GetDisplayName(string name)
        {
            var displayName = string.Empty;

            var partExtraDataProvider = Manager?.Catalog.PartExtraDataProvider;
            // Aliases are looked up only for names found in the provider's parameter definitions.
            // The NameAlias from the alias info takes priority over the plain alias.
            if (partExtraDataProvider?.ParameterDefinitions.Find(name, true) != null)
            {
                displayName = partExtraDataProvider.GetParameterAliasInfo(name)?.NameAlias ?? partExtraDataProvider.GetParameterAlias(name);
            }

            // A null or empty alias, including the case where the name is not a defined parameter,
            // gives the base display name.
            return string.IsNullOrEmpty(displayName) ? base.GetDisplayName(name) : displayName;
        }

        protected override string GetParameterNameByDisplayName(string displayName)
        {
            var name = Manager?.Catalog.PartExtraDataProvider.FindAliasInfoByAliasName(displayName)?.IdAlias;
            // An alias with no matching IdAlias falls back to the base lookup.
            return string.IsNullOrEmpty(name) ? base.GetParameterNameByDisplayName(displayName) : name;
        }

        public override string GetProviderName(string name)
        {
            return Manager?.Catalog.GetAdditionalParameterData(name)?.ProviderName;
        }

        public override Uri GetColumnIconSource(string name)
        {
            return Manager?.Catalog.GetAdditionalParameterData(name)?.IconSourceUri;
        }

        public override string GetExtraDetails(string name)
        {
            var source = GetProviderName(name);
            // With no provider there is no tooltip. Otherwise the provider name fills the resource
            // format string.
            return string.IsNullOrEmpty(source)
                 ? null
                 : string.Format(global::Melnotro.ActiveBOM.Properties.Resources.ColumnTooltipRetrieveDataFromProviderFormat, source);
        }
    }
}
