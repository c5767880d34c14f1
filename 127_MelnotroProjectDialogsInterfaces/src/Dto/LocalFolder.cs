namespace Melnotro.ProjectDialogs.Interfaces.Dto
{
	/// <summary>
	/// Represents local folder.
	/// </summary>
	public class LocalFolder : LocalEntity
	{
	}
}
