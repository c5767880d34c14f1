/*
 * Fixed status texts that the commands store in an entry's toolTip. CommandImported marks a BOM or
 * catalog that is waiting for linking, and the catalog warning and error texts come from the
 * linking pass.
 */
namespace SelsaRix.UploaderWcfServiceLibrary.Session
{
	/// <summary>
	/// Messages being applied to UI
	/// </summary>
	public static class CommandMessages
	{
		public const string CommandSuccess = "Success";
		public const string CommandImported = "Import was finished successfully! Waiting for Completed stage";
		public const string CommandCatalogWarning = "Warning: not all catalogs were linked";
		public const string CommandCatalogError = "Error: failed to perform mapping";
		public const string CommandFailed = "Error message: import wasn't finished successfully";
		public const string CommandInvalidView = "The expected View won't be valid";
		public const string CommandViewExists = "This View already exists in the server";
		public const string CommandViewNoThumbnail = "There is no Thumbnail column presented in the View";
		public const string CommandViewNoFilter = "There is no filter column presented in the View";
		public const string CommandViewNoCatalog = "There is no catalog specified for the View";
		public const string CommandViewFailed = "Error message: this view can't be generated";

		/// <summary>
		/// Example: "Timeout" becomes "Error message: Timeout", the same prefix that CommandFailed
		/// uses.
		/// </summary>
		public static string CommandFailedWithMessage(string exceptionMessage)
		{
			return "Error message: " + exceptionMessage;
		}
	}
}
