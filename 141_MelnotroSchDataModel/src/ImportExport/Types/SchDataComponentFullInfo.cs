/*
 * Extends the component info with parameter and parameter visibility strings, both empty at first
 * and readable through properties or GetState_ getters that return the same fields.
 */
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.ImportExport.Types
{
	public class SchDataComponentFullInfo : SchDataComponentInfo, IComponentFullInfo
	{
		private string parameters;
		private string parametersVisibility;

		public string Parameters
		{
			get
			{
				return parameters;
			}
			set
			{
				parameters = value;
			}
		}

		public string ParametersVisibility
		{
			get
			{
				return parametersVisibility;
			}
			set
			{
				parametersVisibility = value;
			}
		}

		public SchDataComponentFullInfo(int multiPartNamingMethod)
		: base(multiPartNamingMethod)
		{
			parameters = string.Empty;
			parametersVisibility = string.Empty;
		}

		public string GetState_Parameters()
		{
			return parameters;
		}

		public string GetState_ParametersVisibility()
		{
			return parametersVisibility;
		}
	}
}
