/*
 * Extends an item instance with an optional reannotation change, which is left out of the JSON
 * when null.
 */
using Melnotro.BOM.Export.Contracts.JsonCompare;
using Newtonsoft.Json;

namespace Melnotro.BOM.Export.JsonCompare.Models
{
    public class ModifiedItemInstance : ItemInstance, IModifiedItemInstance
    {
        public ModifiedItemInstance()
        {
        }

        /// <summary>
        /// Copies the three base fields; Reannotation stays null, so it is omitted from the JSON
        /// until set.
        /// </summary>
        public ModifiedItemInstance(ItemInstance source)
        {
            Id = source.Id;
            Designator = source.Designator;
            LogicalDesignator = source.LogicalDesignator;
        }

        [JsonProperty("reannotation", NullValueHandling = NullValueHandling.Ignore)]
        public UpdateValue Reannotation { get; set; }

        IUpdateValue IModifiedItemInstance.Reannotation {
            get => Reannotation;
            // The cast throws InvalidCastException for an IUpdateValue that is not an UpdateValue.
            set => Reannotation = (UpdateValue)value;
        }

        public override ItemInstance Clone()
        {            
            // MemberwiseClone keeps the runtime type; the Reannotation object is shared with the
            // original.
            return (ModifiedItemInstance)MemberwiseClone();
        }
    }
}
