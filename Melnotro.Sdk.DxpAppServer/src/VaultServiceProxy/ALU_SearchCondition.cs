using System.Xml.Serialization;

namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>
    /// A condition of the vault's search: a term, a wildcard query or a boolean query of conditions.
    /// </summary>
    [XmlInclude(typeof(ALU_SearchConditionTerm))]
    [XmlInclude(typeof(ALU_SearchConditionWildcardQuery))]
    [XmlInclude(typeof(ALU_SearchConditionBooleanQuery))]
    public abstract class ALU_SearchCondition
    {
    }
}
