/*
 * Pairs a designator with a unique id; BoardComponent holds one as SuggestedInfo.
 */
namespace Melnotro.Designer.Mechatronic.Contracts
{
    public class BoardComponentInfo
    {
        public string Designator { get; set; }
        public string UniqueId { get; set; }
    }
}
