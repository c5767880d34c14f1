using System;

namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>
    /// A tag of the vault (a component type among them), named by its HRID.
    /// </summary>
    public class ALU_Tag : ALU_Object
    {
        /// <summary>The tag above it in the tree of tags; none for a top tag.</summary>
        public string ParentTagGUID { get; set; }

        /// <summary>The family of tags it belongs to (the component types' family among them).</summary>
        public string TagFamilyGUID { get; set; }

    }
}
