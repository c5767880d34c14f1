/*
 * A to-do entry that round-trips through a single text line of Name=value pairs joined by '|'.
 * GetAsText always writes Name and writes every other field only when it differs from its default,
 * encoding Name with EncodeMultiLine. SetAsText resets every field to those defaults, reads back
 * whichever keys DXP.ParameterList finds, and decodes Name last. Both a new item and a parse that
 * finds no UID get a fresh ID from DM_GenerateUniqueID.
 */
using EDP;
using EDP.Session;
using DXP;

namespace Melnotro.WorkspaceManager.DataModel
{
	internal class ToDoItem
	{
		public enum ToDoItemPriority
		{
			tdpLowest,
			tdpLow,
			tdpNormal,
			tdpHigh,
			tdpHighest
		}

		public enum ToDoItemState
		{
			tdsToDo,
			tdsDone
		}

		/// <summary>
		/// These match the literal keys that GetAsText and SetAsText use.
		/// </summary>
		public const string ToDoName = "Name";

		public const string ToDoDocument = "Document";

		public const string ToDoPriority = "Priority";

		public const string ToDoState = "State";

		public const string ToDoOwner = "Owner";

		public const string ToDoCategory = "Category";

		public const string ToDoUniqueID = "UID";

		public string Name { get; set; }

		public string DocumentPath { get; set; }

		public string Category { get; set; }

		public string Owner { get; set; }

		public ToDoItemPriority Priority { get; set; }

		public ToDoItemState State { get; set; }

		public string UniqueID { get; set; }

		public ToDoItem()
		{
			Name = string.Empty;
			DocumentPath = string.Empty;
			Priority = ToDoItemPriority.tdpNormal;
			State = ToDoItemState.tdsToDo;
			Owner = string.Empty;
			Category = string.Empty;
			UniqueID = EDP.GlobalVars.EDPWorkspace.DM_GenerateUniqueID();
		}

		public static ToDoItem MakeToDoItem(string anItem)
		{
			ToDoItem obj = new ToDoItem
			{
				AsText = anItem
			};
			return obj;
		}

		public string AsText
		{
			get
			{
				return GetAsText();
			}
			set
			{
				SetAsText(value);
			}
		}

		private string GetAsText()
		{
			string text = "Name=" + StringUtils.EncodeMultiLine(Name);
			if (!string.IsNullOrEmpty(DocumentPath))
			{
				text = text + "|Document=" + DocumentPath;
			}
			// tdpNormal (2) and tdsToDo (0) are the defaults and are left out. For example,
			// Priority tdpHigh with State tdsDone adds "|Priority=3|State=1".
			if (Priority != ToDoItemPriority.tdpNormal)
			{
				text = text + "|Priority=" + (int)Priority;
			}
			if (State != 0)
			{
				text = text + "|State=" + (int)State;
			}
			if (!string.IsNullOrEmpty(Owner))
			{
				text = text + "|Owner=" + Owner;
			}
			if (!string.IsNullOrEmpty(Category))
			{
				text = text + "|Category=" + Category;
			}
			if (!string.IsNullOrEmpty(UniqueID))
			{
				text = text + "|UID=" + UniqueID;
			}
			return text;
		}

		private void SetAsText(string value)
		{
			Name = string.Empty;
			DocumentPath = string.Empty;
			Priority = ToDoItemPriority.tdpNormal;
			State = ToDoItemState.tdsToDo;
			Owner = string.Empty;
			Category = string.Empty;
			// Fields are reset before parsing, so keys missing from value leave defaults rather
			// than earlier contents.
			UniqueID = EDP.GlobalVars.EDPWorkspace.DM_GenerateUniqueID();
			DXP.ParameterList parameterList = new DXP.ParameterList(value);
			string aValue = null;
			int result = 0;
			if (parameterList.GetParameterAsString("Name", ref aValue))
			{
				Name = aValue;
			}
			if (parameterList.GetParameterAsString("Document", ref aValue))
			{
				DocumentPath = aValue;
			}
			// Priority and State are set only when the value parses as an int; otherwise the reset
			// default stays.
			if (parameterList.GetParameterAsString("Priority", ref aValue) && int.TryParse(aValue, out result))
			{
				Priority = (ToDoItemPriority)result;
			}
			if (parameterList.GetParameterAsString("State", ref aValue) && int.TryParse(aValue, out result))
			{
				State = (ToDoItemState)result;
			}
			if (parameterList.GetParameterAsString("Owner", ref aValue))
			{
				Owner = aValue;
			}
			if (parameterList.GetParameterAsString("Category", ref aValue))
			{
				Category = aValue;
			}
			if (parameterList.GetParameterAsString("UID", ref aValue))
			{
				UniqueID = aValue;
			}
			// Decoding runs once after parsing, pairing with the EncodeMultiLine call in
			// GetAsText.
			Name = StringUtils.DecodeMultiline(Name);
		}
	}
}
