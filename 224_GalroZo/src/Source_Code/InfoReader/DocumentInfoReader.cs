/*
 * Supplies info about one schematic document and its owning project to the info-reader pipeline.
 * The document itself is the only document returned, its path, file name and ID describe the
 * source, and its parameters supply the part number.
 */
using System.Collections.Generic;
using System.Linq;
using EDP;
using GalroZo.Properties;
using SelsaRix.InfoReader;
using RT_Workspace;

namespace GalroZo.Source_Code.InfoReader
{
    internal class DocumentInfoReader : IInfoReader
    {
        private readonly IDocument _document;
        private readonly IProject _project;

        public DocumentInfoReader(IDocument document, IProject project)
        {
            Utils.ThrowIfNull(document);
            _document = document;
            Utils.ThrowIfNull(project);
            _project = project;
        }

        public string GetConfigurationName()
        {
            // The configuration is the current project variant's description, or the
            // DefaultVariant resource string when no variant is active.
            var variant = _project?.DM_CurrentProjectVariant();
            if(variant == null)
                return Resources.DefaultVariant;
            return variant.DM_Description();
        }

        public IEnumerable<IDocument> GetDocuments()
        {
            return new List<IDocument>() {_document};
        }

        public string GetFilePath()
        {
            return _document.DM_FullPath();
        }

        public string GetName()
        {
            return _document.DM_FileName();
        }

        public IProject GetProject()
        {
            return _project;
        }

        public string GetSourceId()
        {
            return _document.DM_DocumentID();
        }

        public string GetPartNumber(string partNumberPropertyName)
        {
            var paramRange = Enumerable.Range(0, _document.DM_ParameterCount());
            if (paramRange == null)
                return null;

            var paramCollection = paramRange.Select(i => _document.DM_Parameters(i));

            if (paramCollection == null)
                return null;

            // Parameter names are matched ignoring case, and the first match wins; null comes back
            // when none matches or the document has no parameters.
            var param = paramCollection.FirstOrDefault(p => p.DM_Name().Equals(partNumberPropertyName, System.StringComparison.InvariantCultureIgnoreCase));

            var partNumber = param?.DM_Value();

            return partNumber;
        }
    }
}
