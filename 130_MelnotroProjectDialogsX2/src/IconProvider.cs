/*
 * Builds icon paths from the host image service. A project counts as connected only when a
 * connection is active and its server GUID matches the project's vault GUID, ignoring case.
 */
using System;
using Melnotro.Dxp.Interfaces;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Enums;

namespace Melnotro.ProjectDialogs.X2;

internal class IconProvider(
    IActiveConnectionProvider activeConnectionProvider,
    ILocalProjectInfoProvider projectInfoProvider) : IIconProvider
{
    public string GetImagePathByProjectName(string prjName, string vaultGuid, bool isManaged)
    {
        var isConnected = activeConnectionProvider.IsConnected &&
                          string.Equals(activeConnectionProvider.GetServerGuid(), vaultGuid,
                              StringComparison.OrdinalIgnoreCase);

        return DXP.GlobalVars.ImageService.GetIconPathFromProjectFileName(prjName, ImageSize.x32, isManaged,
            isConnected);
    }

    public string GetImagePathByProjectName(ProjectType type, string vaultGuid, bool isManaged)
    {
        var ext = projectInfoProvider.GetProjectExtensionByType(type);
        // Builds a file name so the name-based overload can be reused: with extension ".ext" the
        // lookup sees "Proj.ext".
        var projectName = "Proj" + ext;
        return GetImagePathByProjectName(projectName, vaultGuid, isManaged);
    }

    public string GetIconPathByDocumentKind(string kind, ImageSize size)
        => DXP.GlobalVars.ImageService.GetIconPathFromDocumentKind(kind, size);
}
