// The licence service's list types (in no file; written from the generated client's and message
// types' fields): each a list of its items, named as the service names it.
namespace tempuri.org {

    /// <summary>
    /// Each class here is a List&lt;T&gt; that the data contract serializer reads and writes as a
    /// collection. Name is the contract name the service's messages must carry, Namespace is the
    /// same for every list, and ItemName names each element, so changing any of them breaks the
    /// match with the service.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="MorfikListOfExchangeRateN9IXULyb", Namespace="http://tempuri.org/", ItemName="ExchangeRate")]
    public class MorfikListOfExchangeRateN9IXULyb : System.Collections.Generic.List<ExchangeRate> {
    }

    /// <summary>
    /// Because it is a plain List, order is kept as received, duplicates and null entries are
    /// allowed, and an empty list is still a valid collection.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="MorfikListOfLIC_GroupLicenseAssignmentN9IXULyb", Namespace="http://tempuri.org/", ItemName="LIC_GroupLicenseAssignment")]
    public class MorfikListOfLIC_GroupLicenseAssignmentN9IXULyb : System.Collections.Generic.List<LIC_GroupLicenseAssignment> {
    }

    /// <summary>
    /// Elements are read and written under LIC_GroupLicenseAssignmentUsage; an element under any
    /// other name does not belong to this collection.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="MorfikListOfLIC_GroupLicenseAssignmentUsageN9IXULyb", Namespace="http://tempuri.org/", ItemName="LIC_GroupLicenseAssignmentUsage")]
    public class MorfikListOfLIC_GroupLicenseAssignmentUsageN9IXULyb : System.Collections.Generic.List<LIC_GroupLicenseAssignmentUsage> {
    }

    /// <summary>
    /// Holds LIC_LeasedLicense items in the order the service sent them.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="MorfikListOfLIC_LeasedLicenseN9IXULyb", Namespace="http://tempuri.org/", ItemName="LIC_LeasedLicense")]
    public class MorfikListOfLIC_LeasedLicenseN9IXULyb : System.Collections.Generic.List<LIC_LeasedLicense> {
    }

    /// <summary>
    /// Only Name and ItemName set this contract apart from the other lists, so they are what must
    /// stay in step with the service.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="MorfikListOfLIC_LicenseGeographicScopeN9IXULyb", Namespace="http://tempuri.org/", ItemName="LIC_LicenseGeographicScope")]
    public class MorfikListOfLIC_LicenseGeographicScopeN9IXULyb : System.Collections.Generic.List<LIC_LicenseGeographicScope> {
    }

    /// <summary>
    /// A list of LIC_LicenseKind items, named LIC_LicenseKind on the wire.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="MorfikListOfLIC_LicenseKindN9IXULyb", Namespace="http://tempuri.org/", ItemName="LIC_LicenseKind")]
    public class MorfikListOfLIC_LicenseKindN9IXULyb : System.Collections.Generic.List<LIC_LicenseKind> {
    }

    /// <summary>
    /// Elements keep the order of the message, so an index into this list is an index into the
    /// service's sequence.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="MorfikListOfLIC_LicenseLeaseCertificateN9IXULyb", Namespace="http://tempuri.org/", ItemName="LIC_LicenseLeaseCertificate")]
    public class MorfikListOfLIC_LicenseLeaseCertificateN9IXULyb : System.Collections.Generic.List<LIC_LicenseLeaseCertificate> {
    }

    /// <summary>
    /// The item type is the LIC_License of this namespace, not a type from another assembly.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="MorfikListOfLIC_LicenseN9IXULyb", Namespace="http://tempuri.org/", ItemName="LIC_License")]
    public class MorfikListOfLIC_LicenseN9IXULyb : System.Collections.Generic.List<LIC_License> {
    }

    /// <summary>
    /// A list of LIC_LicenseUsage items, each element named LIC_LicenseUsage.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="MorfikListOfLIC_LicenseUsageN9IXULyb", Namespace="http://tempuri.org/", ItemName="LIC_LicenseUsage")]
    public class MorfikListOfLIC_LicenseUsageN9IXULyb : System.Collections.Generic.List<LIC_LicenseUsage> {
    }

    /// <summary>
    /// Unlike most lists here, its items are the LicenseManager.Contracts.Data type, reached
    /// through global:: so the name resolves from the root namespace, and its contract name has a
    /// different ending that must match the service exactly.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="MorfikListOfLIC_PermissionSetMaplyhNaBZO", Namespace="http://tempuri.org/", ItemName="LIC_PermissionSetMap")]
    public class MorfikListOfLIC_PermissionSetMaplyhNaBZO : System.Collections.Generic.List<global::LicenseManager.Contracts.Data.LIC_PermissionSetMap> {
    }

