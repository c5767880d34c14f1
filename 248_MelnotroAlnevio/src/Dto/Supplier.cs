using System.Collections.Generic;
namespace Melnotro.Alnevio.Dto
{
    public class Supplier
    {
        public string SupName { get; set; }
        public long SupId { get; set; }
        public bool IsPreferred { get; set; }
        public List<string> Aliases { get; set; }

    }
}
