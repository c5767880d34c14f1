using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// A revision of a vault item as the vault client hands it out, or a new one to be added to the
    /// vault.
    /// </summary>
    public class VaultItemRevision : VaultObject<ALU_ItemRevision>
    {
        public VaultItemRevision()
            : this(new ALU_ItemRevision())
        {
        }

        /// <summary>A new revision, with a GUID of its own when <paramref name="withNewGuid"/>.</summary>
        public VaultItemRevision(bool withNewGuid)
            : this(new ALU_ItemRevision { GUID = withNewGuid ? Guid.NewGuid().ToString().ToUpperInvariant() : null })
        {
        }

        public VaultItemRevision(ALU_ItemRevision data) : base(data)
        {
        }

        public new string HRID { get => Data.HRID; set => Data.HRID = value; }

        public string ItemGUID { get => Data.ItemGUID; set => Data.ItemGUID = value; }

        public string ItemHRID { get => Data.ItemHRID; set => Data.ItemHRID = value; }

        public string RevisionId { get => Data.RevisionId; set => Data.RevisionId = value; }

        public List<string> RevisionIdLevels { get => Data.RevisionIdLevels; set => Data.RevisionIdLevels = value; }

        public string ContentTypeGUID { get => Data.ContentTypeGUID; set => Data.ContentTypeGUID = value; }

        public string FolderGUID { get => Data.FolderGUID; set => Data.FolderGUID = value; }

        public string Description { get => Data.Description; set => Data.Description = value; }

        public string Comment { get => Data.Comment; set => Data.Comment = value; }

        public string LifeCycleStateGUID => Data.LifeCycleStateGUID;

        public DateTime ReleaseDate => Data.ReleaseDate;

        public DateTime CreatedAt => Data.CreatedAt;

        public bool IsActive => Data.IsActive;

        public bool IsApplicable => Data.IsApplicable;

        public List<VaultItemRevisionParameter> RevisionParameters => (Data.RevisionParameters ?? new List<ALU_ItemRevisionParameter>()).Select(p => new VaultItemRevisionParameter(p)).ToList();

        public VaultStringTable Strings => new VaultStringTable(Data.Strings);

        /// <summary>The service's data of the revision.</summary>
        public ALU_ItemRevision ToAlu() => Data;

        /// <summary>
        /// Gives the revision the ID that follows the previous revision's under the naming scheme:
        /// the last level counted on (9 to 10, Z to AA), the levels before it kept; a first
        /// revision starts each level at the scheme's start value.
        /// </summary>
        public void SetNextRevisionID(VaultRevisionNamingScheme namingScheme, VaultItemRevision previousRevision)
        {
            var levels = previousRevision?.RevisionIdLevels?.ToList() ?? new List<string>();
            if (levels.Count == 0)
                levels = namingScheme.LevelStartValues.ToList();
            else
                levels[levels.Count - 1] = NextLevelValue(levels[levels.Count - 1]);
            RevisionIdLevels = levels;
            RevisionId = string.Join(namingScheme.LevelSeparator ?? string.Empty, levels);
        }

        private static string NextLevelValue(string value)
        {
            if (int.TryParse(value, out var number))
                return (number + 1).ToString(System.Globalization.CultureInfo.InvariantCulture);
            var letters = value.ToCharArray();
            for (var i = letters.Length - 1; i >= 0; i--)
            {
                var last = char.IsLower(letters[i]) ? 'z' : 'Z';
                if (letters[i] != last)
                {
                    letters[i]++;
                    return new string(letters);
                }

                letters[i] = char.IsLower(letters[i]) ? 'a' : 'A';
            }

            return (char.IsLower(value.FirstOrDefault()) ? "a" : "A") + new string(letters);
        }
    }
}
