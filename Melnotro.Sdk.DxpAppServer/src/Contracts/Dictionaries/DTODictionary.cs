namespace Melnotro.Sdk.DxpAppServer.Contracts.Dictionaries
{
    /// <summary>
    /// One dictionary: its GUID, name and allowed values.
    /// </summary>
    public class DTODictionary
    {
        public string Guid { get; set; }
        public string Name { get; set; }
        public string[] Items { get; set; } = new string[0];
    }
}
