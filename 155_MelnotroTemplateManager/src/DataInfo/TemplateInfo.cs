/*
 * Holds one template's description for the workspace interface, created only through CreateLocal
 * or CreateServer. Local templates take their name from the file name and read their parameters
 * from the file on the UI thread. Server templates carry vault, item, revision and folder
 * identifiers and start with an empty parameter list. After construction only the parameter list
 * can be replaced.
 */
using System.Windows;
using System.Windows.Threading;
using Melnotro.TemplateManager.Extensions;
using RT = RT_Workspace;

namespace Melnotro.TemplateManager.DataInfo
{
	public class TemplateInfo : RT.ITemplateInfo
	{
		private RT.TTemplateSource source;
		private RT.TTemplateKind kind;
		private string subKind;
		private string displayName;
		private string name;
		private string fullFileName;
		private string vaultGUID;
		private string itemGUID;
		private string itemHRID;
		private string itemRevisionGUID;
		private string itemRevisionHRID;
		private string itemRevisionStateGUID;
		private string folderGUID;
		private string description;
		private string note;
		private string link;
		private bool isApplicable;
		private RT.ITemplateParameterList parameters;

		/// <summary>
		/// Private, so instances come only from the two factories. A null parameter list is
		/// replaced by a new empty TemplateParameterList, so GetParameters returns null only after
		/// SetParameters stores null.
		/// </summary>
		private TemplateInfo(
			RT.TTemplateSource source,
			RT.TTemplateKind kind,
			string subKind,
			string displayName,
			string name,
			string fullFileName,
			string vaultGUID,
			string itemGUID,
			string itemHRID,
			string itemRevisionGUID,
			string itemRevisionHRID,
			string itemRevisionStateGUID,
			string folderGUID,
			string description,
			string note,
			string link,
			bool isApplicable,
			RT.ITemplateParameterList parameters = null)
		{
			this.source = source;
			this.kind = kind;
			this.subKind = subKind;
			this.displayName = displayName;
			this.name = name;
			this.fullFileName = fullFileName;
			this.vaultGUID = vaultGUID;
			this.itemGUID = itemGUID;
			this.itemHRID = itemHRID;
			this.itemRevisionGUID = itemRevisionGUID;
			this.itemRevisionHRID = itemRevisionHRID;
			this.itemRevisionStateGUID = itemRevisionStateGUID;
			this.folderGUID = folderGUID;
			this.description = description;
			this.note = note;
			this.link = link;
			this.isApplicable = isApplicable;
			this.parameters = parameters ?? new TemplateParameterList();
		}

		/// <summary>
		/// For example, "C:\Templates\Board.SchDot" gives Name and DisplayName "Board". All
		/// identifier, description and note fields become empty strings and IsApplicable is true.
		/// The call waits on the UI thread when made from another thread.
		/// </summary>
		public static TemplateInfo CreateLocal(
			RT.TTemplateKind kind,
			string subKind,
			string fullFileName,
			string link = "")
		{
			var name = System.IO.Path.GetFileNameWithoutExtension(fullFileName);
			return new TemplateInfo(
				RT.TTemplateSource.tsLocal,
				kind,
				subKind,
				name,
				name,
				fullFileName,
				string.Empty,
				string.Empty,
				string.Empty,
				string.Empty,
				string.Empty,
				string.Empty,
				string.Empty,
				string.Empty,
				string.Empty,
				link,
				true,
				ReadTemplateParametersFromFileInMain(fullFileName));
		}

		/// <summary>
		/// Runs the workspace helper's read on the thread that owns Application.Current. From any
		/// other thread it goes through Dispatcher.Invoke, which blocks the caller until the read
		/// finishes and then returns its value.
		/// </summary>
		private static RT.ITemplateParameterList ReadTemplateParametersFromFileInMain(string templateFilename)
		{
			if (!Application.Current.CheckAccess())
			{
				return Application.Current.Dispatcher.Invoke(() =>
					EDP.GlobalVars.WorkspaceHelper.ReadTemplateParametersFromFile(templateFilename));
			}
			return EDP.GlobalVars.WorkspaceHelper.ReadTemplateParametersFromFile(templateFilename);
		}

		/// <summary>
		/// The given file name, empty by default, becomes FullFileName. No list is passed to the
		/// constructor, so the template starts with an empty parameter list.
		/// </summary>
		public static TemplateInfo CreateServer(
			RT.TTemplateKind kind,
			string subKind,
			string displayName,
			string name,
			string vaultGUID,
			string itemGUID,
			string itemHRID,
			string itemRevisionGUID,
			string itemRevisionHRID,
			string itemRevisionStateGUID,
			string folderGUID,
			string description,
			string note,
			string link = "",
			bool isApplicable = true,
			string filename = "")
		{
			return new TemplateInfo(
				RT.TTemplateSource.tsServer,
				kind,
				subKind,
				displayName,
				name,
				filename,
				vaultGUID,
				itemGUID,
				itemHRID,
				itemRevisionGUID,
				itemRevisionHRID,
				itemRevisionStateGUID,
				folderGUID,
				description,
				note,
				link,
				isApplicable);
		}

		public RT.TTemplateSource Source()
		{
			return source;
		}

		public RT.TTemplateKind Kind()
		{
			return kind;
		}

		public string SubKind()
		{
			return subKind;
		}

		public string DisplayName()
		{
			return displayName;
		}

		public string Name()
		{
			return name;
		}

		public string FullFileName()
		{
			return fullFileName;
		}

		public string VaultGUID()
		{
			return vaultGUID;
		}

		public string ItemGUID()
		{
			return itemGUID;
		}

		public string ItemHRID()
		{
			return itemHRID;
		}

		public string ItemRevisionGUID()
		{
			return itemRevisionGUID;
		}

		public string ItemRevisionHRID()
		{
			return itemRevisionHRID;
		}

		public string ItemRevisionStateGUID()
		{
			return itemRevisionStateGUID;
		}

		public string FolderGUID()
		{
			return folderGUID;
		}

		public string Description()
		{
			return description;
		}

		public string Note()
		{
			return note;
		}

		public string Link()
		{
			return link;
		}

		public bool IsApplicable()
		{
			return isApplicable;
		}

		public RT.ITemplateParameterList GetParameters()
		{
			return parameters;
		}

		/// <summary>
		/// Replaces the list object itself, and GetParameters returns whatever was stored,
		/// including null.
		/// </summary>
		public void SetParameters(RT.ITemplateParameterList argValue)
		{
			parameters = argValue;
		}

		public string GetIconFileName()
		{
			return kind.ToIconFileName();
		}

		/// <summary>
		/// Joins the display name and the kind's icon file name with three U+0002 characters
		/// between them.
		/// </summary>
		public string GetTemplateCaption()
		{
			return $"{DisplayName()}{'\u0002'}{'\u0002'}{'\u0002'}{GetIconFileName()}";
		}
	}
}
