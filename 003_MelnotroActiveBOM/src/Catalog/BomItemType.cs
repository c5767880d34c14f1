using System.ComponentModel;
using System.Runtime.Serialization;


namespace Melnotro.ActiveBOM.Catalog
{
    /// <summary>
    /// The EnumMember values are the persisted names, and Description gives a separate display
    /// label, so each can change without the other.
    /// </summary>
    [DataContract]
	public enum BomItemType
	{
	    /// <summary>
	    /// Unknown is neither automatic nor a Manual_* type, yet IsManual on a catalog item reports
	    /// it as manual.
	    /// </summary>
	    Unknown = 0,
        [EnumMember(Value="Automatic-Vault")][Description("Core-Managed")]
        Automatic_Vault = 1,
        [EnumMember(Value="Automatic-NonVault")][Description("Core-UnManaged")]
        Automatic_NonVault = 2,
        [EnumMember(Value="Manual-Vault")][Description("Extra-Managed")]
        Manual_ReleasedVault = 3,
        [EnumMember(Value="Manual-Reserved")][Description("Extra-Reserved")]
        Manual_Reserved = 4,
        [EnumMember(Value="Manual-Place Holder")][Description("Extra-Place Holder")]
        Manual_PlaceHolder = 5,
        [EnumMember(Value="Manual-Process")][Description("Extra-Process")]
        Manual_Process = 6,
        [EnumMember(Value="Manual-Custom")][Description("Extra-Row")]
        Manual_Custom = 7,
        // The names the ActiveBOM (002) reads the types under, as aliases where they name a type
        // above (its catalog reads a no-spec item as a place holder), and the kinds it adds.
        NotSet = Unknown,
        AutoVault = Automatic_Vault,
        AutoNonVault = Automatic_NonVault,
        ManualVault = Manual_ReleasedVault,
        Reserved = Manual_Reserved,
        PlaceHolder = Manual_PlaceHolder,
        NoSpec = Manual_PlaceHolder,
        Process = Manual_Process,
        Custom = Manual_Custom,
        CustomRow = 8,
        Alternatives = 9,
        VariantAlternatives = 10,
        Manufacturer = 11,
        Standard = 12,
        // The ActiveBOM server's (004) names: the extra rows under their descriptions, vault and
        // unmanaged items, and the kinds of item a comparison may delete (a generic component, one
        // found by a vault or remote part search, one whose vault part search is off).
        Extra_Managed = Manual_ReleasedVault,
        Extra_Reserved = Manual_Reserved,
        Extra_PlaceHolder = Manual_PlaceHolder,
        Extra_Process = Manual_Process,
        Extra_Row = Manual_Custom,
        Vault = Automatic_Vault,
        Unmanaged = Automatic_NonVault,
        Core = Automatic_Vault,
        Core_Unmanaged = Automatic_NonVault,
        Alternate = Alternatives,
        Generic = 13,
        VaultSearch = 14,
        RemoteSearch = 15,
        VaultPartSearchDisabled = 16
	}
}
