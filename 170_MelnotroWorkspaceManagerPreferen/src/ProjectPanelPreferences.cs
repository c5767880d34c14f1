using RT_ClientServerInterface;
using RT_Workspace;
using System;

namespace Melnotro.WorkspaceManager.Preferences
{
	/// <summary>
	/// Project tree view settings; the Sorting and SortAscending setters tell the owning
	/// WorkspacePreferences when they change.
	/// </summary>
	internal class ProjectPanelPreferences : IProjectPanelPreferences
	{
		private const TProjectPanelClickAction DefaultClickAction = TProjectPanelClickAction.cpPreviewDoc;
		/// <summary>
		/// Never assigned here, so SetState_Default applies the type's default value for ShowFlags
		/// and ShowStructure.
		/// </summary>
		private readonly TProjectPanelShowFlags cDefaultShowFlags;
		private readonly TProjectPanelShowStructure cDefaultShowStructure;
		private const TProjectPanelComponentsGrouping DefaultComponentsGrouping = TProjectPanelComponentsGrouping.cgName;
		private const TProjectPanelExpanding DefaultExpanding = TProjectPanelExpanding.chSource;
		private const TProjectPanelGrouping DefaultGrouping = TProjectPanelGrouping.cgType;
		private const bool DefaultSortAscending = true;
		private const TProjectPanelSorting DefaultSorting = TProjectPanelSorting.csOrder;
		/// <summary>
		/// Never assigned in this class, so SortingChanged works only if this field is set some
		/// other way.
		/// </summary>
		private readonly WorkspacePreferences workspacePreferences;

		public TProjectPanelClickAction ClickAction { get; set; }
		public TProjectPanelComponentsGrouping ComponentsGrouping { get; set; }
		public TProjectPanelExpanding Expanding { get; set; }
		public TProjectPanelGrouping Grouping { get; set; }
		public TProjectPanelShowFlags ShowFlags { get; set; }
		public TProjectPanelShowStructure ShowStructure { get; set; }

		private bool sortAscending;
		public bool SortAscending
		{
			get
			{
				return sortAscending;
			}
			set
			{
				// Assigning the same value does nothing, so the change notice fires only on a real
				// change.
				if (sortAscending == value)
				{
					return;
				}
				sortAscending = value;
				SortingChanged();
			}
		}

		private TProjectPanelSorting sorting;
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
		/// SortAscending goes through its setter and may notify, while sorting is set silently.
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

		private void SortingChanged()
		{
			workspacePreferences.ProjectPanelSortingChanged();
		}
		/// <summary>
		/// Changes sorting without the change notice; used by load and reset so the owner is not
		/// told of a change during either.
		/// </summary>
		public void SetSortingSilently(TProjectPanelSorting value)
		{
			sorting = value;
		}

