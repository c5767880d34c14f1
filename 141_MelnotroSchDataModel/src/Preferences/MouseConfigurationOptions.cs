/*
 * Keeps one ConfigMouseAction for every TMouseActionKind value, while the usedActions set passed
 * to the constructor decides which of them take part in matching, string import/export and options
 * reader/writer import/export. The kinds are always walked in Enum.GetValues order, so that order
 * fixes both which action wins a match and the sequence of exported data. Resetting to defaults
 * touches every action, used or not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RT_ClientServerInterface;
using RT_MouseConfigurationOptions;

namespace Melnotro.Sch.DataModel.Preferences
{
	public class MouseConfigurationOptions : IMouseConfigurationOptions
	{
		private readonly Dictionary<TMouseActionKind, ConfigMouseAction> actions;

		private readonly TMouseActionKindSet usedActions;

		public MouseConfigurationOptions(TMouseActionKindSet usedActions)
		{
			actions = new Dictionary<TMouseActionKind, ConfigMouseAction>();
			// Every enum value gets an entry up front, so the actions[...] lookups elsewhere
			// cannot miss for a defined kind.
			foreach (TMouseActionKind item in Enum.GetValues(typeof(TMouseActionKind)).Cast<TMouseActionKind>())
			{
				actions[item] = new ConfigMouseAction(item);
			}
			this.usedActions = usedActions;
		}

		public IConfigMouseAction GetMatchedMouseAction(bool ctrlKeyState, bool shiftKeyState, bool altKeyState, TMouseButtonActionKind buttonAction)
		{
			// If two used actions share the same modifier keys and button action, the one earlier
			// in enum order wins; unused kinds never match, and no match returns null.
			return Enum.GetValues(typeof(TMouseActionKind)).Cast<TMouseActionKind>().Where((TMouseActionKind actionKind) => usedActions.ContainsValue(actionKind) && actions[actionKind].GetState_CtrlKeyPressed() == ctrlKeyState && actions[actionKind].GetState_ShiftKeyPressed() == shiftKeyState && actions[actionKind].GetState_AltKeyPressed() == altKeyState && actions[actionKind].GetState_MouseButtonAction() == buttonAction)
				.Select((TMouseActionKind actionKind) => actions[actionKind])
				.FirstOrDefault();
		}

		public bool IsUsedAction(TMouseActionKind mouseAction)
		{
			return usedActions.ContainsValue(mouseAction);
		}

		/// <summary>
		/// Returns the stored action even for kinds that are not in usedActions.
		/// </summary>
		public IConfigMouseAction GetState_Action(TMouseActionKind actionKind)
		{
			return actions[actionKind];
		}

		/// <summary>
		/// Used actions' texts are concatenated with no separator, in enum order.
		/// </summary>
		public string ExportToString()
		{
			StringBuilder sb = new StringBuilder();
			EnumUsedMouseActions(delegate(TMouseActionKind actionKind)
			{
				sb.Append(actions[actionKind].ExportToString());
			});
			return sb.ToString();
		}

		/// <summary>
		/// Every used action receives the whole parameters string, not a slice of it.
		/// </summary>
		public void ImportFromString(string parameters)
		{
			EnumUsedMouseActions(delegate(TMouseActionKind actionKind)
			{
				actions[actionKind].ImportFromString(parameters);
			});
		}

		public void ImportFromOptionsReader(IOptionsReader optionsReader)
		{
			EnumUsedMouseActions(delegate(TMouseActionKind actionKind)
			{
				actions[actionKind].ImportFromOptionsReader(optionsReader);
			});
		}

		public void ExportToOptionsWriter(IOptionsWriter optionsWriter)
		{
			EnumUsedMouseActions(delegate(TMouseActionKind actionKind)
			{
				actions[actionKind].ExportToOptionsWriter(optionsWriter);
			});
		}

		/// <summary>
		/// Unlike import and export, this resets all actions, including unused ones.
		/// </summary>
		public void SetState_Default()
		{
			foreach (TMouseActionKind item in Enum.GetValues(typeof(TMouseActionKind)).Cast<TMouseActionKind>())
			{
				actions[item].SetState_Default();
			}
		}

		/// <summary>
		/// Shared filter for the import and export methods: it calls mouseActions only for used
		/// kinds, in enum order.
		/// </summary>
		private void EnumUsedMouseActions(Action<TMouseActionKind> mouseActions)
		{
			foreach (TMouseActionKind item in Enum.GetValues(typeof(TMouseActionKind)).Cast<TMouseActionKind>())
			{
				if (usedActions.ContainsValue(item))
				{
					mouseActions(item);
				}
			}
		}
	}
}
