using System;
using RT_Workspace;

namespace Melnotro.TemplateManager.Common.Interfaces
{
	/// <summary>
	/// A default template read from the preferences (DefaultTemplateInfo).
	/// </summary>
	public interface IDefaultTemplateInfo
	{
		TTemplateKind Kind();
		String DocKind();
		String Path();
		String SubKind();
		String ItemGuid();
	}
}
