using System.Collections.Generic;
using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// The file ownership helpers as the workspace calls them (FileOwnership.X): they do the work of
    /// Utils' FileOwnership* routines. An owner list is a TStringList of owner keys, each with its
    /// Owner (the user, the computer and the files that user holds) as the object.
    /// </summary>
    public static class FileOwnership
    {
        public static bool MoveTempFile(string aSrcFileName, string aDstFileName) =>
            Utils.FileOwnership_MoveTempFile(aSrcFileName, aDstFileName);

        public static void CleanDanglingOwnershipFile(string aDataFileName) =>
            Utils.FileOwnershipCleanDanglingOwnershipFile(aDataFileName);

        public static bool IsOwnedByOther(string aDataFileName, ref string aComputerName, ref string aUserName) =>
            Utils.FileOwnershipIsOwnedByOther(aDataFileName, out aComputerName, out aUserName);

        public static void RememberFilesDetails(TStringList aOwners, string aFile, string aComputerName, string aUserName)
        {
            var owners = ToOwnerList(aOwners);
            Utils.FileOwnershipRememberFilesDetails(owners, aFile, aComputerName, aUserName);
            if (owners.Count > aOwners.Count)
            {
                var owner = owners[owners.Count - 1];
                aOwners.AddObject(owner.Key, owner);
            }
        }

        public static void WarnListOwnedByOther(TStringList aOwners, TFileOwnershipWarningLevel aWarningLevel) =>
            Utils.FileOwnershipWarnListOwnedByOther(ToOwnerList(aOwners), aWarningLevel);

        private static List<Owner> ToOwnerList(TStringList aOwners)
        {
            var owners = new List<Owner>();
            for (int i = 0; i < aOwners.Count; i++)
            {
                if (aOwners.Objects[i] is Owner owner)
                    owners.Add(owner);
            }
            return owners;
        }
    }
}
