/*
 * A workspace object holding free text, shown in trees as "Text Frame" and in list views as one
 * row per line of that text.
 */
using EDP;
using Rt_TreeListAdapter;
using RT_Workspace;
using Rt_Workspace;
using System.Runtime.CompilerServices;
using DXP;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
	internal class TextFrame : Connective
	{
		public string Text;

		public TextFrame(Connective aSheet)
			: base(aSheet)
		{
			Text = string.Empty;
			ObjectKind = TWorkspaceObjectId.eIdTextFrame;
		}

		public TextFrame(Connective aSourceDocument, Connective aSource)
			: base(aSourceDocument, aSource)
		{
			ObjectKind = TWorkspaceObjectId.eIdTextFrame;
		}

		protected override IAdapter DoCreateAdapter()
		{
			return new TextFrameAdapter(this);
		}

		public TextFrame Replicate(Connective aDocument)
		{
			// The copy is made with the single-argument constructor and takes over only Text.
			TextFrame obj = new TextFrame(aDocument)
			{
				Text = Text
			};
			return obj;
		}

		public override string GetState_TreeDescriptorString()
		{
			return "Text Frame";
		}

		public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode)
		{
			return base.Export_ToTreeView(treeView, treeNode);
		}

		public override void Export_ToListView(ITree listView)
		{
			base.Export_ToListView(listView);
			TStringList lines = new TStringList();
			GetState_FillStringList(lines);
			for (int i = 0; i < lines.Count; i++)
			{
				AddListViewLine(listView, "Line " + (i + 1), lines[i]);
			}
		}

		public bool GetState_FillStringList(TStringList list)

		{
			// Clears the list first, so earlier contents never mix with the text; the result is
			// always true.
			list.Clear();
			list.Text = Text;
			return true;
		}

		private static void AddListViewLine(ITree listView, string name, string value)
		{
			// The name goes to column 0 and the value to column 1, both trimmed.
			ITreeNode iTreeNode = listView.Add();
			iTreeNode.SetString(0, name.Trim());
			iTreeNode.SetString(1, value.Trim());
		}
	}
}
