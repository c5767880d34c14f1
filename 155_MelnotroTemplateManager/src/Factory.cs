using RT_Workspace;

namespace Melnotro.TemplateManager
{
	/// <summary>
	/// What the workspace creates by name from Melnotro.TemplateManager.dll (167's
	/// Workspace.CreateTemplateManager): the template manager.
	/// </summary>
	public class Factory : ITemplateManagerFactory
	{
		public ITemplateManager CreateTemplateManager()
		{
			return new TemplateManager();
		}
	}
}