		/// <summary>
		/// Each mutually exclusive choice is stored as several booleans; for grouping, sorting and
		/// expanding the later keys win, so if two read true the last one checked is applied.
		/// </summary>
		public void ImportFromOptions(IOptionsReader reader)
		{
			// Project panel grouping
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Group None", Grouping == TProjectPanelGrouping.cgNone))
			{
				Grouping = TProjectPanelGrouping.cgNone;
			}
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Group By Type", Grouping == TProjectPanelGrouping.cgType))
			{
				Grouping = TProjectPanelGrouping.cgType;
			}
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Group By Class", Grouping == TProjectPanelGrouping.cgClass))
			{
				Grouping = TProjectPanelGrouping.cgClass;
			}

			// Project panel sorting
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Sort By Name", Sorting == TProjectPanelSorting.csName))
			{
				SetSortingSilently(TProjectPanelSorting.csName);
			}
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Sort By Order", Sorting == TProjectPanelSorting.csOrder))
			{
				SetSortingSilently(TProjectPanelSorting.csOrder);
			}
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Sort By Status", Sorting == TProjectPanelSorting.csStatus))
			{
				SetSortingSilently(TProjectPanelSorting.csStatus);
			}
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Sort By VCS Status", Sorting == TProjectPanelSorting.csVcsStatus))
			{
				SetSortingSilently(TProjectPanelSorting.csVcsStatus);
			}
			// Sets the field directly so loading never fires the sorting change notice.
			sortAscending = reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Sort Ascending", SortAscending);

			// Project panel show flag
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Status", ShowFlags.ContainsValue(TProjectPanelShowFlagsValues.pcsStatus)))
			{
				ShowFlags.Set(TProjectPanelShowFlagsValues.pcsStatus);
			}
			else
			{
				ShowFlags.Unset(TProjectPanelShowFlagsValues.pcsStatus);
			}
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Position", ShowFlags.ContainsValue(TProjectPanelShowFlagsValues.pcsPosition)))
			{
				ShowFlags.Set(TProjectPanelShowFlagsValues.pcsPosition);
			}
			else
			{
				ShowFlags.Unset(TProjectPanelShowFlagsValues.pcsPosition);
			}

			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Grid", ShowFlags.ContainsValue(TProjectPanelShowFlagsValues.pcsGrid)))
			{
				ShowFlags.Set(TProjectPanelShowFlagsValues.pcsGrid);
			}
			else
			{
				ShowFlags.Unset(TProjectPanelShowFlagsValues.pcsGrid);
			}

			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show VCS Status", ShowFlags.ContainsValue(TProjectPanelShowFlagsValues.pcsVcsStatus)))
			{
				ShowFlags.Set(TProjectPanelShowFlagsValues.pcsVcsStatus);
			}
			else
			{
				ShowFlags.Unset(TProjectPanelShowFlagsValues.pcsVcsStatus);
			}
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Automatic Sheet Numbering", ShowFlags.ContainsValue(TProjectPanelShowFlagsValues.pcsAutomaticOutputNumbering)))
			{
				ShowFlags.Set(TProjectPanelShowFlagsValues.pcsAutomaticOutputNumbering);
			}
			else
			{
				ShowFlags.Unset(TProjectPanelShowFlagsValues.pcsAutomaticOutputNumbering);
			}

			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Components And Nets", ShowFlags.ContainsValue(TProjectPanelShowFlagsValues.pcsComponentsAndNets)))
			{
				ShowFlags.Set(TProjectPanelShowFlagsValues.pcsComponentsAndNets);
			}
			else
			{
				ShowFlags.Unset(TProjectPanelShowFlagsValues.pcsComponentsAndNets);
			}

			// Project panel click action
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP One Click Open", ClickAction == TProjectPanelClickAction.cpOpenDoc))
			{
				ClickAction = TProjectPanelClickAction.cpOpenDoc;
			}
			else if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP One Click Activate", ClickAction == TProjectPanelClickAction.cpPreviewDoc))
			{
				ClickAction = TProjectPanelClickAction.cpPreviewDoc;
			}
			else
			{
				ClickAction = TProjectPanelClickAction.cpNothing;
			}

			// Project panel expanding
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Expand None", Expanding == TProjectPanelExpanding.chNone))
			{
				Expanding = TProjectPanelExpanding.chNone;
			}
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Expand One Level", Expanding == TProjectPanelExpanding.chOneLevel))
			{
				Expanding = TProjectPanelExpanding.chOneLevel;
			}
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Expand Source", Expanding == TProjectPanelExpanding.chSource))
			{
				Expanding = TProjectPanelExpanding.chSource;
			}
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Expand All", Expanding == TProjectPanelExpanding.chAll))
			{
				Expanding = TProjectPanelExpanding.chAll;
			}
			// Edits a local copy and assigns it back once all five flags are read.
			TProjectPanelShowStructure newShowStructure = ShowStructure;
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Project Structure", newShowStructure.ContainsValue(TProjectPanelShowStructureValues.pcssProject)))
			{
				newShowStructure.Set(TProjectPanelShowStructureValues.pcssProject);
			}
			else
			{
				newShowStructure.Unset(TProjectPanelShowStructureValues.pcssProject);
			}
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Document Structure", newShowStructure.ContainsValue(TProjectPanelShowStructureValues.pcssSource)))
			{
				newShowStructure.Set(TProjectPanelShowStructureValues.pcssSource);
			}
			else
			{
				newShowStructure.Unset(TProjectPanelShowStructureValues.pcssSource);
			}
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Schematic Documents", newShowStructure.ContainsValue(TProjectPanelShowStructureValues.pcssDocuments)))
			{
				newShowStructure.Set(TProjectPanelShowStructureValues.pcssDocuments);
			}
			else
			{
				newShowStructure.Unset(TProjectPanelShowStructureValues.pcssDocuments);
			}
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Sheet Symbols", newShowStructure.ContainsValue(TProjectPanelShowStructureValues.pcssSheetSymbols)))
			{
				newShowStructure.Set(TProjectPanelShowStructureValues.pcssSheetSymbols);
			}
			else
			{
				newShowStructure.Unset(TProjectPanelShowStructureValues.pcssSheetSymbols);
			}
			if (reader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Components", newShowStructure.ContainsValue(TProjectPanelShowStructureValues.pcssComponents)))
			{
				newShowStructure.Set(TProjectPanelShowStructureValues.pcssComponents);
			}
			else
			{
				newShowStructure.Unset(TProjectPanelShowStructureValues.pcssComponents);
			}
			ShowStructure = newShowStructure;

			TProjectPanelComponentsGrouping tmpComponentsGrouping;
			// Leaves ComponentsGrouping unchanged when the stored text is missing or does not
			// parse.
			if (WorkspacePreferencesUtils.StringToProjectPanelComponentsGrouping(
				reader.ReadString(WorkspacePreferences.Section_WorkspacePreferences, "Components Group By", string.Empty), out tmpComponentsGrouping))
			{
				ComponentsGrouping = tmpComponentsGrouping;
			}
		}

		/// <summary>
		/// Writes one boolean per choice, exactly one true, so ImportFromOptions can rebuild the
		/// choice from them.
		/// </summary>
		public void ExportToOptions(IOptionsWriter writer)
		{
			// Project panel grouping
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Group None", Grouping == TProjectPanelGrouping.cgNone);
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Group By Type", Grouping == TProjectPanelGrouping.cgType);
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Group By Class", Grouping == TProjectPanelGrouping.cgClass);

			// Project panel sorting
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Sort By Name", Sorting == TProjectPanelSorting.csName);
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Sort By Order", Sorting == TProjectPanelSorting.csOrder);
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Sort By Status", Sorting == TProjectPanelSorting.csStatus);
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Sort By VCS Status", Sorting == TProjectPanelSorting.csVcsStatus);
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Sort Ascending", SortAscending);

			// Project panel show flag
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Status", ShowFlags.ContainsValue(TProjectPanelShowFlagsValues.pcsStatus));
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Position", ShowFlags.ContainsValue(TProjectPanelShowFlagsValues.pcsPosition));
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Grid", ShowFlags.ContainsValue(TProjectPanelShowFlagsValues.pcsGrid));
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show VCS Status", ShowFlags.ContainsValue(TProjectPanelShowFlagsValues.pcsVcsStatus));

			// Project panel click action
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP One Click Open", ClickAction == TProjectPanelClickAction.cpOpenDoc);
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP One Click Activate", ClickAction == TProjectPanelClickAction.cpPreviewDoc);

			// Project panel expanding
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Expand None", Expanding == TProjectPanelExpanding.chNone);
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Expand One Level", Expanding == TProjectPanelExpanding.chOneLevel);
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Expand Source", Expanding == TProjectPanelExpanding.chSource);
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Expand All", Expanding == TProjectPanelExpanding.chAll);

			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Project Structure", ShowStructure.ContainsValue(TProjectPanelShowStructureValues.pcssProject));
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Document Structure", ShowStructure.ContainsValue(TProjectPanelShowStructureValues.pcssSource));
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Schematic Documents", ShowStructure.ContainsValue(TProjectPanelShowStructureValues.pcssDocuments));
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Sheet Symbols", ShowStructure.ContainsValue(TProjectPanelShowStructureValues.pcssSheetSymbols));
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Components", ShowStructure.ContainsValue(TProjectPanelShowStructureValues.pcssComponents));

			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Automatic Sheet Numbering", ShowFlags.ContainsValue(TProjectPanelShowFlagsValues.pcsAutomaticOutputNumbering));
			writer.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, "PRP Show Components And Nets", ShowFlags.ContainsValue(TProjectPanelShowFlagsValues.pcsComponentsAndNets));

			// Indexes ProjectPanelComponentsGroupByStrings by the enum's integer value, so that
			// array must keep the enum's order.
			writer.WriteString(WorkspacePreferences.Section_WorkspacePreferences, "Components Group By", WorkspacePreferencesUtils.ProjectPanelComponentsGroupByStrings[(int)ComponentsGrouping]);
		}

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

		public void SetSorting(TProjectPanelSorting argValue)
		{
			Sorting=argValue;
		}

		public void SetSortAscending(bool argValue)
		{
			SortAscending = argValue;
		}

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
