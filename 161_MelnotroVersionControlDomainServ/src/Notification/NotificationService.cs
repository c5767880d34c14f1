/*
 * Builds VCS notifications from a code, file names, optional extra file names and a project GUID
 * string. The enumerable and IVcsFileNames overloads flatten each list into one newline-separated
 * string and pass it to the string overload, which creates the VcsNotification.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.VersionControl.Contracts.Interfaces.Notification;
using Melnotro.VersionControl.Contracts.Models.Notification;
using RT_ClientServerInterface;
using RT_VCSFileNames;

namespace Melnotro.VersionControl.DomainServices.Notification;

public class NotificationService: INotificationService
{
    public INotification CreateVcsNotification(int code, IEnumerable<string> fileNames, IEnumerable<string> fileNamesExt = null!, string projectGuid = "")
    {
        return CreateVcsNotification(code, EnumerableToString(fileNames), fileNamesExt != null ? EnumerableToString(fileNamesExt) : "", projectGuid);
    }
    
    public INotification CreateVcsNotification(int code, IVcsFileNames fileNames, IVcsFileNames fileNamesExt = null!, string projectGuid = "")
    {
        // IVcsFileNames is read by index from 0 to GetCount() - 1, and a null fileNamesExt becomes
        // an empty string.
        return CreateVcsNotification(code, EnumerableToString(Enumerable.Range(0, fileNames.GetCount()).Select(fileNames.GetItems)),
            fileNamesExt!=null? EnumerableToString(Enumerable.Range(0, fileNamesExt.GetCount()).Select(fileNamesExt.GetItems)) : "",
            projectGuid);
    }

    public INotification CreateVcsNotification(int code, string fileNamesAsString, string fileNamesExtAsString = "", string projectGuid = "")
    {
        return new VcsNotification(code, fileNamesAsString, fileNamesExtAsString, projectGuid);
    }

    private string EnumerableToString(IEnumerable<string> fileNames)
    {
        // For example, ["a.txt", "b.txt"] becomes "a.txt" + NewLine + "b.txt", and an empty
        // sequence becomes an empty string.
        return string.Join(System.Environment.NewLine, fileNames);
    }
}
