namespace ComponentSync.Server;

/// <summary>
/// Stores constants used by the server itself.
/// </summary>
public class Constants
{
	/// <summary>
	/// Stores the server's name.
	/// </summary>
	public const string ServerName = "ComponentSync";

	/// <summary>
	/// Stores the component sync document kind string.
	/// </summary>
	public const string ComponentSyncDocumentKind = "CmpSync";

	/// <summary>
	/// Stores the part sync document kind string.
	/// </summary>
	public const string PartSyncDocumentKind = "PrtSync";
	
	/// <summary>
	/// Stores the none string value.
	/// </summary>
	public const string NoneValue = "None";
	
	/// <summary>
	/// Stores the auto parameter value. This value represents special behavior when getting the parameters to use to match parts.
	/// </summary>
	public const string AutoParameter = "<Auto>";
	
	/// <summary>
	/// Stores the skip parameter value. This value represents special behavior when getting the parameters to use to match parts.
	/// </summary>
	public const string SkipParameter = "<Skip>";

	/// <summary>
	/// Stores the ID parameter name.
	/// </summary>
	public const string IdParameter = "ID";

	/// <summary>
	/// Stores the executor file name.
	/// </summary>
	public const string ExecutorFileName = "ComponentSync.Executor.exe";
	
	/// <summary>
	/// Stores the default parameter's column group header. Important! It has be the same as in the DetailsView!
	/// </summary>
	public const string DefaultParameterColumnGroupHeader = "Parameters";

	/// <summary>
	/// Store the part choice column group header format.
	/// </summary>
	public const string PartChoiceColumnGroupHeaderFormat = "Part Choice {0}";
	
	/// <summary>
	/// Stores the part choice part number column's display name.
	/// </summary>
	public const string PartChoicePartNumberColumnDisplayName = "Part Number";
	
	/// <summary>
	/// Stores the part choice manufacturer column's display name.
	/// </summary>
	public const string PartChoiceManufacturerColumnDisplayName = "Manufacturer";
}
