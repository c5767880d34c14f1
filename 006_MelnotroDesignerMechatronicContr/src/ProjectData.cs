using Melnotro.Designer.Mechatronic.Contracts.Properties;
using System;
using System.Collections.Generic;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Represents collaboration project that is linked with the opened PCB document 
    /// </summary>
    public class ProjectData : BaseProjectData
    {
        /// <summary>
        ///  Full path to 1st (the oldest) project intance in mba project stack
        /// Used to determine: if project is connected with PCB document or not
        /// </summary>
        public string ProjectFullPath { get; set; }

        public string Description { get; set; }

        public ProjectType ProjectType { get; set; }

        public DateTime CreatedAt { get; set; }

        public DateTime LastModifiedAt { get; set; }

        public string CreatedBy { get; set; }

        public string RepositoryID { get; set; }

        /// <summary>
        /// Last time change notifications for this project were acknowledged.
        /// </summary>
        public DateTime LastChangeNotificationAcknowledgement { get; set; }

        public string ModelName { get; set; }

        public string LocalFolder { get; set; }

        /// <summary>
        /// Id and name of the variant chosen for this project.
        /// </summary>
        public string SelectedVariantId { get; set; }

        public string SelectedVariantName { get; set; }
        public bool IsSharedWithMe { get; set; }
    }

    /// <summary>
    /// Represents project that is able to change / reload active document
    /// </summary>
    public class DocumentProjectData : BaseProjectData
    {
        public string ActiveProjectVariantName { get; set; }
        /// <summary>
        /// A null or empty variant name means no variant is active.
        /// </summary>
        public bool HasVariant => !string.IsNullOrEmpty(ActiveProjectVariantName);

        /// <summary>
        /// Refers to the "leaf" component on the instance path
        /// Only set if IsMultiboard == false
        /// </summary>
        public string ProjectAssemblyId { get; set; }

        /// <summary>
        /// Topmost assembly contained in the Variant, using interface for compatibility with Pcb workspace
        /// It's an assembly that contains the InstancePath (if any)
        /// </summary>
        public string RootAssemblyId { get; set; }

        /// <summary>
        /// Only set if IsMultiboard == false
        /// </summary>
        public object ProjectAssembly { get; set; }

        /// <summary>
        /// Topmost assembly contained in the Variant.
        /// It's an assembly that contains the InstancePath (if any)
        /// </summary>
        public object RootAssembly { get; set; }

        /// <summary>
        /// Only set if IsMultiboard == false
        /// </summary>
        public List<string> AssemblyInstancePath { get; set; }

        /// <summary>
        /// A non-empty id makes the project multiboard, which also switches the display type text.
        /// </summary>
        public string MultiboardAssemblyProjectyId { get; set; }
        public bool IsMultiboard => !string.IsNullOrEmpty(MultiboardAssemblyProjectyId);
        public string DisplayType => IsMultiboard ? LocalizedStrings.MultiboardDisplayType : LocalizedStrings.PcbDisplayType;
    }
}
