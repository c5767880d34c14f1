/*
 * Wraps one output job's settings and exposes the values a generator needs. These are the data
 * source (whole project or a single document), the document path, the resolved output type, the
 * target folder and base file name, and host flags such as AddToProject and OpenOutputs. Most
 * properties read live from the host's output generator or outputer on every access. Only
 * TargetFolder and TargetFileNameWithoutExtension are fixed, when the constructor runs. Because
 * the constructor reads the explicit file name and may compute defaults from DataSource and
 * DocumentPath, the settings' generator must be available before construction.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using RT_Outputs;
using RT_Workspace;

namespace Melnotro.BOM.Output.OutputJob
{
    internal sealed class OutputConfiguration
    {
        public BomDataSource DataSource
        {
            get
            {
                // An empty path, the "[Project]" marker or the project's own path (compared
                // ignoring case) all mean the whole project. Any other path is treated as a
                // schematic document.
                if (string.IsNullOrEmpty(DocumentPath) ||
                    string.Equals(DocumentPath, "[Project]", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(DocumentPath, Project.DM_ProjectFullPath(), StringComparison.OrdinalIgnoreCase))
                {
                    return BomDataSource.Project;
                }
                return BomDataSource.Schematic;
            }
        }

        public IProject Project
        {
            get { return OutputGenerator.GetProject(); }
        }

        public IDocument Document
        {
            get
            {
                // Returns null for project-wide output; for a document source, the path is looked
                // up in the project.
                if (DataSource != BomDataSource.Schematic)
                {
                    return null;
                }
                return Project.DM_GetDocumentFromPath(DocumentPath);
            }
        }

        public IEnumerable<IParameter> Parameters
        {
            get { return Outputer.Parameters(); }
        }
        
        public bool ForceUpdateSettings
        {
            get { return Outputer.Parameters().Get<bool>("ForceUpdateSettings"); }
        }

        public string DocumentPath
        {
            get
            {
                var documentPath = OutputGenerator.GetDocumentPath();
                // The "[ActiveBOM Document]" placeholder is replaced by the path of the project's
                // first BOM document. With no BOM document the placeholder is kept, and DataSource
                // then treats it as a schematic path.
                if (string.Equals(documentPath, "[ActiveBOM Document]", StringComparison.OrdinalIgnoreCase))
                {
                    documentPath = Project.LogicalDocuments("BOM")?.FirstOrDefault()?.DM_FullPath() ?? "[ActiveBOM Document]";
                }
                return documentPath;
            }
        }

        public string TargetFolder { get; }

        public string TargetFileNameWithoutExtension { get; }

        public string OutputName
        {
            get { return Outputer?.DM_ViewName(); }
        }

        public BomOutputType OutputType
        {
            get
            {
                // An unknown or null output type name falls back to a plain BOM.
                switch (settings.OutputType)
                {
                    case "BOM_ReportCompare":
                        return BomOutputType.BomCompare;
                    case "BOM_Violations":
                        return BomOutputType.ViolationsReport;
                    case "BOM_ReportManufacturing":
                        return BomOutputType.ManufacturingBom;
                    default:
                        return BomOutputType.Bom;
                }
            }
        }

        public string GeneratorName
        {
            get { return Outputer.DM_GeneratorName(); }
        }
        
        public string GeneratorDescription
        {
            get { return Outputer.DM_GetDescription(); }
        }

        public TPageOptionsRecord? PageOptions
        {
            get { return settings.PageOptions; }
        }

        public bool AddToProject
        {
            get { return OutputGenerator.GetAddToProject(); }
        }

        public bool OpenOutputs
        {
            get { return OutputGenerator.GetOpenOutputs(); }
        }

        private readonly OutputSettings settings;
        
        private IOutputGenerator OutputGenerator
        {
            get { return settings.OutputGenerator; }
        }

        private IOutputer Outputer 
        {
            get { return settings.Outputer; }
        }
        private string TargetPrefix
        {
            get { return OutputGenerator.GetTargetPrefix(); }
        }

        private string ExplicitTargetFileName
        {
            get { return OutputGenerator.GetExplicitTargetFileName(); }
        }

        public OutputConfiguration(OutputSettings settings, string targetFolder = null)
        {
            this.settings = settings;
            // A blank targetFolder falls back to the folder of the project file or of the source
            // document.
            TargetFolder = string.IsNullOrWhiteSpace(targetFolder) ? GetDefaultTargetFolder() : targetFolder;
            // An explicit file name from the host takes precedence over the generated one and is
            // kept as given, without passing through GetSafeFilename.
            TargetFileNameWithoutExtension = string.IsNullOrWhiteSpace(ExplicitTargetFileName) ? GetDefaultTargetFileName() : ExplicitTargetFileName;
        }

        private string GetDefaultTargetFolder()
        {
            switch (DataSource)
            {
                case BomDataSource.Project:
                    return Path.GetDirectoryName(Project.DM_ProjectFullPath());
                case BomDataSource.Schematic:
                    return Path.GetDirectoryName(DocumentPath);
                default:
                    throw new BomException($"Unknown data source: {DataSource}.");
            }
        }

        private string GetDefaultTargetFileName()
        {
            string fileName;
            switch (DataSource)
            {
                case BomDataSource.Project:
                    fileName = Path.GetFileName(Project.DM_ProjectFileName());
                    break;
                case BomDataSource.Schematic:
                    fileName = Path.GetFileName(DocumentPath);
                    break;
                default:
                    throw new BomException($"Unknown data source: {DataSource}.");
            }

            // For example, prefix "Out_", output name "Bill/A" and project file "Board.PrjPcb"
            // give "Out_Bill_A-Board.PrjPcb", which is then stripped to "Out_Bill_A-Board". Only
            // OutputName is sanitized; the prefix and the source file name are used as they are.
            fileName = Path.GetFileNameWithoutExtension(TargetPrefix + GetSafeFilename(OutputName) + "-" + fileName);
            // Compare outputs skip the variant suffix. Other types append the current variant's
            // sanitized description in parentheses, for example "Out_Bill_A-Board(Assembly)".
            if (OutputType == BomOutputType.BomCompare)
            {
                return fileName;
            }
            var currentVariant = Project.DM_CurrentProjectVariant();
            if (currentVariant != null)
            {
                fileName += "(" + GetSafeFilename(currentVariant.DM_Description()) + ")";
            }
            return fileName;
        }

        private string GetSafeFilename(string filename)
        {
            if (string.IsNullOrEmpty(filename))
            {
                return "";
            }

            // Each invalid character becomes one underscore: splitting "a:b?c" on the invalid set
            // gives three parts, which are joined as "a_b_c".
            return string.Join("_", filename.Split(Path.GetInvalidFileNameChars()));
        }

        public void NotifyFileGenerated(string fileName)
        {
            // Reports the finished file to the host generator. BomViolationsOutputGenerator calls
            // this only when notification was requested.
            OutputGenerator.Notify_FinishGeneratingOutputFile(fileName);
        }
    }
}
