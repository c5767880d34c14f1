/*
 * Serialized description of a placed component: its texts, footprint, library identifiers,
 * placement, rotation and layer. Each ShouldSerialize method follows the Newtonsoft.Json naming
 * convention. A null or empty string property is therefore left out of the JSON entirely.
 * Location, Rotation and LayerId have no such method and are always written.
 */
namespace TeldeZa.Contracts.Serialization
{
    public class PcbComponentMetadata
    {
        public string Description { get; set; }
        public string Comment { get; set; }
        public string FootprintName { get; set; }
        public string FootprintDescription { get; set; }
        public string DesignItemId { get; set; }
        public string VaultGuid { get; set; }
        public string ItemGuid { get; set; }
        public string ItemRevisionGuid { get; set; }
        public string Location { get; set; }
        public double Rotation { get; set; }
        public uint LayerId { get; set; }

        /// <summary>
        /// Both "" and null return false, so an empty Description is omitted and reads back as
        /// null.
        /// </summary>
        public bool ShouldSerializeDescription()
        {
            return !string.IsNullOrEmpty(Description);
        }

        public bool ShouldSerializeComment()
        {
            return !string.IsNullOrEmpty(Comment);
        }

        public bool ShouldSerializeFootprintName()
        {
            return !string.IsNullOrEmpty(FootprintName);
        }

        public bool ShouldSerializeFootprintDescription()
        {
            return !string.IsNullOrEmpty(FootprintDescription);
        }

        public bool ShouldSerializeDesignItemId()
        {
            return !string.IsNullOrEmpty(DesignItemId);
        }

        public bool ShouldSerializeVaultGuid()
        {
            return !string.IsNullOrEmpty(VaultGuid);
        }

        public bool ShouldSerializeItemGuid()
        {
            return !string.IsNullOrEmpty(ItemGuid);
        }

        public bool ShouldSerializeItemRevisionGuid()
        {
            return !string.IsNullOrEmpty(ItemRevisionGuid);
        }
    }
}
