/*
 * Declares a three-valued outcome enum (success, success with warnings, failure) and extends
 * IUserActionsService with Edb operations: downloading files, detecting incoming changes from a
 * zip file path, and pushing a local project with a comment text.
 */
using System.Collections.Generic;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Design.Changes;
using Melnotro.Designer.Mechatronic.Core.Interfaces;
using NetFileInfo = Melnotro.Designer.Mechatronic.Contracts.FileInfo;

namespace Melnotro.Melmedex.Collaboration.Panel.UI;

public enum OperationStatus
{
    Success,
    SuccessWithWarnings,
    Failed
}

public interface IUserActionsServiceEdb : IUserActionsService
{
    IEnumerable<NetFileInfo> DownloadFiles();
    IEnumerable<DesignChangeItemsViewModel> DetectIncomingEdbChanges(string edbZipFilePath);
    IEnumerable<NotificationMessage> PushLocalDesignEdbToServer(ProjectData project, string commentText);
}
