/*
 * Checks the supply-chain view helpers. Prices are formatted with a currency sign or code, and
 * zero or missing prices are invalid. Octopart click links are built only from enough identifiers,
 * and UTM parameters are appended with encoding. Lifecycle statuses map to attention levels, and a
 * part's provider lifecycles sum up to the riskiest one. A view model for extra parameters merges
 * provider results into the part's own list and removes them again on reset.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
using Melnotro.SupplyChain.Views;
using Melnotro.SupplyChain.Views.ViewModels;
using Xunit;

namespace Melnotro.Tests.SupplyChainViews
{
    /// <summary>
    /// Part 245's rules: prices shown with their currency sign, Octopart links (which identifiers
    /// suffice, Arrow's SKU, encoded values), the attention a lifecycle status gets, the status a
    /// part's provider lifecycles add up to, and a part's parameters as extra-data providers add
    /// and reset theirs.
    /// </summary>
    public class SupplyChainViewsTests
    {
        [Fact]
        public void PricesShowTheirCurrencySign()
        {
            // Dollars get a leading sign and two decimals. A euro price below a cent keeps its
            // extra digits, as 0.0125.
            Assert.Equal("$12.50", 12.5.FormatWithCurrencySign("USD"));
            Assert.Equal("€0.0125", 0.0125.FormatWithCurrencySign("EUR"));
            // A currency with no sign in these rules is written as the amount followed by its
            // code.
            Assert.Equal("3.50 JPY", new MoneyValue(3.5m, "JPY").Format());
            Assert.False(0d.IsValidPrice());
            Assert.False(((double?)null).IsValidPrice());
        }

        [Fact]
        public void OctopartLinksNeedEnoughIdentifiers()
        {
            // A part number alone is not enough for a link. The out value is then the empty
            // string, not null.
            Assert.False(OctopartApi.TryGetOctopartURL(out var none, mpn: "ABC123"));
            Assert.Equal(string.Empty, none);

            Assert.True(OctopartApi.TryGetOctopartURL(out var link, mpn: "ABC123", supplier: "Arrow", sku: "ABC123-ND X"));
            // Arrow's longer SKU gives way to the part number; values are URL-encoded.
            Assert.Equal("https://octopart-clicks.com/click/melnotro?mpn=ABC123&seller=Arrow&sku=ABC123&country=US&channel=Vault+Part+Catalog&", link);

            // The UTM parameters follow the existing query after an ampersand, and the space in
            // the content value is encoded as a plus sign.
            Assert.Equal("https://x.test/p?a=1&utm_source=melnotro_designer&utm_content=bom+row",
                OctopartApi.AddUtmParameters("https://x.test/p?a=1", OctopartApi.c_melnotro_designer, "bom row"));
        }

        [Fact]
        public void LifecycleStatusTakesTheHighestProviderRisk()
        {
            Assert.Equal(AttentionLevel.Good, ManufacturerLifecycleStatusId.Production.GetLifecycleAttentionLevel());
            Assert.Equal(AttentionLevel.Critical, ManufacturerLifecycleStatusId.EOL.GetLifecycleAttentionLevel());
            Assert.Equal(AttentionLevel.Neutral, ManufacturerLifecycleStatusId.New.GetLifecycleAttentionLevel());
            // The value "-1" with false is rated Critical.
            Assert.Equal(AttentionLevel.Critical, new AttentionedValue("-1", false).AttentionLevel);

            // The part's own status is Production, but the provider lifecycles decide the
            // attention level.
            var status = new LifecycleStatusViewModel(ManufacturerLifecycleStatusId.Production)
            {
                Lifecycles = new ObservableCollection<ProviderPartLifecycleInfo>
                {
                    new ProviderPartLifecycleInfo { ProviderName = "B", DisplayName = "Active", RiskLevel = LifecycleRiskLevel.NoRisk, SortOrder = 2 },
                    new ProviderPartLifecycleInfo { ProviderName = "A", DisplayName = "NRND", RiskLevel = LifecycleRiskLevel.Medium, SortOrder = 1 },
                },
            };

            // The Medium risk of provider A outranks B's NoRisk, so the result is Attention and
            // the short name is A's "NRND". The extended text lists each "provider - name" by
            // SortOrder, A first, one per line.
            Assert.Equal(AttentionLevel.Attention, status.Attention);
            Assert.Equal("NRND", status.ShortName);
            Assert.Equal("A - NRND" + Environment.NewLine + "B - Active", status.ExtendedText);
        }

        [Fact]
        public void ProviderParametersReplaceTheirOwnAndResetLeavesThePartsOwn()
        {
            // The part is given as "Yageo", "RC0603", while every result's key uses other letter
            // cases. The results are still applied, so the part key matches without regard to
            // case.
            var viewModel = new ExtraParametersViewModel("Yageo", "RC0603");
            viewModel.Parameters.Add(new Melnotro.SupplyChain.Views.ViewModels.PartExtraData.ParameterBaseViewModel("Tolerance", "1%"));

            PartExtraParameterValueResult Result(string id, string value) => new PartExtraParameterValueResult
            {
                Part = new ManufacturerPartKey("YAGEO", "rc0603"),
                ParameterMetadata = new PartExtraParameterMetadata { Id = id, Name = "Power" },
                Value = new PartExtraParameterValue { StringValue = value },
            };

            // Only ids in the list are applied. p2 is left out, and its "x" never appears among
            // the parameters.
            viewModel.ExtraData.ProcessExtraParameterResults(new[] { Result("p1", "0.1W"), Result("p2", "x") }, new List<string> { "p1" });
            // A second result for p1 replaces the earlier 0.1W value instead of adding a second
            // Power row.
            viewModel.ExtraData.ProcessExtraParameterResults(new[] { Result("p1", "0.125W") }, new List<string> { "p1" });
            Assert.Equal(new[] { "Tolerance=1%", "Power=0.125W" }, viewModel.Parameters.Select(p => p.Name + "=" + p.Value));

            // The reset removes every parameter the providers added and keeps the part's own
            // Tolerance.
            viewModel.OnPartExtraParametersReset(null, EventArgs.Empty);
            Assert.Equal(new[] { "Tolerance" }, viewModel.Parameters.Select(p => p.Name));
        }
    }
}
