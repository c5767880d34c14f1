using System;
using Melnotro.TemplateManager.Common.Interfaces;
using RT_Workspace;
using RT_DM_Exports;
using Melnotro.TemplateManager.Common;

namespace Melnotro.TemplateManager.DataInfo
{
	/// <summary>
	/// Represents the default template settings
	/// </summary>
	public class DefaultTemplateInfo : IDefaultTemplateInfo
	{
		#region Fields

		private TTemplateKind kind;
		private String docKind;
		private String path;
		private String itemGuid;
		#endregion
		/// <summary>
		/// Returns the template kind
		/// </summary>
		/// <returns>The template kind</returns>
		public TTemplateKind Kind()
		{
			return kind;
		}
		/// <summary>
		/// Returns the template document kind
		/// </summary>
		/// <returns>The template document kind</returns>
		public String DocKind()
		{
			return docKind;
		}
		/// <summary>
		/// Returns the template path
		/// </summary>
		/// <returns>The local path or the vault item URL</returns>
		public String Path()
		{
			return path;
		}
		/// <summary>
		/// Returns the sub template kind.
		/// </summary>
		/// <returns>The document kind for project templates, otherwise String.Empty</returns>
		public String SubKind()
		{
			// Only project templates have a sub kind, which is their document kind.
			if (kind != TTemplateKind.tkProject)
				return String.Empty;

			return docKind;
		}
		/// <summary>
		/// Returns the template vault item GUID
		/// </summary>
		/// <returns>The template vault item GUID</returns>
		public String ItemGuid()
		{
			return itemGuid;
		}

		/// <summary>
		/// Creates a new instance
		/// </summary>
		/// <param name="kind">The template kind.</param>
		/// <param name="docKind">The document kind.</param>
		/// <param name="path">The translated path.</param>
		public DefaultTemplateInfo(TTemplateKind kind, String docKind, String path)
		{
			this.kind = kind;
			this.docKind = docKind;
			this.path = path;
			// The item GUID is set only when the path parses as a vault item link; local paths
			// leave it null.
			if (Utils.TryToParseVaultItemLink(path, out String vaultGuid, out String guid))
				itemGuid = guid;
		}
	}
}
