/*
 * Names the states a BOM catalog item can take, each but Unknown with the text it is serialized
 * under.
 */
using System.Runtime.Serialization;

namespace Melnotro.ActiveBOM.Catalog
{
    [DataContract]
    public enum BomItemStatus
    {
        Unknown=0,
        [EnumMember(Value="Up to Date")]UpToDate=1,
        [EnumMember(Value="Out of Date")]OutOfDate=2,
        [EnumMember(Value="Not used")]NotUsed=3,
        [EnumMember(Value="Not Linked")]NotLinked=4,
        [EnumMember(Value="Linked")]Linked=5,
        [EnumMember(Value="In BOM")]InBOM=6,
        [EnumMember(Value="Ambiguous component")]EqualItemsWithDifferentParams=7,
        // The names the ActiveBOM (002) reads the states under.
        None=Unknown,
        /// <summary>
        /// Shares value 7 with EqualItemsWithDifferentParams, so comparisons treat both names as
        /// one state.
        /// </summary>
        DifferentCompParams=EqualItemsWithDifferentParams
    }
}
