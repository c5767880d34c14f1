/*
 * Keeps one lazily created requirements data provider per project ID and tracks which project is
 * current. Providers are created only through GetProvider(IProjectInfo). The ID-based lookup and
 * CurrentProvider only read entries that already exist, so CurrentProvider stays null until a
 * provider for the current project has been requested that way. Changing CurrentProject raises
 * CurrentProjectChanged, and destroying the current project's provider clears it.
 */
using System;
using System.Collections.Concurrent;
using Melnotro.Requirements.Contracts.Events;
using Melnotro.Requirements.Contracts.ID;
using Melnotro.Requirements.Contracts.Interfaces;
using Melnotro.Requirements.Contracts.Models;
using Melnotro.Requirements.DataProvider;
using Autofac;

namespace Melnotro.Requirements.ServerModule.Services;

internal class RequirementsServiceInternal : IRequirementsServiceInternal
{
	private readonly ConcurrentDictionary<ProjectID, Lazy<IRequirementsDataProvider>> providers;

	private readonly IComponentContext componentContext;

	private IProjectInfo currentProject;

	/// <summary>
	/// With no current project the lookup uses an empty ID, which returns null.
	/// </summary>
	public IRequirementsDataProvider CurrentProvider => GetProvider(CurrentProject?.ID ?? StrictIDFactory.Empty<ProjectID>());

	public IProjectInfo CurrentProject
	{
		get
		{
			return currentProject;
		}
		set
		{
			// Uses ProjectInfo.Equals, so a new instance with the same project and server ID
			// raises no event, and assigning null when already null raises nothing.
			if (!object.Equals(currentProject, value))
			{
				currentProject = value;
				RaiseCurrentProjectChanged(new ProjectChangedArgs(currentProject));
			}
		}
	}

	public event EventHandler<ProjectChangedArgs> CurrentProjectChanged;

	public RequirementsServiceInternal(IComponentContext componentContext)
	{
		providers = new ConcurrentDictionary<ProjectID, Lazy<IRequirementsDataProvider>>();
		this.componentContext = componentContext;
	}

	public void DestroyProvider(ProjectID projectID)
	{
		if (providers.TryRemove(projectID, out var value))
		{
			// Reading Value creates the provider if it has not been created yet; Cleanup then runs
			// on it.
			value.Value.Cleanup();
		}
		if (projectID.Equals(CurrentProject?.ID))
		{
			CurrentProject = null;
		}
	}

	public IRequirementsDataProvider GetProvider(ProjectID projectID)
	{
		if (!projectID.HasValue)
		{
			return null;
		}
		if (providers.TryGetValue(projectID, out var value))
		{
			return value.Value;
		}
		return null;
	}

	public IRequirementsDataProvider GetProvider(IProjectInfo projectInfo)
	{
		// GetOrAdd keeps any existing entry, so the freshly built Lazy is discarded unused. The
		// provider factory runs only for the stored entry, on its first Value access.
		if ((projectInfo?.ID.HasValue ?? false) && providers.GetOrAdd(projectInfo.ID, DoGetProvider(projectInfo)) is Lazy<IRequirementsDataProvider> lazy)
		{
			return lazy.Value;
		}
		return null;
	}

	private Lazy<IRequirementsDataProvider> DoGetProvider(IProjectInfo project)
	{
		return new Lazy<IRequirementsDataProvider>(() => Melnotro.Requirements.DataProvider.DataProvider.DataProviderFactory.Create(project, componentContext));
	}

	private void RaiseCurrentProjectChanged(ProjectChangedArgs projectChangedArgs)
	{
		this.CurrentProjectChanged?.Invoke(this, projectChangedArgs);
	}
}
