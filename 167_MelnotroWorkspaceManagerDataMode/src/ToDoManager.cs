/*
 * Maintains a project's to-do items in fItems, which loading, scanning and saving all share.
 * Update walks the project's logical documents. For each document that supports to-dos and is out
 * of date (or when forced), it replaces that document's items with those read from the open server
 * document. It then refreshes the view if the view is a to-do list frame. Import clears the list
 * and rebuilds it from numbered "ProjectToDo" values. Export writes only items without a document
 * path or in the FPGA-PCB category.
 */
using DXP;
using RT_ClientServerInterface;
using System;
using System.Collections.Generic;
using WS_Interfaces;
using RT_Workspace;
using Melnotro.Dxp.Classes;

namespace Melnotro.WorkspaceManager.DataModel
{
	internal class ToDoManager : AbstractObject
	{
		public IWSM_ProjectFrame View { get; set; }
		public const string FPGAPCBCategory = "FPGA-PCB Synchronize";
		private ConnectiveList fItems;
		private Connective project;

		public ToDoManager(Connective aProject) : base(null)
		{
			project = aProject;
			fItems = new ConnectiveList();
			View = null;
		}

		protected override IAdapter DoCreateAdapter()
		{
			return new ToDoManagerAdapter(this);
		}

		public void Export_ToFile(IOptionsWriter f, string sectionId)
		{
			// Keys are numbered from 1 over written items only. If items 0 and 2 qualify, they
			// become ProjectToDo1 and ProjectToDo2, with no gap for Import to stop at.
			int i = 1;
			for (int j = 0, endj = GetCount(); j < endj; j++)
			{
				ToDoItem item = GetItem(j);
				if ((System.String.IsNullOrEmpty(item.DocumentPath)) ||
					(StringUtils.SameText(item.Category, FPGAPCBCategory)))
				{
					f.WriteString(sectionId, "ProjectToDo" + i.ToString(),
						item.AsText);
					i++;
				}
			}
		}

		public void Import_FromFile(IOptionsReader f, string sectionId)
		{
			// Clearing happens before the section check, so a missing section leaves an empty list
			// without refreshing the view.
			Clear();
			if (!f.SectionExists(sectionId))
			{
				return;
			}
			// Reading stops at the first missing key; empty values are skipped but still consume
			// their index.
			for (int i = 1; f.ValueExists(sectionId, ValueId(i)); i++)
			{
				string itemText = f.ReadString(sectionId, ValueId(i), System.String.Empty);
				if (!System.String.IsNullOrEmpty(itemText))
				{
					AddItem(ToDoItem.MakeToDoItem(itemText));
				}
			}
			UpdateView();
			return;

			string ValueId(int index) { return "ProjectToDo" + index.ToString(); }
		}

		public int GetCount()
		{
			return fItems.Count;
		}

		public ToDoItem GetItem(int index)
		{
			// An out-of-range index yields null instead of throwing.
			if ((index >= 0) && (index < fItems.Count))
			{
				return (ToDoItem)fItems[index];
			}
			return null;
		}

		public void Clear()
		{
			fItems.FreeAll();
			fItems.Clear();
		}

		private void UpdateView()
		{
			if (View is IWSM_ToDoListFrame todolist)
			{
				todolist.UpdateItems();
			}
		}

		public void AddItem(ToDoItem anItem)
		{
			fItems.Add(anItem);
		}

		/// <summary>
		/// Adds without any duplicate check and always reports success.
		/// </summary>
		public bool AddItem(string anItem)
		{
			ToDoItem todoItem = new ToDoItem();
			todoItem.AsText = anItem;
			fItems.Add(todoItem);
			return true;
		}

		public void RemoveItem(ToDoItem anItem)
		{
			fItems.Remove(anItem);
			anItem = null;
		}

