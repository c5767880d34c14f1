/*
 * Extends PartChoice4 with one more GUID. Every argument except argItemRevisionGuid goes to the
 * base constructor in its original order; argItemRevisionGuid is kept here and returned by
 * GetItemRevisionGUID.
 */
using System.Runtime.InteropServices;
using RT_Catalog2;

namespace PartCatalog
{
    /// <summary>
    /// PartChoice4 with the revision of the component the choice belongs to.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PartChoice5 : PartChoice4, IPartChoice5
    {
        /// <summary>
        /// Set only in the constructor and returned as given, with no format check; a null stays
        /// null.
        /// </summary>
        private string itemRevisionGuid;

        public PartChoice5(string argGuid, string argItemGuid, string argItemRevisionGuid, string argPartSourceName, string argPartSourceGUID, string argPartId, string argMpn, string argManufacturerName, string argDescription, int argRank, int argPartChoiceType, TActionPartChoice argAction) :
            base(argGuid, argItemGuid, argPartSourceName, argPartSourceGUID, argPartId, argMpn, argManufacturerName, argDescription, argRank, argPartChoiceType, argAction)
        {
            itemRevisionGuid = argItemRevisionGuid;
        }

        public string GetItemRevisionGUID()
        {
            return itemRevisionGuid;
        }
    }
}
