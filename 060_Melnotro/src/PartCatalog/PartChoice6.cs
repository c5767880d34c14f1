/*
 * Extends PartChoice5 with a managed part GUID and a list of sub choices. The constructor takes
 * argManagedPartGuid between argPartId and argMpn, keeps it here, and passes the rest to
 * PartChoice5 in order. The list is created the first time it is requested.
 */
using System.Runtime.InteropServices;
using RT_Catalog2;

namespace PartCatalog
{
    /// <summary>
    /// PartChoice5 with the managed part it stands for and the choices of custom supplier offers
    /// merged under it.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PartChoice6 : PartChoice5
    {
        private string managedPartGuid;
        private PartChoice2List subPartChoiceList;

        public PartChoice6(string argGuid, string argItemGuid, string argItemRevisionGuid, string argPartSourceName, string argPartSourceGUID, string argPartId, string argManagedPartGuid, string argMpn, string argManufacturerName, string argDescription, int argRank, int argPartChoiceType, TActionPartChoice argAction) :
            base(argGuid, argItemGuid, argItemRevisionGuid, argPartSourceName, argPartSourceGUID, argPartId, argMpn, argManufacturerName, argDescription, argRank, argPartChoiceType, argAction)
        {
            managedPartGuid = argManagedPartGuid;
        }

        public string GetManagedPartGUID()
        {
            return managedPartGuid;
        }

        public PartChoice2List GetSubPartChoiceList()
        {
            // The first call creates an empty list and keeps it, so every later call returns that
            // same list and items added to it stay; the result is never null.
            return subPartChoiceList ?? (subPartChoiceList = new PartChoice2List());
        }
    }
}