		public bool RemoveItem(string anItem)
		{
			ToDoItem item = FindItem(anItem);
			if (item != null)
			{
				RemoveItem(item);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Builds a throwaway item from the text only to derive its UniqueID. It returns the first
		/// stored item whose UniqueID matches case-insensitively.
		/// </summary>
		public ToDoItem FindItem(string anItem)
		{
			ToDoItem todoItem = new ToDoItem();
			todoItem.AsText = anItem;
			string itemUniqueID = todoItem.UniqueID;
			todoItem = null;
			for (int i = 0, endi = GetCount(); i < endi; i++)
			{
				todoItem = GetItem(i);
				if (StringUtils.SameText(itemUniqueID, todoItem.UniqueID))
				{
					return todoItem;
				}
			}
			return null;
		}

		public void Update(bool forceUpdate = false)
		{
			bool anyDocUpdated = false;
			int endi = GetDocumentCount();
			for (int i = 0; i < endi; i++)
			{
				SourceDocument document = GetDocument(i);
				if (document.SupportsToDo())
				{
					// forceUpdate rescans every to-do capable document and also forces the view
					// refresh below.
					if (forceUpdate || (document.ToDoCompileIsOutOfDate()))
					{
						anyDocUpdated = true;
						UpDateToDoForDocument(document);
					}
				}
			}
			if ((anyDocUpdated) || (forceUpdate))
			{
				UpdateView();
			}
		}

		private int GetDocumentCount()
		{
			return ((Project)project).LogicalDocuments.Count;
		}

		private SourceDocument GetDocument(int index)
		{
			return ((Project)project).LogicalDocuments[index];
		}

		private void UpDateToDoForDocument(SourceDocument document)
		{
			// Only already-open documents are found here. For a closed document the old items and
			// the compiled date stay untouched.
			IToDoDocument serverDocument = GetToDoDocumentByPath(document.FullPath);
			if (serverDocument == null)
			{
				return;
			}
			// Old items for this path are removed before the scan so that rescans do not
			// accumulate duplicates.
			RemoveItemsForDocumentPath(document.FullPath);
			serverDocument.ToDo_ScanBegin();
			try
			{
				int endi = serverDocument.ToDo_GetCount();
				for (int i = 0; i < endi; i++)
				{
					ToDoItem item = ToDoItem.MakeToDoItem(serverDocument.ToDo_GetItem(i));
					item.DocumentPath = document.FullPath;
					AddItem(item);
				}
			}
			finally
			{
				// ScanEnd and the compiled-date stamp run even if reading an item throws, so the
				// scan is always closed.
				serverDocument.ToDo_ScanEnd();
				document.UpdateToDoCompiledDate();
			}
		}

		public void RemoveItemsForDocumentPath(string documentPath)
		{
			// Walks backwards and nulls matching slots, then calls Pack once after the loop.
			for (int i = fItems.Count - 1; i >= 0; i--)
			{
				if (StringUtils.SameText(((ToDoItem)fItems[i]).DocumentPath, documentPath))
				{
					fItems[i] = null;
				}
			}
			fItems.Pack();
		}

		/// <summary>
		/// Without openAndShow, only a document that is already open is returned. With it, a closed
		/// document is opened by its kind, and ShowDocument is called even when it was already
		/// open. Non-to-do documents yield null.
		/// </summary>
		public static IToDoDocument GetToDoDocumentByPath(string aDocPath, bool openAndShow = false)
		{
			if (string.IsNullOrEmpty(aDocPath))
			{
				return null;
			}

			IServerDocument document;
			if (GlobalVars.Client.IsDocumentOpen(aDocPath))
			{
				document = GlobalVars.Client.GetDocumentByPath(aDocPath);
			}
			else if (openAndShow)
			{
				string documentKind = GlobalVars.Client.GetDocumentKindFromDocumentPath(aDocPath);
				document = GlobalVars.Client.OpenDocument(documentKind, aDocPath);
			}
			else
			{
				document = null;
			}
			if (openAndShow)
			{
				GlobalVars.Client.ShowDocument(document);
			}
			if (document is IToDoDocument toDoDocument)
			{
				return toDoDocument;
			}
			return null;
		}
	}
}
