/*
 * Exposes a releaser source project through RT_Workspace.IProjectReleaserSource, adding
 * configuration access to the members inherited from ProjectAdapter. Simple queries and
 * CleanUpConfigurations forward directly to the wrapped ReleaserConfigurationSourceProject. The
 * four list methods share one pattern: they ask the wrapped object for a list, then build a second
 * list by converting each element to IProjectReleaserConfiguration in order. If any conversion
 * fails, the call throws, so callers get either a list with every entry converted or an exception.
 */
using System;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ProjectReleaserSourceAdapter : ProjectAdapter, RT_Workspace.IProjectReleaserSource
    {
        public ProjectReleaserSourceAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject) {
        }

		private ReleaserConfigurationSourceProject AdaptedObject => GetAdaptedObject<ReleaserConfigurationSourceProject>(); 

		public void DM_CleanUpConfigurations()
		{
			AdaptedObject.CleanUpConfigurations();
		}

		public rt_basic.IInterfaceList DM_GetCustomConfigurations()
		{
			// The result is filled in a second list obtained from the factory, not in the source
			// list returned by the wrapped object.
			RT_InterfaceListAdapter.IInterfaceListAdapter list = AdaptedObject.GetCustomConfigurations();
			RT_InterfaceListAdapter.IInterfaceListAdapter result = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();

			// The count is read once before the loop, and an empty source gives an empty result.
			// For example, three configurations produce a three-entry list in the same order.
			for (int i = 0, iCount = list.GetCount(); i < iCount; i++)
			{
				RT_Workspace.IProjectReleaserConfiguration intf;
				// A cast to a class reference throws InvalidCastException for an element of
				// another type. An element that casts but does not support the interface stops the
				// whole call with the generic Exception below.
				if (!BasicUtils.ObjectSupports((ProjectReleaserConfiguration)list.Get(i), out intf))
				{
					throw new Exception("Configuration does not support IProjectReleaserConfiguration interface.");
				}
				result.Add(intf);
			}

			return result.AsInterfaceList();
		}

		public rt_basic.IInterfaceList DM_GetOrCreateAssemblyConfigurations()
		{
			// The same conversion as DM_GetCustomConfigurations, applied to the assembly list from
			// the wrapped object.
			RT_InterfaceListAdapter.IInterfaceListAdapter list = AdaptedObject.GetOrCreateAssemblyConfigurations();
			RT_InterfaceListAdapter.IInterfaceListAdapter result = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();

			for (int i = 0, iCount = list.GetCount(); i < iCount; i++)
			{
				RT_Workspace.IProjectReleaserConfiguration intf;
				if (!BasicUtils.ObjectSupports((ProjectReleaserConfiguration)list.Get(i), out intf))
				{
					throw new Exception("Configuration does not support IProjectReleaserConfiguration interface.");
				}
				result.Add(intf);
			}

			return result.AsInterfaceList();
		}

		public rt_basic.IInterfaceList DM_GetOrCreateFabricationConfigurations()
		{
			RT_InterfaceListAdapter.IInterfaceListAdapter list = AdaptedObject.GetOrCreateFabricationConfigurations();
			RT_InterfaceListAdapter.IInterfaceListAdapter result = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();

			for (int i = 0, iCount = list.GetCount(); i < iCount; i++)
			{
				RT_Workspace.IProjectReleaserConfiguration intf;
				if (!BasicUtils.ObjectSupports((ProjectReleaserConfiguration)list.Get(i), out intf))
				{
					throw new Exception("Configuration does not support IProjectReleaserConfiguration interface.");
				}
				result.Add(intf);
			}

			return result.AsInterfaceList();
		}

		public rt_basic.IInterfaceList DM_GetOrCreateSourceConfigurations()
		{
			RT_InterfaceListAdapter.IInterfaceListAdapter list = AdaptedObject.GetOrCreateSourceConfigurations();
			RT_InterfaceListAdapter.IInterfaceListAdapter result = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();

			for (int i = 0, iCount = list.GetCount(); i < iCount; i++)
			{
				RT_Workspace.IProjectReleaserConfiguration intf;
				if (!BasicUtils.ObjectSupports((ProjectReleaserConfiguration)list.Get(i), out intf))
				{
					throw new Exception("Configuration does not support IProjectReleaserConfiguration interface.");
				}
				result.Add(intf);
			}

			return result.AsInterfaceList();
		}

		public bool DM_SupportsAssemblyConfigurations()
		{
			return AdaptedObject.SupportsAssemblyConfigurations();
		}

		public bool DM_SupportsFabricationConfigurations()
		{
			return AdaptedObject.SupportsFabricationConfigurations();
		}

		public bool DM_SupportsSourceConfigurations()
		{
			return AdaptedObject.SupportsSourceConfigurations();
		}
	}
}
