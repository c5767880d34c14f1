/*
 * Adapts a RequirementItemModel to the comments interface IRequirementsItemInfo by reading its
 * fields on demand; instances come only from Create.
 */
using System.Linq;
using Melnotro.Requirements.Contracts.Models;
using Rt_Comments.Interfaces;


namespace Melnotro.Requirements.ServerModule;

internal class RequirementItemInfo : IRequirementsItemInfo
{
	private RequirementItemModel model;

	private RequirementItemInfo()
	{
	}

	public static RequirementItemInfo Create(RequirementItemModel requirementModel)
	{
		return new RequirementItemInfo
		{
			model = requirementModel
		};
	}

	public string GetDetails()
	{
		return model.Text;
	}

	public string GetHrid()
	{
		return model.Identifier;
	}

	public string GetId()
	{
		// A null ID is reported as an empty string.
		return model.Id.Value ?? "";
	}

	public string GetTitle()
	{
		return model.Title;
	}

	public long GetTotalItemsCount()
	{
		return model.TotalItems;
	}

	public long GetVerifiedItemsCount()
	{
		return model.VerifiedItems;
	}

	public IVerificationItemsList GetVerificationItems()
	{
		// Builds a fresh list on every call; verification items that share an ID collapse to the
		// first one.
		return VerificationItemsList.Create(model.VerificationItems.Select(RequirementVerificationItemInfo.Create));
	}

	public bool GetIsLinked()
	{
		return model.IsLinked;
	}

	public string GetUrl()
	{
		// OriginalString keeps the URL text as supplied; a missing URL gives an empty string.
		return model.Url?.OriginalString ?? string.Empty;
	}
}
