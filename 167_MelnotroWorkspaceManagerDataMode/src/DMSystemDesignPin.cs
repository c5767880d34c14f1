/*
 * A pin in the system design model that keeps two string parameters on itself, the component
 * schematic id and the mated pin id, and supplies its own adapter type.
 */
using Melnotro;
using Melnotro.RuntimeComponent;
using RT_General;
using RT_Workspace;
using Melnotro.RuntimeComponent.DesignSystem;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
	internal class DMSystemDesignPin : Pin
	{
		public DMSystemDesignPin(Connective aSourceDocument)
			: base(aSourceDocument)
		{
		}

		public DMSystemDesignPin(Connective aSourceDocument, Connective aSource)
			: base(aSourceDocument, aSource)
		{
		}

		/// <summary>
		/// Returns a SystemDesignPinAdapter wrapping this pin.
		/// </summary>
		protected override WS_Interfaces.IAdapter DoCreateAdapter()
		{
			return new SystemDesignPinAdapter(this);
		}

		/// <summary>
		/// Reads and writes go through the "ParentSourceId" parameter, so both helpers below must
		/// keep the same key.
		/// </summary>
		public string ComponentSchematicId
		{
			get
			{
				return GetComponentSchematicId();
			}
			set
			{
				SetComponentSchematicId(value);
			}
		}

		private string GetComponentSchematicId()
		{
			return this.GetStringParameterValue("ParentSourceId");
		}

		private void SetComponentSchematicId(string aValue)
		{
			// Adds the parameter on first write and overwrites it after that.
			this.AddOrSetParameter("ParentSourceId", aValue, default(RT_Workspace.TParameterKind));
		}

		/// <summary>
		/// Stored as the "MatedPin" parameter.
		/// </summary>
		public string MatedPinId
		{
			get
			{
				return this.GetStringParameterValue("MatedPin");
			}
			set
			{
				this.AddOrSetParameter("MatedPin", value, default(RT_Workspace.TParameterKind));
			}
		}
	}
}
