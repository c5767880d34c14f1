/*
 * Holds one lazily created Project, which Clear discards, and runs its import into a fresh output
 * folder inside the chosen directory.
 */
namespace SDKImporter.LTSpice;

class ProjectManager
{
    private Project project;

    public Project Project
    {
        get
        {
            if(project == null)
                project = new Project(this);

            return project;
        }
    }

    public ImporterOptions Options { get; private set;}

    public ProjectManager(ImporterOptions options)
    {
        Options = options;
    }

    public void Clear()
    {
        project = null;
    }

    /// <summary>
    /// Strips the extension and tries "Imported &lt;name&gt;", then "Imported (1) &lt;name&gt;",
    /// "Imported (2) &lt;name&gt;" and so on until a folder does not exist. For project "Amp.x"
    /// with "Imported Amp" already present, the result is "Imported (1) Amp".
    /// </summary>
    private string GetNextAvailableProjectOutputDir(string outputDir, string projectName)
    {
        projectName = Path.GetFileNameWithoutExtension(projectName);

        string projectOutputDir = Path.Combine(outputDir, "Imported " + projectName);
        int attempts = 0;
        while (Directory.Exists(projectOutputDir))
        {
            attempts++;
            projectOutputDir = Path.Combine(outputDir, "Imported (" + attempts.ToString() + ") " + projectName);
        }
        return projectOutputDir;
    }

    public void ImportProjects(string outputDir, RT_Importer.IHandler_Status fullImportStatus, RT_Importer.IHandler_Status importStatus)
    {
        if (string.IsNullOrWhiteSpace(outputDir))
        {
            throw new LTSpiceException("Output Directory not specified.");
        }
        
        // Replaces the directory taken from the first added document, so each import writes into a
        // new folder.
        project.OutputDir = GetNextAvailableProjectOutputDir(outputDir, project.NameWithExtension);

        project.Import(fullImportStatus, importStatus);
    }
}
