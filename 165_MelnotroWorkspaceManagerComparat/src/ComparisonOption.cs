/*
 * Holds the settings for matching objects of one workspace kind: a minimum match percentage, a
 * minimum match count, and flags for name matching, showing a match dialog and including all
 * rules. The constructor picks defaults from the kind. The settings round-trip through a
 * ParameterList string under the keys Kind, MinPercent, MinMatch, ShowMatch, UseName and
 * InclAllRules.
 */
using Comparators.Interfaces;
using DXP;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators;

internal class ComparisonOption : IComparisonOption
{
	private TWorkspaceObjectId objectKind;

	private int minMatchPercentage;

	private int minMatchCount;

	private bool useNameMatching;

	private bool showMatchDialog;

	private bool includeAllRules;

	public ComparisonOption(TWorkspaceObjectId argnObjectKind)
	{
		objectKind = argnObjectKind;
		includeAllRules = false;
		// BOM documents default to 50 percent, one match and no name matching. Every other kind
		// defaults to 75 percent, three matches and name matching. Both start with the dialog and
		// all-rules flags off.
		if (objectKind == TWorkspaceObjectId.eIdDocumentBOM)
		{
			minMatchPercentage = 50;
			minMatchCount = 1;
			useNameMatching = false;
			showMatchDialog = false;
		}
		else
		{
			minMatchPercentage = 75;
			minMatchCount = 3;
			useNameMatching = true;
			showMatchDialog = false;
		}
	}

	public string ExportToParameterString()
	{
		ParameterList aParameterList = new ParameterList();
		// The kind is written as the name found by indexing StringsForObjects with the enum's
		// numeric value, and the two integers are written as floats.
		aParameterList.AddParameter("Kind", Melnotro.WorkspaceManager.Core.WMBasicTypes.StringsForObjects[(int)objectKind]);
		aParameterList.AddParameter("MinPercent", (float)minMatchPercentage);
		aParameterList.AddParameter("MinMatch", (float)minMatchCount);
		aParameterList.AddParameter("ShowMatch", showMatchDialog, false);
		aParameterList.AddParameter("UseName", useNameMatching, false);
		aParameterList.AddParameter("InclAllRules", includeAllRules, false);
		return aParameterList.ToString();
	}

	public bool GetIncludeAllRules()
	{
		return includeAllRules;
	}

	public int GetMinMatchCount()
	{
		return minMatchCount;
	}

	public int GetMinMatchPercentage()
	{
		return minMatchPercentage;
	}

	public TWorkspaceObjectId GetObjectKind()
	{
		return objectKind;
	}

	public bool GetShowMatchDialog()
	{
		return showMatchDialog;
	}

	public bool GetUseNameMatching()
	{
		return useNameMatching;
	}

	/// <summary>
	/// Settings are read only when the stored Kind resolves to this object's kind, or when it is
	/// kind 129 and this object is kind 119; otherwise nothing changes. A missing key leaves its
	/// field unchanged.
	/// </summary>
	public void ImportFromParameterString(string argParams)
	{
		ParameterList aParameterList = new ParameterList(argParams);
		string aParameterString = null;
		if (aParameterList.GetParameterAsString("Kind", ref aParameterString))
		{
			TWorkspaceObjectId objectKindFromString = Melnotro.WorkspaceManager.Core.WMBasicUtils.GetObjectKindFromString(aParameterString);
			if (objectKindFromString == objectKind || ((int)objectKindFromString == 129 && (int)objectKind == 119))
			{
				if (aParameterList.GetParameterAsString("MinPercent", ref aParameterString))
				{
					// If the text is not a plain integer, int.TryParse still writes 0 into the
					// field.
					int.TryParse(aParameterString, out minMatchPercentage);
				}

				if (aParameterList.GetParameterAsString("MinMatch", ref aParameterString))
				{
					int.TryParse(aParameterString, out minMatchCount);
				}

				if (aParameterList.GetParameterAsString("UseName", ref aParameterString))
				{
					BoolUtils.TryParse(aParameterString, out useNameMatching);
				}

				if (aParameterList.GetParameterAsString("ShowMatch", ref aParameterString))
				{
					BoolUtils.TryParse(aParameterString, out showMatchDialog);
				}

				if (aParameterList.GetParameterAsString("InclAllRules", ref aParameterString))
				{
					BoolUtils.TryParse(aParameterString, out includeAllRules);
				}
			}
		}
	}

	public void SetIncludeAllRules(bool argValue)
	{
		includeAllRules = argValue;
	}

	public void SetMinMatchCount(int argValue)
	{
		minMatchCount = argValue;
	}

	public void SetMinMatchPercentage(int argValue)
	{
		minMatchPercentage = argValue;
	}

	public void SetObjectKind(TWorkspaceObjectId argValue)
	{
		objectKind = argValue;
	}

	public void SetShowMatchDialog(bool argValue)
	{
		showMatchDialog = argValue;
	}

	public void SetUseNameMatching(bool argValue)
	{
		useNameMatching = argValue;
	}
}
