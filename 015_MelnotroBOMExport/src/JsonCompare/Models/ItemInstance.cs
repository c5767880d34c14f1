/*
 * Describes one placed instance of an item, with its id, designator and logical designator.
 */
using Melnotro.BOM.Export.Contracts.JsonCompare;
using Newtonsoft.Json;

namespace Melnotro.BOM.Export.JsonCompare.Models
{
    public class ItemInstance : IItemInstance
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("designator")]
        public string Designator { get; set; }

        [JsonProperty("logicalDesignator")]
        public string LogicalDesignator { get; set; }        

        /// <summary>
        /// Virtual so ModifiedItemInstance can return its own type; the members are a long and
        /// strings, so the copy shares only immutable strings.
        /// </summary>
        public virtual ItemInstance Clone()
        {
            return (ItemInstance)MemberwiseClone();
        }

        IItemInstance IItemInstance.Clone()
        {
            return Clone();
        }
    }
}