    /// <summary>
    /// Holds LIC_PermissionSet items; the set maps in the list above are a separate contract.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="MorfikListOfLIC_PermissionSetN9IXULyb", Namespace="http://tempuri.org/", ItemName="LIC_PermissionSet")]
    public class MorfikListOfLIC_PermissionSetN9IXULyb : System.Collections.Generic.List<LIC_PermissionSet> {
    }

    /// <summary>
    /// A list of LIC_ProductLine items, in message order.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="MorfikListOfLIC_ProductLineN9IXULyb", Namespace="http://tempuri.org/", ItemName="LIC_ProductLine")]
    public class MorfikListOfLIC_ProductLineN9IXULyb : System.Collections.Generic.List<LIC_ProductLine> {
    }

    /// <summary>
    /// Holds LIC_ProductMap items, each element named LIC_ProductMap.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="MorfikListOfLIC_ProductMapN9IXULyb", Namespace="http://tempuri.org/", ItemName="LIC_ProductMap")]
    public class MorfikListOfLIC_ProductMapN9IXULyb : System.Collections.Generic.List<LIC_ProductMap> {
    }

    /// <summary>
    /// A list of LIC_Product items; an empty product list still serializes as an empty collection
    /// element.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="MorfikListOfLIC_ProductN9IXULyb", Namespace="http://tempuri.org/", ItemName="LIC_Product")]
    public class MorfikListOfLIC_ProductN9IXULyb : System.Collections.Generic.List<LIC_Product> {
    }

    /// <summary>
    /// Its items are the PrtAccount type from LicenseManager.Contracts.Data, so that type's own
    /// contract decides how each account is written.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="MorfikListOfPrtAccountlyhNaBZO", Namespace="http://tempuri.org/", ItemName="PrtAccount")]
    public class MorfikListOfPrtAccountlyhNaBZO : System.Collections.Generic.List<global::LicenseManager.Contracts.Data.PrtAccount> {
    }

    /// <summary>
    /// Contact groups use the type from this namespace, while the contact list below uses the
    /// LicenseManager.Contracts.Data type.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="MorfikListOfPrtContactGroupN9IXULyb", Namespace="http://tempuri.org/", ItemName="PrtContactGroup")]
    public class MorfikListOfPrtContactGroupN9IXULyb : System.Collections.Generic.List<PrtContactGroup> {
    }

    /// <summary>
    /// Items are LicenseManager.Contracts.Data.PrtContact, reached through global:: like the other
    /// lists of that namespace.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="MorfikListOfPrtContactlyhNaBZO", Namespace="http://tempuri.org/", ItemName="PrtContact")]
    public class MorfikListOfPrtContactlyhNaBZO : System.Collections.Generic.List<global::LicenseManager.Contracts.Data.PrtContact> {
    }

    /// <summary>
    /// Holds one Result_AddUpdate per element; the list adds no logic, so pairing each result with
    /// its request is left to the caller.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="MorfikListOfResult_AddUpdatelyhNaBZO", Namespace="http://tempuri.org/", ItemName="Result_AddUpdate")]
    public class MorfikListOfResult_AddUpdatelyhNaBZO : System.Collections.Generic.List<global::LicenseManager.Contracts.Data.Result_AddUpdate> {
    }

    /// <summary>
    /// A list of TLicenseObject items in the order the service sent them.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="MorfikListOfTLicenseObjectN9IXULyb", Namespace="http://tempuri.org/", ItemName="TLicenseObject")]
    public class MorfikListOfTLicenseObjectN9IXULyb : System.Collections.Generic.List<TLicenseObject> {
    }

    /// <summary>
    /// A list of TZuoraSubscription items, each element named TZuoraSubscription.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="MorfikListOfTZuoraSubscriptionN9IXULyb", Namespace="http://tempuri.org/", ItemName="TZuoraSubscription")]
    public class MorfikListOfTZuoraSubscriptionN9IXULyb : System.Collections.Generic.List<TZuoraSubscription> {
    }

    /// <summary>
    /// Strings go in elements named string in the tempuri.org namespace, because collection items
    /// take the collection's namespace.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="MorfikListOfstring", Namespace="http://tempuri.org/", ItemName="string")]
    public class MorfikListOfstring : System.Collections.Generic.List<string> {
    }

}
