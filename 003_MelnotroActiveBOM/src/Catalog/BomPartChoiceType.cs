using System.Runtime.Serialization;

namespace Melnotro.ActiveBOM.Catalog
{
    /// <summary>
    /// Only AutoPCL and AutoSchLinks count as automatic, and only Manual and ManualExisting count
    /// as manual.
    /// </summary>
    [DataContract]
    public enum BomPartChoiceType
    {
        [EnumMember(Value="UNDEFINED")]Undefined=0,
        [EnumMember(Value="MANUAL")]Manual=1,
        [EnumMember(Value="MANUAL_EXISTING")]ManualExisting=2,
        [EnumMember(Value="AUTO_PCL")]AutoPCL=3,
        [EnumMember(Value="AUTO_SCHLINKS")]AutoSchLinks=4,
        // The names the ActiveBOM (002) reads the types under: none, from the vault's part choice
        // list (automatic), from the supplier and manufacturer links.
        Invalid=Undefined,
        Vault=AutoPCL,
        Automatic=AutoPCL,
        Vendor=AutoSchLinks,
        // The ActiveBOM server's (004) names: entered by hand (kept from before: archived), from
        // the vault's part choice list, from the component's supplier links (standard).
        ManuallyEnteredPartChoice=Manual,
        ArchivedPartChoice=ManualExisting,
        VaultPartChoice=AutoPCL,
        StandardPartChoice=AutoSchLinks,
        ManualPrecedence=ManualExisting,
        Component=AutoSchLinks,
        ComponentPrecedence=AutoPCL
    }
}
