using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>
    /// A revision naming scheme: the separators and the start value of each level of a revision ID.
    /// </summary>
    public class ALU_RevisionNamingScheme : ALU_Object
    {
        public string ItemRevisionSeparator { get; set; }

        public string LevelSeparator { get; set; }

        public List<string> LevelStartValues { get; set; } = new List<string>();
    }
}
