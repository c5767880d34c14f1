namespace TeldeZa.Serialization
{
    /// <summary>
    /// In the logical report, an item (pin, port ...) that joined or left a net, with the unique id of the part it belongs to.
    /// </summary>
    public class NetItemChangedObject : ChangedObject
    {
        public string OwnerId { get; set; }
    }
}
