// The licence service's data types that the generated client, its messages and lists name and no file
// holds: named as the service names them; nothing reads a member of them.
namespace tempuri.org {

    [System.Runtime.Serialization.DataContractAttribute(Name="ExchangeRate", Namespace="http://tempuri.org/")]
    public partial class ExchangeRate {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="LIC_GroupLicenseAssignmentUsage", Namespace="http://tempuri.org/")]
    public partial class LIC_GroupLicenseAssignmentUsage {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="LIC_LicenseGeographicScope", Namespace="http://tempuri.org/")]
    public partial class LIC_LicenseGeographicScope {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="LIC_ProductLine", Namespace="http://tempuri.org/")]
    public partial class LIC_ProductLine {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="LIC_ProductMap", Namespace="http://tempuri.org/")]
    public partial class LIC_ProductMap {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="LIC_Product", Namespace="http://tempuri.org/")]
    public partial class LIC_Product {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="PrtContactGroup", Namespace="http://tempuri.org/")]
    public partial class PrtContactGroup {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="TZuoraSubscription", Namespace="http://tempuri.org/")]
    public partial class TZuoraSubscription {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="TZuoraLicense", Namespace="http://tempuri.org/")]
    public partial class TZuoraLicense {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="EvaluationRequest", Namespace="http://tempuri.org/")]
    public partial class EvaluationRequest {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="CreateLicenseObjectResult", Namespace="http://tempuri.org/")]
    public partial class CreateLicenseObjectResult {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="CreateLicenseResult", Namespace="http://tempuri.org/")]
    public partial class CreateLicenseResult {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="CreateLicensesData", Namespace="http://tempuri.org/")]
    public partial class CreateLicensesData {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ResetPasswordResult", Namespace="http://tempuri.org/")]
    public partial class ResetPasswordResult {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ExtendEvaluationResult", Namespace="http://tempuri.org/")]
    public partial class ExtendEvaluationResult {
    }

    /// <summary>
    /// A list of CreateLicenseObjectResult that the data contract serializer reads and writes as a
    /// collection contract: the list is the element CreateLicenseObjectResultList in the tempuri
    /// namespace, and each entry is a child element named CreateLicenseObjectResult. Items whose
    /// element names differ from ItemName are not read into the list. It derives from List&lt;T&gt;
    /// and adds no members of its own, so an empty list is written as the list element with no
    /// children.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="CreateLicenseObjectResultList", Namespace="http://tempuri.org/", ItemName="CreateLicenseObjectResult")]
    public class CreateLicenseObjectResultList : System.Collections.Generic.List<CreateLicenseObjectResult> {
    }
}
