/*
 * Declares three overloads that each build an INotification from a numeric code, a primary list of
 * file names, an optional extra list and an optional project GUID. The overloads differ only in
 * how the file names are passed: as strings, as IVcsFileNames or as string sequences.
 */
using Melnotro.VersionControl.Contracts.Models;
using RT_ClientServerInterface;
using RT_VCSFileNames;
using System.Collections.Generic;

namespace Melnotro.VersionControl.Contracts.Interfaces.Notification
{
    public interface INotificationService
    {
        INotification CreateVcsNotification(int code, string fileNamesAsString, string fileNamesExtAsString = "", string projectGuid = "");

        INotification CreateVcsNotification(int code, IVcsFileNames fileNames, IVcsFileNames fileNamesExt = null, string projectGuid = "");

        INotification CreateVcsNotification(int code,
            IEnumerable<string> fileNames, IEnumerable<string> fileNamesExt = null, string projectGuid = "");
    }
}
