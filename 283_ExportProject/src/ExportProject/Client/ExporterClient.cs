using System.IO;
using System.IO.Compression;
using ExportProject.Project;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ExportProject.Client
{
    /// <summary>
    /// Writes an export into a folder: each document as "&lt;its id&gt;.json", the project's details as
    /// "project.json". With a package name, Finish packs the folder's files into that zip file in
    /// the result path and returns the zip's path; without one the files are the result and Finish
    /// returns the folder.
    /// </summary>
    public class ExporterClient : IExporterClient
    {
        public const string ProjectFileName = "project.json";

        private readonly string folder;
        private readonly string packageName;

        public ExporterClient(string folder, string packageName)
        {
            this.folder = Path.GetFullPath(folder);
            this.packageName = packageName;
        }

        /// <summary>
        /// Makes the folder; files already in it stay (an output folder the user named may hold
        /// others, and a document's file is named by its id, new on each export).
        /// </summary>
        public void Cleanup()
        {
            Directory.CreateDirectory(folder);
        }

        public void CreateDocument(object document)
        {
            var json = JObject.FromObject(document);
            // The sheets' and boards' documents name their id "_id", the reports, dictionary and variants "id".
            File.WriteAllText(Path.Combine(folder, (string)(json["_id"] ?? json["id"]) + ".json"), json.ToString(Formatting.None));
        }

        public void CreateProject(ProjectDetails projectDetails)
        {
            File.WriteAllText(Path.Combine(folder, ProjectFileName), JsonConvert.SerializeObject(projectDetails));
        }

        public string Finish(string resultPath)
        {
            if (packageName == null)
            {
                return folder;
            }

            Directory.CreateDirectory(resultPath);
            var package = Path.Combine(resultPath, packageName);
            File.Delete(package);
            using (var zip = ZipFile.Open(package, ZipArchiveMode.Create))
            {
                foreach (var file in Directory.GetFiles(folder))
                {
                    zip.CreateEntryFromFile(file, Path.GetFileName(file));
                }
            }

            return package;
        }

        /// <summary>
        /// The folder with a trailing separator: the 3D exporter appends its file's name to it.
        /// </summary>
        public string GetPath()
        {
            return folder + Path.DirectorySeparatorChar;
        }
    }
}
