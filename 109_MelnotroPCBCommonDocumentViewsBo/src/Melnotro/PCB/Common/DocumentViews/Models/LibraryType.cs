/*
 * Marks a library as internal (0) or external (1).
 */
namespace Melnotro.PCB.Common.DocumentViews.Models
{
	public enum LibraryType
	{
		Internal,
		External
	}
}
