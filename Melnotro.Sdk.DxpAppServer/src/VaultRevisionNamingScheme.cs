using System.Collections.Generic;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// How an item's revisions are named: the revision ID's levels, each counted from its start
    /// value (a number, or letters: A, B ... Z, AA), joined by the level separator; the revision's
    /// HRID is the item's HRID, the item-revision separator and the revision ID.
    /// </summary>
    public class VaultRevisionNamingScheme : VaultObject<ALU_RevisionNamingScheme>
    {
        public VaultRevisionNamingScheme(ALU_RevisionNamingScheme data) : base(data)
        {
        }

        public string ItemRevisionSeparator => Data.ItemRevisionSeparator;

        public string LevelSeparator => Data.LevelSeparator;

        public List<string> LevelStartValues => Data.LevelStartValues;
    }
}
