/*
 * Name and value pair whose Get and Set methods read and write the public Name and Value
 * properties, so both routes share the same state.
 */
using RT = RT_Workspace;

namespace Melnotro.TemplateManager.DataInfo
{
	public class TemplateParameter : RT.ITemplateParameter
	{
		public TemplateParameter(
			string name,
			string value)
		{
			Name = name;
			Value = value;
		}

		public string Name { get; set; }
		public string Value { get; set; }

		public string GetName()
		{
			return Name;
		}

		public string GetValue()
		{
			return Value;
		}

		public void SetName(string argValue)
		{
			Name = argValue;
		}

		public void SetValue(string argValue)
		{
			Value = argValue;
		}
	}
}
