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
        [EnumMember(Value="AUTO_SCHLINKS")]AutoSchLinks=4
    }
}
