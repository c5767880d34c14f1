/*
 * Holds the project panel's display choices and maps them to and from the workspace preferences
 * section. Each single-choice setting (grouping, sorting, click action, expanding) is stored as
 * one boolean key per choice, and the bit sets ShowFlags and ShowStructure are stored as one
 * boolean key per member. Sorting and SortAscending are the only properties whose setters tell the
 * owning WorkspacePreferences about a change. SetSortingSilently and the direct field write in
 * ImportFromOptions skip that call, so loading stored values does not notify the owner, while
 * SetState_Default does notify when it flips SortAscending.
 */
using RT_ClientServerInterface;
using RT_Workspace;
using System;

namespace Melnotro.WorkspaceManager.Preferences
{
	internal class ProjectPanelPreferences : IProjectPanelPreferences
	{
		private const TProjectPanelClickAction DefaultClickAction = TProjectPanelClickAction.cpPreviewDoc;
		/// <summary>
		/// The constructor doesn't assign this or cDefaultShowStructure, so both keep the zero
		/// value of their types, and SetState_Default copies those values into ShowFlags and
		/// ShowStructure.
		/// </summary>
		private readonly TProjectPanelShowFlags cDefaultShowFlags;
		private readonly TProjectPanelShowStructure cDefaultShowStructure;
		private const TProjectPanelComponentsGrouping DefaultComponentsGrouping = TProjectPanelComponentsGrouping.ppcgByDesignator;
		private const TProjectPanelExpanding DefaultExpanding = TProjectPanelExpanding.ppxSource;
		private const TProjectPanelGrouping DefaultGrouping = TProjectPanelGrouping.ppgByType;
		private const bool DefaultSortAscending = true;
		private const TProjectPanelSorting DefaultSorting = TProjectPanelSorting.ppsByOrder;
		/// <summary>
		/// The owner, told when the sorting changes.
		/// </summary>
		private readonly WorkspacePreferences workspacePreferences;

		/// <summary>
		/// Until SetState_Default or ImportFromOptions runs, the properties hold their types' zero
		/// values. The owner reference must be set before any sorting change, because
		/// SortingChanged calls into it directly.
		/// </summary>
		public ProjectPanelPreferences(WorkspacePreferences workspacePreferences)
		{
			this.workspacePreferences = workspacePreferences;
		}

		/// <summary>
		/// These are auto-properties, so changing them never notifies the owner, unlike Sorting and
		/// SortAscending.
		/// </summary>
		public TProjectPanelClickAction ClickAction { get; set; }
		public TProjectPanelComponentsGrouping ComponentsGrouping { get; set; }
		public TProjectPanelExpanding Expanding { get; set; }
		public TProjectPanelGrouping Grouping { get; set; }
		public TProjectPanelShowFlags ShowFlags { get; set; }
		public TProjectPanelShowStructure ShowStructure { get; set; }

		private bool sortAscending;
		/// <summary>
		/// Assigning the value SortAscending already holds does nothing; only a real change reaches
		/// the owner through SortingChanged.
		/// </summary>
		public bool SortAscending
		{
			get
			{
				return sortAscending;
			}
			set
			{
				if (sortAscending == value)
				{
					return;
				}
				sortAscending = value;
				SortingChanged();
			}
		}

		private TProjectPanelSorting sorting;
		/// <summary>
		/// Follows the same rule as SortAscending: an unchanged value returns early, and a new
		/// value notifies the owner.
		/// </summary>
		public TProjectPanelSorting Sorting
		{
			get
			{
				return sorting;
			}
			set
			{
				if (sorting == value)
				{
					return;
				}
				sorting = value;
				SortingChanged();
			}
		}

		/// <summary>
		/// SortAscending goes through its setter, so the owner is told if it was false; sorting
		/// goes through SetSortingSilently and never notifies.
		/// </summary>
		public void SetState_Default()
		{
			ClickAction = DefaultClickAction;
			ComponentsGrouping = DefaultComponentsGrouping;
			Expanding = DefaultExpanding;
			Grouping = DefaultGrouping;
			ShowFlags = cDefaultShowFlags;
			ShowStructure = cDefaultShowStructure;
			SortAscending = DefaultSortAscending;
			SetSortingSilently(DefaultSorting);
		}

		/// <summary>
		/// This is the single place that forwards a sorting or sort-direction change to the owner's
		/// ProjectPanelSortingChanged.
		/// </summary>
		private void SortingChanged()
		{
			workspacePreferences.ProjectPanelSortingChanged();
		}
		/// <summary>
		/// Changes sorting without calling SortingChanged; SetState_Default and ImportFromOptions
		/// use it so that resetting or loading keys does not notify the owner.
		/// </summary>
		public void SetSortingSilently(TProjectPanelSorting value)
		{
			sorting = value;
		}

