namespace Melnotro.TemplateManager
{
	/// <summary>
	/// Where a template of the templates page lives (its grids group and filter by it).
	/// </summary>
	public enum TemplateLocation
	{
		Local,
		Server,
		ServerAndLocal
	}
}
