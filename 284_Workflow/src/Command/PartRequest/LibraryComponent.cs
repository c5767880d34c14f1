using System.Linq;

namespace Workflow.Command.PartRequest
{
	/// <summary>
	/// Wraps a component library document, caching its component set, its first component
	/// definition and its type GUIDs on first access.
	/// </summary>
	internal class LibraryComponent
	{
		#region Public API

		/// <summary>
		/// A document kind must be specified in order to use this wrapper.
		/// </summary>
		public const string DocumentKind = "CMPLIB";

		/// <summary>
		/// The component library file extension.
		/// </summary>
		public const string FileExtension = ".CmpLib";

		public Rt_ComponentLibrary.IComponentLibraryDocument CmpLibDoc => cmpLibDoc;

		/// <summary>
		/// The Component Library component set.
		/// </summary>
		public Rt_ComponentLibrary.IComponentSet CmpSet => componentSet ?? (componentSet = cmpLibDoc.GetComponentSet());

		/// <summary>
		/// Null is not cached, so an empty library is searched again on every access.
		/// </summary>
		public Rt_ComponentLibrary.IComponentDefinition Component => component ?? (component = GetFirstComponent());

		public LibraryComponent(Rt_ComponentLibrary.IComponentLibraryDocument cmpLibDoc)
		{
			this.cmpLibDoc = cmpLibDoc;
		}

		public string VaultGuid => CmpSet.GetVaultGUID();

		/// <summary> Gets or sets the component type identifiers (GUIDs). </summary>
		/// <remarks> Component types make up the component categories that can be seen in vault administration, e.g. "Transistors". </remarks>
		public System.Collections.Generic.IReadOnlyList<string> ComponentTypeGuids
		{
			get
			{
				// An empty value splits into a single empty string, not an empty list.
				return componentTypeGuids ?? (componentTypeGuids = (Component.ComponentTypes().GetValue() ?? string.Empty).Split('|'));
			}
			set
			{
				componentTypeGuids = value;
				// The setter writes to the component right away, replacing all existing types.
				Component.ComponentTypes().SetValue(string.Join("|", componentTypeGuids));
			}
		}

		public string ComponentTypeGuid
		{
			get { return ComponentTypeGuids.FirstOrDefault(); }
			set { ComponentTypeGuids = new[] { value }; }
		}

		public void SetTemplate(string templateRevisionGuid)
		{
			// A null or empty template GUID clears both the vault and the revision, which unsets
			// the template.
			string vaultGuid = string.IsNullOrEmpty(templateRevisionGuid) ? string.Empty : VaultGuid;
			string revisionGuid = templateRevisionGuid ?? string.Empty;

			CmpSet.SetTemplateVaultGUID(vaultGuid);
			CmpSet.SetTemplateRevisionGUID(revisionGuid);
			CmpSet.LoadComponentTemplate(true);
		}

		public void SetModified(bool isModified = true)
		{
			CmpLibDoc.SetModified(isModified);
		}

		public void Save()
		{
			// The modified flag is cleared only if the save succeeded.
			if (CmpLibDoc.DoFileSave(DocumentKind))
			{
				SetModified(false);
			}
		}

		public Rt_ComponentLibrary.IRequiredModel NewRequiredModel(string kind, string hrid)
		{
			Rt_ComponentLibrary.IRequiredModel requiredModel = CmpLibDoc.CreateRequiredModel(); requiredModel.SetModelKind(kind);
			requiredModel.SetId(hrid);
			return requiredModel;
		}

		public Rt_ComponentLibrary.IModelLink NewModelLink(string kind)
		{
			Rt_ComponentLibrary.IModelLink modelLink = CmpLibDoc.CreateModelLink(); modelLink.SetModelKind(kind);
			modelLink.SetVaultGUID(VaultGuid);
			return modelLink;
		}

		public Rt_ComponentLibrary.IModelChoice NewModelChoice(Rt_ComponentLibrary.IRequiredModel requiredModel, Rt_ComponentLibrary.IModelLink modelLink)
		{
			Rt_ComponentLibrary.IModelChoice modelChoice = CmpLibDoc.CreateModelChoice(); modelChoice.SetRequiredModel(requiredModel);
			modelChoice.SetModelLink(modelLink);
			return modelChoice;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Gets the first component.
		/// </summary>
		/// <returns>The first component; otherwise null.</returns>
		private Rt_ComponentLibrary.IComponentDefinition GetFirstComponent()
		{
			Rt_ComponentLibrary.ITopGroup topGroup = cmpLibDoc.GetComponentSet().TopGroup();
			return GetFirstComponentFromGroup(topGroup);
		}

		/// <summary>
		/// Gets the first component from the specified group.
		/// If no components are found within the group, groups within the group are traversed.
		/// </summary>
		/// <param name="group">The group.</param>
		/// <returns>The component; otherwise null.</returns>
		private Rt_ComponentLibrary.IComponentDefinition GetFirstComponentFromGroup(Rt_ComponentLibrary.IGroup group)
		{
			if (group != null)
			{
				// check components within group first
				if (group.ComponentDefinitions().Count() > 0)
				{
					return group.ComponentDefinitions().Get(0);
				}

				// check sub-groups
				for (int il = 0; il < group.Groups().Count(); il++)
				{
					Rt_ComponentLibrary.IComponentDefinition componentDefinition = GetFirstComponentFromGroup(group.Groups().Get(il));
					if (componentDefinition != null)
					{
						return componentDefinition;
					}
				}
			}

			return null;
		}

		#endregion

		#region fields

		private Rt_ComponentLibrary.IComponentLibraryDocument cmpLibDoc;
		private Rt_ComponentLibrary.IComponentSet componentSet;
		private Rt_ComponentLibrary.IComponentDefinition component;
		private System.Collections.Generic.IReadOnlyList<string> componentTypeGuids;

		#endregion
	}
}
