namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>
    /// A parameter of the link of a where-used relation: its name (HRID) and value.
    /// </summary>
    public class WhereUsedRelationRevisionLinkParameter
    {
        public string HRID { get; set; }

        public string ParameterValue { get; set; }
    }
}
