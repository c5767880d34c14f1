/*
 * An ordered list of verification items, unique by ID, built from a sequence. Add drops null items
 * and any item whose ID matches one already held under Common.SameText, so the first occurrence
 * wins. For example, IDs "a", "b", "a" give a count of 2. Each Add scans the whole list.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Requirements.Contracts.Helpers;
using Rt_Comments.Interfaces;


namespace Melnotro.Requirements.ServerModule;

internal class VerificationItemsList : IVerificationItemsList
{
	private readonly List<IRequirementVerificationItemInfo> list = new List<IRequirementVerificationItemInfo>();

	private VerificationItemsList()
	{
	}

	public static IVerificationItemsList Create(IEnumerable<IRequirementVerificationItemInfo> items)
	{
		VerificationItemsList verificationItemsList = new VerificationItemsList();
		foreach (IRequirementVerificationItemInfo item in items)
		{
			verificationItemsList.Add(item);
		}
		return verificationItemsList;
	}

	public void Add(IRequirementVerificationItemInfo argItem)
	{
		if (argItem != null && list.FirstOrDefault((IRequirementVerificationItemInfo item) => Common.SameText(item.GetId(), argItem.GetId())) == null)
		{
			list.Add(argItem);
		}
	}

	public int GetCount()
	{
		return list.Count;
	}

	public IRequirementVerificationItemInfo GetItem(int argIndex)
	{
		// Out-of-range indexes return null instead of throwing.
		if (argIndex < 0 || argIndex >= list.Count)
		{
			return null;
		}
		return list[argIndex];
	}
}