		/// <summary>
		/// Every read uses "does the current value match" as its default argument, so absent keys
		/// keep the current choice. Within a single-choice group the checks run in order and the
		/// last key read as true wins: with 'PRP Group None' and 'PRP Group By Class' both true,
		/// Grouping ends as ppgByClass.
		/// </summary>
		public void ImportFromOptions(IOptionsReader reader)
		{
			// Project panel grouping
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Group None", Grouping == TProjectPanelGrouping.ppgNone))
			{
				Grouping = TProjectPanelGrouping.ppgNone;
			}
			// With no stored keys and Grouping at ppgByType, only this read defaults to true, so
			// Grouping is simply reassigned its own value.
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Group By Type", Grouping == TProjectPanelGrouping.ppgByType))
			{
				Grouping = TProjectPanelGrouping.ppgByType;
			}
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Group By Class", Grouping == TProjectPanelGrouping.ppgByClass))
			{
				Grouping = TProjectPanelGrouping.ppgByClass;
			}

			// Project panel sorting
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Sort By Name", Sorting == TProjectPanelSorting.ppsByName))
			{
				SetSortingSilently(TProjectPanelSorting.ppsByName);
			}
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Sort By Order", Sorting == TProjectPanelSorting.ppsByOrder))
			{
				SetSortingSilently(TProjectPanelSorting.ppsByOrder);
			}
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Sort By Status", Sorting == TProjectPanelSorting.ppsByStatus))
			{
				SetSortingSilently(TProjectPanelSorting.ppsByStatus);
			}
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Sort By VCS Status", Sorting == TProjectPanelSorting.ppsByVCSStatus))
			{
				SetSortingSilently(TProjectPanelSorting.ppsByVCSStatus);
			}
			// Writes the field directly, bypassing the SortAscending setter and its notification.
			sortAscending = reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Sort Ascending", SortAscending);

			// Project panel show flag
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Status", ShowFlags.ContainsValue(TProjectPanelShowFlagsValues.ppsfStatus)))
			{
				ShowFlags.Set(TProjectPanelShowFlagsValues.ppsfStatus);
			}
			else
			{
				ShowFlags.Unset(TProjectPanelShowFlagsValues.ppsfStatus);
			}
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Position", ShowFlags.ContainsValue(TProjectPanelShowFlagsValues.ppsfPosition)))
			{
				ShowFlags.Set(TProjectPanelShowFlagsValues.ppsfPosition);
			}
			else
			{
				ShowFlags.Unset(TProjectPanelShowFlagsValues.ppsfPosition);
			}

			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Grid", ShowFlags.ContainsValue(TProjectPanelShowFlagsValues.ppsfGrid)))
			{
				ShowFlags.Set(TProjectPanelShowFlagsValues.ppsfGrid);
			}
			else
			{
				ShowFlags.Unset(TProjectPanelShowFlagsValues.ppsfGrid);
			}

			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show VCS Status", ShowFlags.ContainsValue(TProjectPanelShowFlagsValues.ppsfVCSStatus)))
			{
				ShowFlags.Set(TProjectPanelShowFlagsValues.ppsfVCSStatus);
			}
			else
			{
				ShowFlags.Unset(TProjectPanelShowFlagsValues.ppsfVCSStatus);
			}
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Automatic Sheet Numbering", ShowFlags.ContainsValue(TProjectPanelShowFlagsValues.ppsfSheetNumbers)))
			{
				ShowFlags.Set(TProjectPanelShowFlagsValues.ppsfSheetNumbers);
			}
			else
			{
				ShowFlags.Unset(TProjectPanelShowFlagsValues.ppsfSheetNumbers);
			}

			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Components And Nets", ShowFlags.ContainsValue(TProjectPanelShowFlagsValues.ppsfComponentsAndNets)))
			{
				ShowFlags.Set(TProjectPanelShowFlagsValues.ppsfComponentsAndNets);
			}
			else
			{
				ShowFlags.Unset(TProjectPanelShowFlagsValues.ppsfComponentsAndNets);
			}

			// Project panel click action
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP One Click Open", ClickAction == TProjectPanelClickAction.ppcaOpen))
			{
				ClickAction = TProjectPanelClickAction.ppcaOpen;
			}
			else if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP One Click Activate", ClickAction == TProjectPanelClickAction.cpPreviewDoc))
			{
				ClickAction = TProjectPanelClickAction.cpPreviewDoc;
			}
			else
			{
				ClickAction = TProjectPanelClickAction.ppcaNone;
			}

			// Project panel expanding
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Expand None", Expanding == TProjectPanelExpanding.ppxNone))
			{
				Expanding = TProjectPanelExpanding.ppxNone;
			}
			// As with grouping, a later true key overrides an earlier one, so 'PRP Expand All'
			// beats every other expanding key.
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Expand One Level", Expanding == TProjectPanelExpanding.ppxOneLevel))
			{
				Expanding = TProjectPanelExpanding.ppxOneLevel;
			}
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Expand Source", Expanding == TProjectPanelExpanding.ppxSource))
			{
				Expanding = TProjectPanelExpanding.ppxSource;
			}
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Expand All", Expanding == TProjectPanelExpanding.ppxAll))
			{
				Expanding = TProjectPanelExpanding.ppxAll;
			}
			// ShowStructure is edited in a local copy and assigned back once, after all five keys
			// have been applied.
			TProjectPanelShowStructure newShowStructure = ShowStructure;
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Project Structure", newShowStructure.ContainsValue(TProjectPanelShowStructureValues.ppssProject)))
			{
				newShowStructure.Set(TProjectPanelShowStructureValues.ppssProject);
			}
			else
			{
				newShowStructure.Unset(TProjectPanelShowStructureValues.ppssProject);
			}
			// The key names pair with values exactly as in ExportToOptions: 'Document Structure'
			// goes with ppssSchDocument and 'Schematic Documents' with ppssDocument. Changing the
			// pairing on one side alone would swap them on reload.
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Document Structure", newShowStructure.ContainsValue(TProjectPanelShowStructureValues.ppssSchDocument)))
			{
				newShowStructure.Set(TProjectPanelShowStructureValues.ppssSchDocument);
			}
			else
			{
				newShowStructure.Unset(TProjectPanelShowStructureValues.ppssSchDocument);
			}
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Schematic Documents", newShowStructure.ContainsValue(TProjectPanelShowStructureValues.ppssDocument)))
			{
				newShowStructure.Set(TProjectPanelShowStructureValues.ppssDocument);
			}
			else
			{
				newShowStructure.Unset(TProjectPanelShowStructureValues.ppssDocument);
			}
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Sheet Symbols", newShowStructure.ContainsValue(TProjectPanelShowStructureValues.ppssSymbol)))
			{
				newShowStructure.Set(TProjectPanelShowStructureValues.ppssSymbol);
			}
			else
			{
				newShowStructure.Unset(TProjectPanelShowStructureValues.ppssSymbol);
			}
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Components", newShowStructure.ContainsValue(TProjectPanelShowStructureValues.ppssComponent)))
			{
				newShowStructure.Set(TProjectPanelShowStructureValues.ppssComponent);
			}
			else
			{
				newShowStructure.Unset(TProjectPanelShowStructureValues.ppssComponent);
			}
			ShowStructure = newShowStructure;

			// ComponentsGrouping changes only when StringToProjectPanelComponentsGrouping reports
			// success; otherwise the current value stays. Unlike the boolean reads, the default
			// argument here is string.Empty rather than the current value.
			TProjectPanelComponentsGrouping tmpComponentsGrouping;
			if (WorkspacePreferencesUtils.StringToProjectPanelComponentsGrouping(
				reader.ReadString(WorkspacePreferences.Section_WorkspacePreferences, "Components Group By", string.Empty), out tmpComponentsGrouping))
			{
				ComponentsGrouping = tmpComponentsGrouping;
			}
		}

