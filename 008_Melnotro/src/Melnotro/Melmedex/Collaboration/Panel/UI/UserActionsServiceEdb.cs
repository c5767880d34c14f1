using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Design.Changes;
using Melnotro.Designer.Mechatronic.Core;
using NetFileInfo = Melnotro.Designer.Mechatronic.Contracts.FileInfo;

namespace Melnotro.Melmedex.Collaboration.Panel.UI;

/// <summary>
/// The panel's user actions (its own contract, which the main view model and the pull from Melmedex
/// resolve and no file implemented; written from its callers): the designer's user actions (007),
/// whose members it keeps, and the shared design files of the current project downloaded from the
/// collaboration server through the designer's repository. Reading a Melmedex database (EDB) into a
/// design, and pushing one, are in no file of the tree: not supported.
/// </summary>
[Export(typeof(IUserActionsServiceEdb))]
public class UserActionsServiceEdb : UserActionsService, IUserActionsServiceEdb
{
    /// <summary>
    /// Null while no project is open or no connection is had, which the pull takes as nothing
    /// downloaded.
    /// </summary>
    public IEnumerable<NetFileInfo> DownloadFiles()
    {
        var environment = GetServerEnvironment(false, false, false);
        return environment == null ? null : repositoryService.DownloadData(environment.Connection, environment.Project.ID);
    }

    public IEnumerable<DesignChangeItemsViewModel> DetectIncomingEdbChanges(string edbZipFilePath) =>
        throw new NotSupportedException("No file of the panel reads a Melmedex database into a design.");

    public IEnumerable<NotificationMessage> PushLocalDesignEdbToServer(ProjectData project, string commentText) =>
        throw new NotSupportedException("No file of the panel pushes a Melmedex database.");
}
