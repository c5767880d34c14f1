/*
 * Stores a section, name and value for a parameter, each starting as an empty string, under the
 * given document, and exposes it through an ExternalParameterAdapter.
 */
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
	internal class ExternalParameter : AbstractObject
	{
		public string Section
		{
			get;
			set;
		}

		public string Name
		{
			get;
			set;
		}

		public string Value
		{
			get;
			set;
		}

		public ExternalParameter(Connective aDocument)
			: base(aDocument)
		{
			Section = string.Empty;
			Name = string.Empty;
			Value = string.Empty;
		}

		protected override IAdapter DoCreateAdapter()
		{
			return new ExternalParameterAdapter(this);
		}
	}
}
