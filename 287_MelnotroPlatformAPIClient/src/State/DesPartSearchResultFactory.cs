using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Transport;
using Melnotro.PlatformAPIClient;
using Melnotro.PlatformAPIClient.State;

namespace Melnotro.PlatformAPIClient.State
{
    [GeneratedCode("StrawberryShake", "13.8.1.0")]
    public class DesPartSearchResultFactory
        : global::StrawberryShake.IOperationResultDataFactory<
            global::Melnotro.PlatformAPIClient.DesPartSearchResult>
    {
        public DesPartSearchResultFactory()
        {
        }

        global::System.Type global::StrawberryShake
            .IOperationResultDataFactory.ResultType => typeof(IDesPartSearchResult);

        public global::Melnotro.PlatformAPIClient.DesPartSearchResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = null)
        {
            if (dataInfo is global::Melnotro.PlatformAPIClient.State.DesPartSearchResultInfo typedDataInfo)
            {
                return new global::Melnotro.PlatformAPIClient.DesPartSearchResult(
                    MapIDesPartSearch_DesPartSearch(typedDataInfo.DesPartSearch)
                    );
            }

            throw new global::System.ArgumentException("DesPartSearchResultInfo expected.");
        }

        private global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch?
            MapIDesPartSearch_DesPartSearch(global::Melnotro.PlatformAPIClient.State.DesPartSearchConnectionData? data)
        {
            if (data is null)
            {
                return null;
            }

            global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch? entity = null;

            if (data?.__typename.Equals(
                "DesPartSearchConnection", global::System.StringComparison.Ordinal)
                == true)
            {
                global::System.Collections.Generic.IReadOnlyList<
                    global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes>? nodes = MapIDesPartSearch_DesPartSearch_NodesNonNullableArray(
                    data.Nodes);
                var pageInfo = MapNonNullableIDesPartSearch_DesPartSearch_PageInfo(
                    data.PageInfo
                    ?? throw new global::System.ArgumentNullException());
                var totalCount = data.TotalCount;
                if (!totalCount.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                entity = new global::Melnotro.PlatformAPIClient.DesPartSearch_DesPartSearch_DesPartSearchConnection(
                    nodes,
                    pageInfo,
                    totalCount.GetValueOrDefault());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        private global::System.Collections.Generic.IReadOnlyList<
            global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes>? MapIDesPartSearch_DesPartSearch_NodesNonNullableArray(
            global::System.Collections.Generic.IReadOnlyList<
                global::Melnotro.PlatformAPIClient.State.DesPartData>? list)
        {
            if (list is null)
            {
                return null;
            }
            else
            {
                var items = new global::System.Collections.Generic.List<
                    global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes>();
                foreach (global::Melnotro.PlatformAPIClient.State.DesPartData local in list)
                {
                    items.Add(MapNonNullableIDesPartSearch_DesPartSearch_Nodes(local));
                }
                return items;
            }
        }

        private global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes
            MapNonNullableIDesPartSearch_DesPartSearch_Nodes(
            global::Melnotro.PlatformAPIClient.State.DesPartData data)
        {
            global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes? entity = null;

            if (data.__typename.Equals("DesPart", global::System.StringComparison.Ordinal))
            {
                entity =
                    new global::Melnotro.PlatformAPIClient.DesPartSearch_DesPartSearch_Nodes_DesPart(
                        MapIDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart(data.LocalSupplyPart),
                        MapIDesPartSearch_DesPartSearch_Nodes_CustomPart(data.CustomPart),
                        data.Mpn ?? throw new global::System.ArgumentNullException(),
                        data.ManufacturerName ?? throw new global::System.ArgumentNullException(),
                        data.Description ?? throw new global::System.ArgumentNullException(),
                        data.Id ?? throw new global::System.ArgumentNullException(),
                        data.ImageUrl);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        private global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart?
            MapIDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart(
            global::Melnotro.PlatformAPIClient.State.DesPartProviderPartData? data)
        {
            if (data is null)
            {
                return null;
            }

            global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart? entity = null;

            if (data?.__typename.Equals(
                "DesPartProviderPart", global::System.StringComparison.Ordinal)
                == true)
            {
                entity =
                    new global::Melnotro.PlatformAPIClient.DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_DesPartProviderPart(
                        data.ProviderId ?? throw new global::System.ArgumentNullException(),
                        MapNonNullableIDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_SellersNonNullableArray(
                            data.Sellers
                            ?? throw new global::System.ArgumentNullException()),
                        MapNonNullableIDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Manufacturer(
                            data.Manufacturer
                            ?? throw new global::System.ArgumentNullException()),
                        data.Mpn ?? throw new global::System.ArgumentNullException(),
                        MapIDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Category(
                            data.Category));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        private global::System.Collections.Generic.IReadOnlyList<
            global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers>
            MapNonNullableIDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_SellersNonNullableArray(
            global::System.Collections.Generic.IReadOnlyList<
                global::Melnotro.PlatformAPIClient.State.DesPartSellerWithOffersData> list)
        {
            if (list is null)
            {
                throw new global::System.ArgumentNullException();
            }
            else
            {
                var items = new global::System.Collections.Generic.List<
                    global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers>();
                foreach (global::Melnotro.PlatformAPIClient.State.DesPartSellerWithOffersData? local in list)
                {
                    items.Add(MapNonNullableIDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers(local));
                }
                return items;
            }
        }

        private global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers
            MapNonNullableIDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers(
            global::Melnotro.PlatformAPIClient.State.DesPartSellerWithOffersData data)
        {
            global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers? entity =
                null;

            if (data.__typename.Equals(
                "DesPartSellerWithOffers", global::System.StringComparison.Ordinal))
            {
                entity =
                    new global::Melnotro.PlatformAPIClient.DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_DesPartSellerWithOffers(
                        MapNonNullableIDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Company(
                            data.Company
                            ?? throw new global::System.ArgumentNullException()),
                        MapNonNullableIDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_OffersNonNullableArray(
                            data.Offers
                            ?? throw new global::System.ArgumentNullException()));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        private global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Company
            MapNonNullableIDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Company(
            global::Melnotro.PlatformAPIClient.State.DesPartCompanyData data)
        {
            global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Company? entity =
                null;

            if (data.__typename.Equals(
                "DesPartCompany", global::System.StringComparison.Ordinal))
            {
                entity =
                    new global::Melnotro.PlatformAPIClient.DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Company_DesPartCompany(
                        data.CompanyId ?? throw new global::System.ArgumentNullException(),
                        data.Name ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        private global::System.Collections.Generic.IReadOnlyList<
            global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers>
            MapNonNullableIDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_OffersNonNullableArray(
            global::System.Collections.Generic.IReadOnlyList<
                global::Melnotro.PlatformAPIClient.State.DesPartCompanyOfferData> list)
        {
            if (list is null)
            {
                throw new global::System.ArgumentNullException();
            }
            else
            {
                var items = new global::System.Collections.Generic.List<
                    global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers>();
                foreach (global::Melnotro.PlatformAPIClient.State.DesPartCompanyOfferData? local in list)
                {
                    items.Add(
                        MapNonNullableIDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers(
                            local));
                }
                return items;
            }
        }

        private global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers
            MapNonNullableIDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers(
            global::Melnotro.PlatformAPIClient.State.DesPartCompanyOfferData data)
        {
            global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers? entity =
                null;

            if (data.__typename.Equals(
                "DesPartCompanyOffer", global::System.StringComparison.Ordinal))
            {
                entity =
                    new global::Melnotro.PlatformAPIClient.DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers_DesPartCompanyOffer(
                        data.EligibleRegion,
                        data.FactoryLeadDays,
                        data.InventoryLevel,
                        data.Moq,
                        data.OfferId ?? throw new global::System.ArgumentNullException(),
                        data.OrderMultiple,
                        data.Packaging,
                        data.Sku ?? throw new global::System.ArgumentNullException(),
                        data.Updated,
                        data.ClickUrl,
                        MapNonNullableIDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers_PricesNonNullableArray(
                            data.Prices
                            ?? throw new global::System.ArgumentNullException()));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        private global::System.Collections.Generic.IReadOnlyList<
            global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers_Prices>
            MapNonNullableIDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers_PricesNonNullableArray(
            global::System.Collections.Generic.IReadOnlyList<
                global::Melnotro.PlatformAPIClient.State.DesPartPricePointData> list)
        {
            if (list is null)
            {
                throw new global::System.ArgumentNullException();
            }
            else
            {
                var items = new global::System.Collections.Generic.List<
                    global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers_Prices>();
                foreach (global::Melnotro.PlatformAPIClient.State.DesPartPricePointData? local in list)
                {
                    items.Add(
                        MapNonNullableIDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers_Prices(
                            local));
                }
                return items;
            }
        }

        private global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers_Prices
            MapNonNullableIDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers_Prices(
            global::Melnotro.PlatformAPIClient.State.DesPartPricePointData data)
        {
            global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers_Prices? entity =
                null;

            if (data.__typename.Equals(
                "DesPartPricePoint", global::System.StringComparison.Ordinal))
            {
                var currency = data.Currency;
                if (currency is null)
                {
                    throw new global::System.ArgumentNullException();
                }
                var price = data.Price;
                if (!price.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                var quantity = data.Quantity;
                if (!quantity.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                entity =
                    new global::Melnotro.PlatformAPIClient.DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers_Prices_DesPartPricePoint(
                        currency,
                        price.GetValueOrDefault(),
                        quantity.GetValueOrDefault());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        private global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Manufacturer
            MapNonNullableIDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Manufacturer(
            global::Melnotro.PlatformAPIClient.State.DesPartCompanyData data)
        {
            global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Manufacturer? entity =
                null;

            if (data.__typename.Equals(
                "DesPartCompany", global::System.StringComparison.Ordinal))
            {
                entity =
                    new global::Melnotro.PlatformAPIClient.DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Manufacturer_DesPartCompany(
                        data.CompanyId ?? throw new global::System.ArgumentNullException(),
                        data.Name ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        private global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Category?
            MapIDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Category(
            global::Melnotro.PlatformAPIClient.State.DesPartCategoryData? data)
        {
            if (data is null)
            {
                return null;
            }

            global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Category? entity =
                null;

            if (data?.__typename.Equals(
                "DesPartCategory", global::System.StringComparison.Ordinal)
                == true)
            {
                entity =
                    new global::Melnotro.PlatformAPIClient.DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Category_DesPartCategory(
                        data.CategoryId ?? throw new global::System.ArgumentNullException(),
                        data.Name ?? throw new global::System.ArgumentNullException(),
                        data.ParentCategoryId ?? throw new global::System.ArgumentNullException(),
                        data.Path ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        private global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart?
            MapIDesPartSearch_DesPartSearch_Nodes_CustomPart(
            global::Melnotro.PlatformAPIClient.State.DesPartProviderPartData? data)
        {
            if (data is null)
            {
                return null;
            }

            global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart? entity = null;

            if (data?.__typename.Equals(
                "DesPartProviderPart", global::System.StringComparison.Ordinal)
                == true)
            {
                entity =
                    new global::Melnotro.PlatformAPIClient.DesPartSearch_DesPartSearch_Nodes_CustomPart_DesPartProviderPart(
                        data.ProviderId ?? throw new global::System.ArgumentNullException(),
                        MapNonNullableIDesPartSearch_DesPartSearch_Nodes_CustomPart_Manufacturer(
                            data.Manufacturer
                            ?? throw new global::System.ArgumentNullException()),
                        data.Mpn ?? throw new global::System.ArgumentNullException(),
                        MapNonNullableIDesPartSearch_DesPartSearch_Nodes_CustomPart_SellersNonNullableArray(
                            data.Sellers
                            ?? throw new global::System.ArgumentNullException()),
                        MapIDesPartSearch_DesPartSearch_Nodes_CustomPart_Category(
                            data.Category));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        private global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Manufacturer
            MapNonNullableIDesPartSearch_DesPartSearch_Nodes_CustomPart_Manufacturer(
            global::Melnotro.PlatformAPIClient.State.DesPartCompanyData data)
        {
            global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Manufacturer? entity =
                null;

            if (data.__typename.Equals(
                "DesPartCompany", global::System.StringComparison.Ordinal))
            {
                entity =
                    new global::Melnotro.PlatformAPIClient.DesPartSearch_DesPartSearch_Nodes_CustomPart_Manufacturer_DesPartCompany(
                        data.CompanyId ?? throw new global::System.ArgumentNullException(),
                        data.Name ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        private global::System.Collections.Generic.IReadOnlyList<
            global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers>
            MapNonNullableIDesPartSearch_DesPartSearch_Nodes_CustomPart_SellersNonNullableArray(
            global::System.Collections.Generic.IReadOnlyList<
                global::Melnotro.PlatformAPIClient.State.DesPartSellerWithOffersData> list)
        {
            if (list is null)
            {
                throw new global::System.ArgumentNullException();
            }
            else
            {
                var items = new global::System.Collections.Generic.List<
                    global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers>();
                foreach (global::Melnotro.PlatformAPIClient.State.DesPartSellerWithOffersData? local in list)
                {
                    items.Add(MapNonNullableIDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers(local));
                }
                return items;
            }
        }

        private global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers
            MapNonNullableIDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers(
            global::Melnotro.PlatformAPIClient.State.DesPartSellerWithOffersData data)
        {
            global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers? entity =
                null;

            if (data.__typename.Equals(
                "DesPartSellerWithOffers", global::System.StringComparison.Ordinal))
            {
                entity =
                    new global::Melnotro.PlatformAPIClient.DesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_DesPartSellerWithOffers(
                        MapNonNullableIDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Company(
                            data.Company
                            ?? throw new global::System.ArgumentNullException()),
                        MapIDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_CustomPartSource(
                            data.CustomPartSource),
                        MapNonNullableIDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_OffersNonNullableArray(
                            data.Offers
                            ?? throw new global::System.ArgumentNullException()));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        private global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Company
            MapNonNullableIDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Company(
            global::Melnotro.PlatformAPIClient.State.DesPartCompanyData data)
        {
            global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Company? entity =
                null;

            if (data.__typename.Equals(
                "DesPartCompany", global::System.StringComparison.Ordinal))
            {
                entity =
                    new global::Melnotro.PlatformAPIClient.DesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Company_DesPartCompany(
                        data.CompanyId ?? throw new global::System.ArgumentNullException(),
                        data.Name ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        private global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_CustomPartSource?
            MapIDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_CustomPartSource(
            global::Melnotro.PlatformAPIClient.State.DesPartSourceData? data)
        {
            if (data is null)
            {
                return null;
            }

            global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_CustomPartSource? entity =
                null;

            if (data?.__typename.Equals(
                "DesPartSource", global::System.StringComparison.Ordinal)
                == true)
            {
                entity =
                    new global::Melnotro.PlatformAPIClient.DesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_CustomPartSource_DesPartSource(
                        data.Name ?? throw new global::System.ArgumentNullException(),
                        data.PartSourceGuid ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        private global::System.Collections.Generic.IReadOnlyList<
            global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers>
            MapNonNullableIDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_OffersNonNullableArray(
            global::System.Collections.Generic.IReadOnlyList<
                global::Melnotro.PlatformAPIClient.State.DesPartCompanyOfferData> list)
        {
            if (list is null)
            {
                throw new global::System.ArgumentNullException();
            }
            else
            {
                var items = new global::System.Collections.Generic.List<
                    global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers>();
                foreach (global::Melnotro.PlatformAPIClient.State.DesPartCompanyOfferData? local in list)
                {
                    items.Add(
                        MapNonNullableIDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers(local));
                }
                return items;
            }
        }

        private global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers
            MapNonNullableIDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers(
            global::Melnotro.PlatformAPIClient.State.DesPartCompanyOfferData data)
        {
            global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers? entity =
                null;

            if (data.__typename.Equals(
                "DesPartCompanyOffer", global::System.StringComparison.Ordinal))
            {
                entity =
                    new global::Melnotro.PlatformAPIClient.DesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers_DesPartCompanyOffer(
                        data.EligibleRegion,
                        data.FactoryLeadDays,
                        data.InventoryLevel,
                        data.Moq,
                        data.OfferId ?? throw new global::System.ArgumentNullException(),
                        data.OrderMultiple,
                        data.Packaging,
                        data.Sku ?? throw new global::System.ArgumentNullException(),
                        data.Updated,
                        data.ClickUrl,
                        MapNonNullableIDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers_PricesNonNullableArray(
                            data.Prices
                            ?? throw new global::System.ArgumentNullException()));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        private global::System.Collections.Generic.IReadOnlyList<
            global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers_Prices>
            MapNonNullableIDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers_PricesNonNullableArray(
            global::System.Collections.Generic.IReadOnlyList<
                global::Melnotro.PlatformAPIClient.State.DesPartPricePointData> list)
        {
            if (list is null)
            {
                throw new global::System.ArgumentNullException();
            }
            else
            {
                var items = new global::System.Collections.Generic.List<
                    global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers_Prices>();
                foreach (global::Melnotro.PlatformAPIClient.State.DesPartPricePointData? local in list)
                {
                    items.Add(
                        MapNonNullableIDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers_Prices(
                            local));
                }
                return items;
            }
        }

        private global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers_Prices
            MapNonNullableIDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers_Prices(
            global::Melnotro.PlatformAPIClient.State.DesPartPricePointData data)
        {
            global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers_Prices? entity =
                null;

            if (data.__typename.Equals(
                "DesPartPricePoint", global::System.StringComparison.Ordinal))
            {
                var currency = data.Currency;
                if (currency is null)
                {
                    throw new global::System.ArgumentNullException();
                }
                var price = data.Price;
                if (!price.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                var quantity = data.Quantity;
                if (!quantity.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                entity =
                    new global::Melnotro.PlatformAPIClient.DesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers_Prices_DesPartPricePoint(
                        currency,
                        price.GetValueOrDefault(),
                        quantity.GetValueOrDefault());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        private global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Category?
            MapIDesPartSearch_DesPartSearch_Nodes_CustomPart_Category(
            global::Melnotro.PlatformAPIClient.State.DesPartCategoryData? data)
        {
            if (data is null)
            {
                return null;
            }

            global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Category? entity =
                null;

            if (data?.__typename.Equals(
                "DesPartCategory", global::System.StringComparison.Ordinal)
                == true)
            {
                entity =
                    new global::Melnotro.PlatformAPIClient.DesPartSearch_DesPartSearch_Nodes_CustomPart_Category_DesPartCategory(
                        data.CategoryId ?? throw new global::System.ArgumentNullException(),
                        data.Name ?? throw new global::System.ArgumentNullException(),
                        data.ParentCategoryId ?? throw new global::System.ArgumentNullException(),
                        data.Path ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        private global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_PageInfo
            MapNonNullableIDesPartSearch_DesPartSearch_PageInfo(
            global::Melnotro.PlatformAPIClient.State.PageInfoData data)
        {
            global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_PageInfo? entity = null;

            if (data.__typename.Equals("PageInfo", global::System.StringComparison.Ordinal))
            {
                var endCursor = data.EndCursor;
                var hasNextPage = data.HasNextPage;
                if (!hasNextPage.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                var hasPreviousPage = data.HasPreviousPage;
                if (!hasPreviousPage.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                var startCursor = data.StartCursor;
                entity =
                    new global::Melnotro.PlatformAPIClient.DesPartSearch_DesPartSearch_PageInfo_PageInfo(
                        endCursor,
                        hasNextPage.GetValueOrDefault(),
                        hasPreviousPage.GetValueOrDefault(),
                        startCursor);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        object? global::StrawberryShake
            .IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot)
        => Create(dataInfo, snapshot);
    }
}
