/*
 * Keeps one ConfigMouseAction per mouse action kind in a six-slot array indexed by the kind's
 * integer value. UsedActions picks the subset that takes part in string and options import and
 * export. All four of those methods visit kinds through EnumUsedMouseActions, while
 * SetState_Default resets every slot, whether used or not.
 */
using System;
using System.Linq;
using RT_ClientServerInterface;
using RT_MouseConfigurationOptions;

namespace Melnotro.WorkspaceManager.Preferences
{
	internal class MouseConfigurationOptions
	{
		/// <summary>
		/// The loops index this array by (int)kind from eZoom to eChangeChannel, so those kinds
		/// must map into 0 to 5.
		/// </summary>
		public ConfigMouseAction[] Actions = new ConfigMouseAction[6];
		public TMouseActionKind[] UsedActions;

		// Mouse actions here
		public static readonly TMouseActionKind[] AllMouseActionKindSet = {
			TMouseActionKind.eZoom,
			TMouseActionKind.eScrollVertical,
			TMouseActionKind.eScrollHorizontal,
			TMouseActionKind.eRunBoardInsight,
			TMouseActionKind.eChangeLayer,
			TMouseActionKind.eChangeChannel
		};

		public MouseConfigurationOptions() :
			this(AllMouseActionKindSet)
		{
		}

		public MouseConfigurationOptions(TMouseActionKind[] aUsedActions)
		{
			for (TMouseActionKind i = TMouseActionKind.eZoom;
				 (int)i <= (int)TMouseActionKind.eChangeChannel; i++)
			{
				Actions[(int)i] = new ConfigMouseAction(i);
			}
			UsedActions = aUsedActions;
		}

		/// <summary>
		/// Visits kinds in enum order, not in UsedActions order, and calls back once per kind even
		/// if UsedActions lists that kind twice.
		/// </summary>
		public void EnumUsedMouseActions(IEnumMouseActionsProc enumMouseActionsProc)
		{
			for (TMouseActionKind i = TMouseActionKind.eZoom;
				 (int)i <= (int)TMouseActionKind.eChangeChannel; i++)
			{
				if (UsedActions.Contains(i))
				{
					enumMouseActionsProc.Callback(i);
				}
			}
		}

		/// <summary>
		/// The same parameter string is handed to every used action, and each one parses it for
		/// itself.
		/// </summary>
		public void ImportFromString(string parameters)
		{
			EnumUsedMouseActions(new EnumMouseActionsProc
				(
					(TMouseActionKind kind) =>
					{
						Actions[(int)kind].ImportFromString(parameters);
					}
				)
			);
		}

		/// <summary>
		/// Concatenates each used action's text in enum order with no separator; when no actions
		/// are used, the result is an empty string.
		/// </summary>
		public string ExportToString()
		{
			string result = string.Empty;
			EnumUsedMouseActions(new EnumMouseActionsProc
				(
					(TMouseActionKind kind) =>
					{
						result += Actions[(int)kind].ExportToString();
					}
				)
			);
			return result;
		}

		public void ImportFromOptionsReader(IOptionsReader optionsReader)
		{
			EnumUsedMouseActions(new EnumMouseActionsProc
				(
					(TMouseActionKind kind) =>
					{
						Actions[(int)kind].ImportFromOptionsReader(optionsReader);
					}
				)
			);
		}

		public void ExportToOptionsWriter(IOptionsWriter aIniFile)
		{
			EnumUsedMouseActions(new EnumMouseActionsProc
				(
					(TMouseActionKind kind) =>
					{
						Actions[(int)kind].ExportToOptionsWriter(aIniFile);
					}
				)
			);
		}

		public void SetState_Default()
		{
			for (TMouseActionKind i = TMouseActionKind.eZoom;
				 (int)i <= (int)TMouseActionKind.eChangeChannel; i++)
				Actions[(int)i].SetState_Default();
		}
	}
}
