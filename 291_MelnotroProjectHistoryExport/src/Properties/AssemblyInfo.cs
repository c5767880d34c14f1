using System.Reflection;

// The generator is named after the assembly's title (PluginFactory): the host's name of this output,
// RT_Workspace's cExportProjectHistory.
[assembly: AssemblyTitle("Project History")]