		/// <summary>
		/// Writes one boolean per choice (true only for the current one), the two bit sets member
		/// by member, and the components grouping as text. The keys written are the same ones
		/// ImportFromOptions reads, though in a different order.
		/// </summary>
		public void ExportToOptions(IOptionsWriter writer)
		{
			// Project panel grouping
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Group None", Grouping == TProjectPanelGrouping.ppgNone);
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Group By Type", Grouping == TProjectPanelGrouping.ppgByType);
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Group By Class", Grouping == TProjectPanelGrouping.ppgByClass);

			// Project panel sorting
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Sort By Name", Sorting == TProjectPanelSorting.ppsByName);
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Sort By Order", Sorting == TProjectPanelSorting.ppsByOrder);
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Sort By Status", Sorting == TProjectPanelSorting.ppsByStatus);
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Sort By VCS Status", Sorting == TProjectPanelSorting.ppsByVCSStatus);
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Sort Ascending", SortAscending);

			// Project panel show flag
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Status", ShowFlags.ContainsValue(TProjectPanelShowFlagsValues.ppsfStatus));
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Position", ShowFlags.ContainsValue(TProjectPanelShowFlagsValues.ppsfPosition));
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Grid", ShowFlags.ContainsValue(TProjectPanelShowFlagsValues.ppsfGrid));
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show VCS Status", ShowFlags.ContainsValue(TProjectPanelShowFlagsValues.ppsfVCSStatus));

			// Project panel click action
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP One Click Open", ClickAction == TProjectPanelClickAction.ppcaOpen);
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP One Click Activate", ClickAction == TProjectPanelClickAction.cpPreviewDoc);

			// Project panel expanding
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Expand None", Expanding == TProjectPanelExpanding.ppxNone);
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Expand One Level", Expanding == TProjectPanelExpanding.ppxOneLevel);
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Expand Source", Expanding == TProjectPanelExpanding.ppxSource);
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Expand All", Expanding == TProjectPanelExpanding.ppxAll);

			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Project Structure", ShowStructure.ContainsValue(TProjectPanelShowStructureValues.ppssProject));
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Document Structure", ShowStructure.ContainsValue(TProjectPanelShowStructureValues.ppssSchDocument));
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Schematic Documents", ShowStructure.ContainsValue(TProjectPanelShowStructureValues.ppssDocument));
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Sheet Symbols", ShowStructure.ContainsValue(TProjectPanelShowStructureValues.ppssSymbol));
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Components", ShowStructure.ContainsValue(TProjectPanelShowStructureValues.ppssComponent));

			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Automatic Sheet Numbering", ShowFlags.ContainsValue(TProjectPanelShowFlagsValues.ppsfSheetNumbers));
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Components And Nets", ShowFlags.ContainsValue(TProjectPanelShowFlagsValues.ppsfComponentsAndNets));

			// ComponentsGrouping is saved by indexing ProjectPanelComponentsGroupByStrings with
			// its integer value, so that array needs an entry for every ordinal in use.
			writer.WriteString(WorkspacePreferences.Section_WorkspacePreferences, "Components Group By", WorkspacePreferencesUtils.ProjectPanelComponentsGroupByStrings[(int)ComponentsGrouping]);
		}

