using RT_ClientServerInterface;

namespace Melnotro.TemplateManager.Common.Interfaces
{
	/// <summary>
	/// The template manager's page in the preferences (TemplateManager.GetOptionsPage).
	/// </summary>
	public interface ITemplateManagerOptions
	{
		IOptionsPage GetOptionsPage();
	}
}
