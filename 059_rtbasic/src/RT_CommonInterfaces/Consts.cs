namespace RT_CommonInterfaces
{
	public class Consts
	{
		/// <summary>
		/// Default options section name
		/// </summary>
		public const string cSectionProject = "DefaultOptions";
		/// <summary>
		/// Build options section name
		/// </summary>
		public const string cSectionBuildOptions = "EDE";
		/// <summary>
		/// Values are the stored option names; changing one means entries saved under the old name
		/// are no longer found.
		/// </summary>
		public const string cOptToolchainName = "ToolchainName";
		public const string cOptOutputDir = "OutputDir";
		public const string cDeviceName = "DeviceName";
		/// <summary>
		/// Directories options section name
		/// </summary>
		public const string cSectionDirectories = "Directories";
		/// <summary>
		/// Macro for generating build-specific sources
		/// </summary>
		public const string cConfigRelativePath = "$(CONFNAME)";
		/// <summary>
		/// project output path
		/// </summary>
		public const string cOutputPath = @"ProjectOutputs";
	}
}
