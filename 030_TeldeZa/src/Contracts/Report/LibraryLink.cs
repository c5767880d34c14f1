/*
 * Holds the three GUID strings that link an item to a library revision.
 */
using TeldeZa.Helpers;

namespace TeldeZa.Contracts.Report
{
    public class LibraryLink
    {
        public string VaultGUID { get; set; }
        public string ItemGUID { get; set; }
        public string RevisionGUID { get; set; }

        /// <summary>
        /// True only when all three GUIDs are null or empty.
        /// </summary>
        public bool IsEmpty => string.IsNullOrEmpty(VaultGUID) &&
                               string.IsNullOrEmpty(ItemGUID) &&
                               string.IsNullOrEmpty(RevisionGUID);

        /// <summary>
        /// An overload, not an override of object.Equals, so collections keep default equality;
        /// compares the fields pairwise with SameText.
        /// </summary>
        public bool Equals(LibraryLink otherLink)
        {
            return otherLink.VaultGUID.SameText(VaultGUID) &&
                   otherLink.ItemGUID.SameText(ItemGUID) &&
                   otherLink.RevisionGUID.SameText(RevisionGUID);
        }
    }
}
