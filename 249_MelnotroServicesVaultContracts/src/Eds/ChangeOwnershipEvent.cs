/*
 * Event payload for an ownership change on a single object, with its type, content type and item
 * guid; IsPartOfBatch marks whether the change belongs to a batch.
 */
namespace Melnotro.Services.Vault.Contracts.Eds
{
    public class ChangeOwnershipEvent
    {
        public string Action { get; set; }
        public string AuthorGuid { get; set; }
        public string ObjectGuid { get; set; }
        public string ObjectHrid { get; set; }
        public string NewOwnerGuid { get; set; }
        public string ObjectType { get; set; }
        public string TimeStamp { get; set; }
        public bool IsPartOfBatch { get; set; }
        public string ContentTypeGuid { get; set; }
        public string ItemGuid { get; set; }
    }
}
