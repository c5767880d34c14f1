using RT_Workspace;

namespace Melnotro.ProjectDialogs.Interfaces.Dto
{
	/// <summary>
	/// Шаблон проекта.
	/// </summary>
	public class ProjectTemplate
	{
		/// <summary>
		/// Вид проекта, напр., обёртка.
		/// </summary>
		public string Kind { get; set; }

		/// <summary>
		/// Имя шаблона из php-списка "Create Project from Template".
		/// </summary>
		public string TemplateName { get; set; }

		/// <summary>
		/// "Структура родительских проектов" из php-списка "Create Project from Template"
		/// </summary> 
		public string ProjectLink { get; set; }

		/// <summary>
		/// Typed project kind produced from this template.
		/// </summary>
		public Enums.ProjectType ProjectType { get; set; }

		public ITemplateParameterList TemplateParameters { get; set; }
	}
}
