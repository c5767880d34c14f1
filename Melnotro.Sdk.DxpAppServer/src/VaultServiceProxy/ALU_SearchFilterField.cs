using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>A field a search result can be filtered by, with the values its items have.</summary>
    public class ALU_SearchFilterField
    {
        public string Name { get; set; }

        public List<string> Values { get; set; } = new List<string>();
    }
}
