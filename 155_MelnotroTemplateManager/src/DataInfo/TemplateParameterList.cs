/*
 * Ordered parameter list backed by a List, offering add, remove, lookup and count for the
 * workspace interface. NewTemplateParameter builds a TemplateParameter and appends it in one step.
 */
using System.Collections.Generic;
using RT = RT_Workspace;

namespace Melnotro.TemplateManager.DataInfo
{
	public class TemplateParameterList : RT.ITemplateParameterList
	{
		private readonly List<RT.ITemplateParameter> parameterList = new List<RT.ITemplateParameter>();

		public void Add(RT.ITemplateParameter argParameter)
		{
			parameterList.Add(argParameter);
		}

		public void Clear()
		{
			parameterList.Clear();
		}

		/// <summary>
		/// Returns -1 when the parameter is not in the list; Remove likewise does nothing for a
		/// missing parameter.
		/// </summary>
		public int IndexOf(RT.ITemplateParameter argParameter)
		{
			return parameterList.IndexOf(argParameter);
		}

		public int GetCount()
		{
			return parameterList.Count;
		}

		public RT.ITemplateParameter GetParameterByIndex(int argIndex)
		{
			// The index must be between 0 and GetCount() minus 1, or the List indexer throws
			// ArgumentOutOfRangeException. RemoveByIndex follows the same rule.
			return parameterList[argIndex];
		}

		public RT.ITemplateParameter NewTemplateParameter(
			string argName,
			string argValue)
		{
			var templateParameter = new TemplateParameter(argName, argValue);
			Add(templateParameter);
			return templateParameter;
		}

		public void Remove(RT.ITemplateParameter argParameter)
		{
			parameterList.Remove(argParameter);
		}

		public void RemoveByIndex(int argIndex)
		{
			parameterList.RemoveAt(argIndex);
		}
	}
}
