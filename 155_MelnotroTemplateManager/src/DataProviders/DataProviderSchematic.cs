using System;
using DXP;
using RT_CommonInterfaces;
using Melnotro.TemplateManager.Common;
using Consts = Melnotro.TemplateManager.Common.Consts;
using RT_Workspace;
using Rt_EDMS;

namespace Melnotro.TemplateManager.DataProviders
{
	/// <summary>
	/// Schematic templates: files are found by extension locally and listed from the server's
	/// template configuration items.
	/// </summary>
	public class DataProviderSchematic : DataProviderBase
	{
		#region Properties
		/// <summary>
		/// Gets the file template extensions.
		/// </summary>
		protected override String[] FileTemplateExtensions
		{
			get { return Consts.FileTemplateExtensionsSchematic; }
		}

		/// <summary>
		/// Gets the kind.
		/// </summary>
		public override TTemplateKind Kind
		{
			get { return TTemplateKind.tkSchematic; }
		}

		/// <summary>
		/// Gets the content type unique identifier
		/// </summary>
		public override String ContentTypeGuid
		{
			// Must match the content type reported by the server for schematic revisions.
			get { return "864DA83E-1A67-4025-B131-2693EB12AAC6"; }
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
            FillServerTemplateListFromConfiguration(TConfigItemType.EDMS_CT_CM_TEMPLATE, Kind, forceRefresh, list);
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
