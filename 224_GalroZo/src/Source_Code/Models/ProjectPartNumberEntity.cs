/*
 * Presents a whole project as an assembly-type CAD entity for part-number handling. Its properties
 * are the project parameters, read on first access, and a Board Part Number parameter is also
 * exposed under the name Part Number. Name prefers that board part number and falls back to the
 * project file name. Several other members are fixed values or empty collections.
 */
using EDP;
using SelsaRix.Serializer.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SelsaRix;
using SelsaRix.InternalLogger;
using RT_Workspace;

namespace GalroZo.Source_Code.Models
{
    public class ProjectPartNumberEntity : ICADEntity
    {
        private readonly IProject project;
        private List<CADProperty> properties;

        public ProjectPartNumberEntity(IProject project)
        {
            this.project = project;
        }

        public string SourceId => project.DM_ProjectFileName();

        public string Name
        {
            get
            {
                // Looks up the original Board Part Number entry, ignoring case, not the Part
                // Number alias; a non-string or empty value falls through to the file name.
                var partNumberProp = this.Properties.FirstOrDefault(p => p.Name.Equals("Board Part Number", StringComparison.InvariantCultureIgnoreCase));
                if (partNumberProp?.Value is string partNumberProper)
                {
                    if (!string.IsNullOrEmpty(partNumberProper))
                    {
                        return partNumberProp.Value as string;
                    }
                }

                // Path.GetFileName strips any folder part from the project file name.
                return Path.GetFileName(project.DM_ProjectFileName());
            }
        }

        public string FilePath => project.DM_ProjectFileName();

        public CADEntityType Type => CADEntityType.Assembly;

        public string ConfigurationName
        {
            get
            {
                return string.Empty;
            }
        }

        public bool IsVirtual => false;

        public bool IsPurchased => false;

        public bool IsExcludedFromBOM => false;

        public string BOMExcludReason => null;

        /// <summary>
        /// Reports the current OS user, not the project's author.
        /// </summary>
        public string CreatedBy => Environment.UserName;

        public DateTime CreationTime => GetCreationTime(project.DM_ProjectFullPath());

        public IEnumerable<CADEntityInstance> Items => Enumerable.Empty<CADEntityInstance>();

        public IEnumerable<CADProperty> Properties
        {
            get
            {
                // An empty list counts as unbuilt, so a project without parameters is queried
                // again on every access.
                if (this.properties == null || this.properties.Count == 0)
                {
                    this.properties = new List<CADProperty>(); 
                    var propertiesCount = this.project.DM_ParameterCount();
                    for (int propertyIndex = 0; propertyIndex < propertiesCount; propertyIndex++)
                    {
                        var param = this.project.DM_Parameters(propertyIndex);
                        if (string.Equals(param.DM_Name(), "Board Part Number", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // A Board Part Number parameter yields two entries: this alias, with
                            // id projectproperty_partnumber and name Part Number, then the
                            // ordinary entry added below. For example, Board Part Number = PN-100
                            // gives both Part Number and Board Part Number set to PN-100.
                            properties.Add(new CADProperty("projectproperty_partnumber", "Part Number", param.DM_Value(), CADPropertyType.@string));
                        }
                        properties.Add(new CADProperty("projectproperty_" + param.DM_Name(), param.DM_Name(), param.DM_Value(), CADPropertyType.@string));
                    }
                }
                return this.properties;
            }
        }

        public CADReferenceData Thumbnail => null;

        public IEnumerable<CADFileReference> FileReferences => Enumerable.Empty<CADFileReference>();

        /// <summary>
        /// Returns DateTime.MinValue for an empty path or when reading the file's creation time
        /// throws.
        /// </summary>
        private DateTime GetCreationTime(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return DateTime.MinValue;
            }

            try
            {
                return File.GetCreationTime(fileName);
            }
            catch
            {
                Log.Warn("Failed to get creation time for '{0}'", fileName);
            }

            return DateTime.MinValue;
        }

        /// <summary>
        /// Returns the full path of the first logical document with a .PcbDoc extension, ignoring
        /// case, or null if there is none.
        /// </summary>
        private string GetBoardPath()
        {
            for (int i = 0; i < this.project.DM_LogicalDocumentCount(); i++)
            {
                IDocument doc = this.project.DM_LogicalDocuments(i);
                if (string.Equals(Path.GetExtension(doc.DM_FullPath()), ".PcbDoc", StringComparison.InvariantCultureIgnoreCase))
                {
                    return doc.DM_FullPath();
                }
            }
            return null;
        }
    }
}