		/// <summary>
		/// The interface getters return the properties as they are.
		/// </summary>
		public TProjectPanelClickAction GetClickAction()
		{
			return ClickAction;
		}

		public TProjectPanelComponentsGrouping GetComponentsGrouping()
		{
			return ComponentsGrouping;
		}

		public TProjectPanelExpanding GetExpanding()
		{
			return Expanding;
		}

		public TProjectPanelGrouping GetGrouping()
		{
			return Grouping;
		}

		public TProjectPanelShowFlags GetShowFlags()
		{
			return ShowFlags;
		}

		public TProjectPanelShowStructure GetShowStructure()
		{
			return ShowStructure;
		}

		public bool GetSortAscending()
		{
			return SortAscending;
		}

		public TProjectPanelSorting GetSorting()
		{
			return Sorting;
		}

		/// <summary>
		/// Goes through the Sorting setter, so unlike SetSortingSilently it notifies the owner when
		/// the value changes.
		/// </summary>
		public void SetSorting(TProjectPanelSorting argValue)
		{
			Sorting=argValue;
		}

		/// <summary>
		/// Also notifies the owner on a real change, through the SortAscending setter.
		/// </summary>
		public void SetSortAscending(bool argValue)
		{
			SortAscending = argValue;
		}

		/// <summary>
		/// The remaining setters assign auto-properties directly and do not notify the owner.
		/// </summary>
		public void SetGrouping(TProjectPanelGrouping argValue)
		{
			Grouping = argValue;
		}

		public void SetClickAction(TProjectPanelClickAction argValue)
		{
			ClickAction = argValue;
		}

		public void SetExpanding(TProjectPanelExpanding argValue)
		{
			Expanding = argValue;
		}

		public void SetComponentsGrouping(TProjectPanelComponentsGrouping argValue)
		{
			ComponentsGrouping = argValue;
		}

		/// <summary>
		/// Stores the given bit set as is; ImportFromOptions later sets and clears members on
		/// whatever ShowFlags holds.
		/// </summary>
		public void SetShowFlags(TProjectPanelShowFlags argValue)
		{
			ShowFlags = argValue;
		}

		public void SetShowStructure(TProjectPanelShowStructure argValue)
		{
			ShowStructure = argValue;
		}
	}
}
