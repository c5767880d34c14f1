using System;
using DXP;
using RT_CommonInterfaces;
using Melnotro.TemplateManager.Common;
using Consts = Melnotro.TemplateManager.Common.Consts;
using RT_Workspace;
using Rt_EDMS;
using static System.Collections.Specialized.BitVector32;
using Melnotro.Dxp.Classes;
using Melnotro.TemplateManager.DataInfo;

namespace Melnotro.TemplateManager.DataProviders
{
	/// <summary>
	/// Output job templates: files are found by extension locally and listed from the server's
	/// template configuration items.
	/// </summary>
	public class DataProviderOutputJob : DataProviderBase
	{
		#region Constructors
		public DataProviderOutputJob()
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets the file template extensions.
		/// </summary>
		protected override String[] FileTemplateExtensions
		{
			get { return Consts.FileTemplateExtensionsOutputJob; }
		}

		/// <summary>
		/// Gets the kind.
		/// </summary>
		public override TTemplateKind Kind
		{
			get { return TTemplateKind.tkOutputJob; }
		}

		/// <summary>
		/// Gets the content type unique identifier
		/// </summary>
		public override String ContentTypeGuid
		{
			// Must match the content type reported by the server for output job revisions.
			get { return "DBFEA7B9-79E6-49F3-9107-9C259A6B26DE"; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Fills the server template list.
		/// </summary>
		/// <param name="forceRefresh">Force refresh.</param>
		/// <param name="list">Template list.</param>
		protected override void FillServerTemplateList(Boolean forceRefresh, IInterfaces list)
		{
			// Shares the general template configuration item type; only items of the output job
			// kind are listed.
			FillServerTemplateListFromConfiguration(TConfigItemType.EDMS_CT_CM_TEMPLATE, TTemplateKind.tkOutputJob, forceRefresh, list);
		}
		/// <summary>
		/// Invalidates the server cache
		/// </summary>
		protected override void InvalidateServerCache()
		{
			// Drops the cached configuration list for the shared template type, which other kinds
			// read from too.
			InvalidateServerConfigurationItemList(TConfigItemType.EDMS_CT_CM_TEMPLATE);
		}
		#endregion
	}
}
