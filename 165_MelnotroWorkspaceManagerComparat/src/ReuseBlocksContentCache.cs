/*
 * Indexes reuse blocks so a component can be traced to its block. Components are keyed by unique
 * id and nets by full net name, and both maps are built once in the constructor.
 * GetComponentReuseBlock looks up a component's id and returns null when the id is empty or
 * unknown.
 */
using System.Collections.Generic;
using System.Linq;
using DXP;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators;

internal class ReuseBlocksContentCache
{
	private readonly Dictionary<string, ReuseBlock> flatComponentIdList = new Dictionary<string, ReuseBlock>();

	private readonly Dictionary<string, ReuseBlock> flatNetIdList = new Dictionary<string, ReuseBlock>();

	public ReuseBlocksContentCache(DMObjectList aReuseBlocks)
	{
		Load(aReuseBlocks);
	}

	private void Load(DMObjectList reuseBlocks)
	{
		flatComponentIdList.Clear();
		flatNetIdList.Clear();
		// Cast throws if any list item is not a ReuseBlock.
		foreach (ReuseBlock item in reuseBlocks.Cast<ReuseBlock>())
		{
			LoadReuseBlockComponents(item);
			LoadReuseBlockNets(item);
		}
	}

	private void LoadReuseBlockComponents(ReuseBlock reuseBlock)
	{
		int count = reuseBlock.ReuseComponents.Count;
		for (int i = 0; i < count; i++)
		{
			Component component = ((ReuseComponent)reuseBlock.ReuseComponents[i]).Component;
			if (component != null)
			{
				string componentId = GetComponentId(component);
				if (!string.IsNullOrEmpty(componentId))
				{
					// An id found in several blocks stays mapped to the first block loaded;
					// components without an id are skipped.
					if (!flatComponentIdList.ContainsKey(componentId)) flatComponentIdList.Add(componentId, reuseBlock);
				}
			}
		}
	}

	private void LoadReuseBlockNets(ReuseBlock reuseBlock)
	{
		int count = reuseBlock.ReuseNets.Count;
		for (int i = 0; i < count; i++)
		{
			Net net = ((ReuseNet)reuseBlock.ReuseNets[i]).Net;
			if (net != null)
			{
				string netId = GetNetId(net);
				if (!string.IsNullOrEmpty(netId))
				{
					// Nets follow the same rule: the first block holding a net name keeps it.
					if (!flatNetIdList.ContainsKey(netId)) flatNetIdList.Add(netId, reuseBlock);
				}
			}
		}
	}

	private static string GetComponentId(Component component)
	{
		return component.UniqueId;
	}

	private static string GetNetId(Net net)
	{
		return net.FullNetName;
	}

	public ReuseBlock GetComponentReuseBlock(Component component)
	{
		string componentId = GetComponentId(component);
		if (!string.IsNullOrEmpty(componentId) && flatComponentIdList.TryGetValue(componentId, out var value))
		{
			return value;
		}

		return null;
	}
}
