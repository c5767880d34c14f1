/*
 * Wraps a harness library component rectangle whose vault, item, revision, design-item and library
 * fields all live on the underlying data object. The library identifier and identifier kind are
 * derived from the source library name and vault GUID rather than stored. An import from the user
 * is bracketed by a pre-step and a post-step. The pre-step records the design item id. The
 * post-step compares the recorded id with the current one and, when they differ, updates the
 * component from its library.
 */
using Melnotro.Edp.Classes;
using Melnotro.Sch.Base.EdpUtils;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Base;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Objects.Harness;
using Melnotro.Sch.DataModel.Objects.Parameters;
using Basic;
using DatabaseLib;
using RT_ComponentSearch;
using RT_Library;
using Rt_Schematic;
using SCHInterfaces;
using System;

namespace Melnotro.Sch.DataModel.EngineObjects.Harness
{
	public class SchHarnessLibraryConnectivity : SchRectangleWithParameters, ISch_LibraryComponent, ISchLibraryComponent
	{
		/// <summary>
		/// Resolved by a cast on every access, so it is null whenever the data object is not a
		/// SchDataHarnessLibraryConnectivity.
		/// </summary>
		private SchDataHarnessLibraryConnectivity DataObject => GetDataObject() as SchDataHarnessLibraryConnectivity;
		/// <summary>
		/// Holds the design item id captured by PreProcess_Import_FromUser.
		/// PostProcess_Import_FromUser depends on that pre-step having run first in the same
		/// import.
		/// </summary>
		private string saveDesignItemId = string.Empty;

		protected SchHarnessLibraryConnectivity(SchDataRectangle dataObject)
			: base(dataObject)
		{
		}

		public void SetState_VaultGUID(string value)
		{
			DataObject.SetVaultGUID(value);
		}

		public void SetState_ItemGUID(string value)
		{
			DataObject.SetItemGUID(value);
		}

		public void SetState_RevisionGUID(string value)
		{
			DataObject.SetRevisionGUID(value);
		}

		public void SetState_DesignItemId(string value)
		{
			DataObject.SetDesignItemId(value);
		}

		public void SetState_SourceLibraryName(string value)
		{
			DataObject.SetSourceLibraryName(value);
		}

		public void SetState_LibraryPath(string value)
		{
			DataObject.SetLibraryPath(value);
		}

		public void SetState_UseLibraryName(bool value)
		{
			DataObject.SetUseLibraryName(value);
		}

		public string GetState_VaultGUID()
		{
			return DataObject.GetVaultGUID();
		}

		public string GetState_ItemGUID()
		{
			return DataObject.GetItemGUID();
		}

		public string GetState_RevisionGUID()
		{
			return DataObject.GetRevisionGUID();
		}

		public string GetState_DesignItemId()
		{
			return DataObject.GetDesignItemId();
		}

		public string GetState_SourceLibraryName()
		{
			return DataObject.GetSourceLibraryName();
		}

		public string GetState_LibraryIdentifier()
		{
			// The kind is computed first from the same library name and vault GUID, then passed in
			// alongside them, with an empty string in the third position.
			return RtLibraryExt.CalculateLibraryIdentifier(GetState_LibIdentifierKind(), DataObject.GetSourceLibraryName(), string.Empty, DataObject.GetVaultGUID());
		}

		public bool GetState_UseLibraryName()
		{
			return DataObject.GetUseLibraryName();
		}

		public TLibIdentifierKind GetState_LibIdentifierKind()
		{
			return RtLibraryExt.GetLibIdentifierKindFromIdentifier(DataObject.GetSourceLibraryName(), DataObject.GetVaultGUID());
		}

		public string GetState_LibraryPath()
		{
			return DataObject.GetLibraryPath();
		}

		public void ValidateLink()
		{
			ComponentLibraryUtils.ValidateLink(this);
		}

		public override void PreProcess_Import_FromUser()
		{
			base.PreProcess_Import_FromUser();
			// Must run after the base pre-step and before the import changes the data. Otherwise
			// the post-step has nothing to compare against.
			saveDesignItemId = DataObject.GetDesignItemId();
		}

		public override void PostProcess_Import_FromUser()
		{
			base.PostProcess_Import_FromUser();
			UpdateFromLibraryIfNecessary(saveDesignItemId);
		}

		public void ApplyChosenComponent(TComponentSearchResult destComponent)
		{
			ComponentLibraryUtils.ApplyChosenComponent(destComponent, DataObject, GetState_Comment());
		}

		public void ShowInVaultExplorer()
		{
			ComponentLibraryUtils.ShowInVaultExplorer(this);
		}

		/// <summary>
		/// Returns null here, so every comment-text step in this class is skipped unless a subclass
		/// overrides this method.
		/// </summary>
		public virtual ISchParameter GetState_Comment()
		{
			return null;
		}

		private void UpdateFromLibraryIfNecessary(string designItemId)
		{
			// The comparison ignores case, so changing "abc" to "ABC" triggers no library update.
			// Note that the call below passes the saveDesignItemId field, not the parameter. The
			// only shown caller passes that same field.
			if (!string.Equals(designItemId, DataObject.GetDesignItemId(), StringComparison.OrdinalIgnoreCase))
			{
				HarnessLibraryUtils.UpdateHarnessLibraryComponentFromLibrary(this, ParametrizedImplementation, saveDesignItemId, false);
			}

			// Rewrites the comment only when it still shows the old id, so a comment the user
			// edited by hand is left alone. For example, old id "R1", comment "r1" and new id "R2"
			// give a comment of "R2".
			if (string.Equals(GetState_Comment()?.GetState_Text(), designItemId, StringComparison.OrdinalIgnoreCase))
			{
				GetState_Comment()?.SetState_Text(DataObject.GetDesignItemId());
			}
		}

		private void UpdatePart_PreProcess()
		{
			GraphicallyInvalidate();
			// Invalidates before notifying. The notification is skipped when no IRobotManager is
			// registered.
			IoCProvider.ResolveOptional<IRobotManager>()?.SendMessage(this, IntPtr.Zero, 2, IntPtr.Zero);
		}

		private void UpdatePart_PostProcess()
		{
			// Mirrors the pre-step in reverse order: it notifies first and then invalidates.
			IoCProvider.ResolveOptional<IRobotManager>()?.SendMessage(this, IntPtr.Zero, 3, IntPtr.Zero);
			GraphicallyInvalidate();
		}
	}
}
