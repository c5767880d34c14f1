/*
 * Extension helpers that map a server document to its workspace project and turn a project into an
 * IProjectInfo identity. A document is resolved through its file name in the workspace. The
 * project identity prefers the managed GUID and falls back to an offline GUID, which is created
 * and stored on demand.
 */
using System;
using Melnotro.Requirements.Contracts.ID;
using Melnotro.Requirements.Contracts.Models;
using DXP;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.Requirements.ServerModule.Helpers;

internal static class DxpExtensionsInternal
{
	public static IProject GetProject(this IServerDocument serverDocument)
	{
		// The cast assumes the workspace project also implements IProject; a null project passes
		// through as null.
		return (IProject)serverDocument.GetDxpProject();
	}

	public static IDXPProject GetDxpProject(this IServerDocument serverDocument)
	{
		return serverDocument.GetSourceDocument()?.DM_Project();
	}

	public static IDXPDocument GetSourceDocument(this IServerDocument serverDocument)
	{
		string fileName = serverDocument.GetFileName();
		return GlobalVars.DXPWorkSpace.DM_GetDocumentFromPath(fileName);
	}

	public static bool IsFreeDocumentsProject(this IProject project)
	{
		return project == GlobalVars.DXPWorkSpace.DM_FreeDocumentsProject();
	}

	public static IProjectInfo GetProjectInfo(this IDXPProject project)
	{
		if (project == null)
		{
			return null;
		}
		return ((IProject)project).GetProjectInfo();
	}

	public static IProjectInfo GetProjectInfo(this IProject project)
	{
		// Example: a project with neither a managed nor an offline GUID gets a fresh GUID written
		// back as its offline GUID, so later calls return the same ID, and IsOffline is true. A
		// project with a managed GUID uses that GUID, and IsOffline is false.
		ProjectID projectID = StrictIDFactory.ToStrictID<ProjectID>(project.DM_ManagedProjectGUID());
		ProjectID projectID2 = StrictIDFactory.ToStrictID<ProjectID>(project.DM_OfflineProjectGUID());
		bool flag = !projectID.HasValue;
		if (flag && !projectID2.HasValue)
		{
			projectID2.Value = Guid.NewGuid().ToString();
			project.DM_SetOfflineProjectGUID(projectID2.Value);
		}
		return new ProjectInfo(flag ? projectID2 : projectID, StrictIDFactory.ToStrictID<VaultID>(project.DM_VaultGUID()), project.DM_IsSharedWithMe(), flag);
	}
}
