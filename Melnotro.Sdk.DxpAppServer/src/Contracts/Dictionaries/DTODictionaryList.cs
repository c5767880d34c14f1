namespace Melnotro.Sdk.DxpAppServer.Contracts.Dictionaries
{
    /// <summary>
    /// The dictionaries a session sees.
    /// </summary>
    public class DTODictionaryList
    {
        public DTODictionary[] Items { get; set; } = new DTODictionary[0];
    }
}
