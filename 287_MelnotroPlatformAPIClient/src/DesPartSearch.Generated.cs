// The DesPartSearch operation's result types that the generated files name and hold nowhere (written
// from their callers: the result data factory, the result classes and the operation's interfaces).
namespace Melnotro.PlatformAPIClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class DesPartSearch_DesPartSearch_PageInfo_PageInfo : IDesPartSearch_DesPartSearch_PageInfo
    {
        /// <summary>
        /// Takes plain bools where PageInfoData holds bool?, so each flag needs a value by the time
        /// this object is built.
        /// </summary>
        public DesPartSearch_DesPartSearch_PageInfo_PageInfo(string endCursor, bool hasNextPage, bool hasPreviousPage, string startCursor)
        {
            // Plain assignment: no value is checked, trimmed or defaulted, and a null cursor stays
            // null.
            EndCursor = endCursor;
            HasNextPage = hasNextPage;
            HasPreviousPage = hasPreviousPage;
            StartCursor = startCursor;
        }

        /// <summary>
        /// Cursors are kept exactly as the answer sent them; nothing here parses or validates them.
        /// </summary>
        public string EndCursor { get; }
        public bool HasNextPage { get; }
        public bool HasPreviousPage { get; }
        public string StartCursor { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Company_DesPartCompany : IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Company
    {
        /// <summary>
        /// Sellers and manufacturers both come from the DesPartCompanyData entity, but each place
        /// in the result (local supply or custom part, seller or manufacturer) gets its own class.
        /// Each class implements only its own interface.
        /// </summary>
        public DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Company_DesPartCompany(string companyId, string name)
        {
            CompanyId = companyId;
            Name = name;
        }

        /// <summary>
        /// Only the company id and name are kept; the entity's __typename is not copied into the
        /// result.
        /// </summary>
        public string CompanyId { get; }
        public string Name { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Manufacturer_DesPartCompany : IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Manufacturer
    {
        /// <summary>
        /// Same two fields as the seller company, typed for the manufacturer field of a local
        /// supply part.
        /// </summary>
        public DesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Manufacturer_DesPartCompany(string companyId, string name)
        {
            CompanyId = companyId;
            Name = name;
        }

        public string CompanyId { get; }
        public string Name { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class DesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Company_DesPartCompany : IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Company
    {
        /// <summary>
        /// Seller company of a custom part, the counterpart of the local supply part's seller
        /// class.
        /// </summary>
        public DesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Company_DesPartCompany(string companyId, string name)
        {
            CompanyId = companyId;
            Name = name;
        }

        public string CompanyId { get; }
        public string Name { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class DesPartSearch_DesPartSearch_Nodes_CustomPart_Manufacturer_DesPartCompany : IDesPartSearch_DesPartSearch_Nodes_CustomPart_Manufacturer
    {
        /// <summary>
        /// Manufacturer of a custom part, the counterpart of the local supply part's manufacturer
        /// class.
        /// </summary>
        public DesPartSearch_DesPartSearch_Nodes_CustomPart_Manufacturer_DesPartCompany(string companyId, string name)
        {
            CompanyId = companyId;
            Name = name;
        }

        public string CompanyId { get; }
        public string Name { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class DesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_CustomPartSource_DesPartSource : IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_CustomPartSource
    {
        /// <summary>
        /// The custom part source that a custom part's seller refers to, taken from
        /// DesPartSourceData's name and guid without its __typename.
        /// </summary>
        public DesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_CustomPartSource_DesPartSource(string name, string partSourceGuid)
        {
            Name = name;
            PartSourceGuid = partSourceGuid;
        }

        public string Name { get; }
        /// <summary>
        /// The guid stays a string here; it is neither parsed nor compared.
        /// </summary>
        public string PartSourceGuid { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class DesPartSearchResult : IDesPartSearchResult
    {
        /// <summary>
        /// Root of the search result; callers reach the connection, its nodes and its page info
        /// through DesPartSearch.
        /// </summary>
        public DesPartSearchResult(IDesPartSearch_DesPartSearch desPartSearch)
        {
            DesPartSearch = desPartSearch;
        }

        /// <summary>
        /// Typed as the interface, so any connection class that implements it can stand here; the
        /// constructor accepts null without a check.
        /// </summary>
        public IDesPartSearch_DesPartSearch DesPartSearch { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial interface IDesPartSearch_DesPartSearch_DesPartSearchConnection : IDesPartSearch_DesPartSearch
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial interface IDesPartSearch_DesPartSearch_Nodes_CustomPart_Category_DesPartCategory : IDesPartSearch_DesPartSearch_Nodes_CustomPart_Category
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial interface IDesPartSearch_DesPartSearch_Nodes_CustomPart_DesPartProviderPart : IDesPartSearch_DesPartSearch_Nodes_CustomPart
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial interface IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_DesPartSellerWithOffers : IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial interface IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers_DesPartCompanyOffer : IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial interface IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers_Prices_DesPartPricePoint : IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers_Prices
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial interface IDesPartSearch_DesPartSearch_Nodes_DesPart : IDesPartSearch_DesPartSearch_Nodes
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial interface IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Category_DesPartCategory : IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Category
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial interface IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_DesPartProviderPart : IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial interface IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_DesPartSellerWithOffers : IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial interface IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers_DesPartCompanyOffer : IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial interface IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers_Prices_DesPartPricePoint : IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers_Prices
    {
    }
}
