/*
 * Holds per-document options: path and unique id, a device-sheet flag, component and net class
 * generation settings, and annotation settings. The path and id setters replace null with empty. A
 * copy constructor clones another IDocumentOptions property by property. Two static helpers map
 * display labels to workspace enum values and throw on any other text.
 */
using System;
using Melnotro.Sch.Data.Project.Interfaces;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Interfaces.Project;

namespace Melnotro.Sch.Data.Project.Project
{
    public class DocumentOptions : IDocumentOptions, IBaseDocumentOptions
    {
        #region Fields
        
        /// <summary>
        /// Backing fields start empty and, through the setters, never hold null.
        /// </summary>
        private string documentFullPath = string.Empty;
        private string documentUniqueId = string.Empty;
        
        #endregion

        #region Properties

        public string DocumentFullPath
        {
            get => documentFullPath;
            set => documentFullPath = value ?? string.Empty;
        }
        
        public string DocumentUniqueId
        {
            get => documentUniqueId;
            set => documentUniqueId = value ?? string.Empty;
        }

        public bool IsDeviceSheet { get; set; }
        /// <summary>
        /// Unless changed, class and room generation are on, annotation is on and starts at 1, and
        /// the suffix is empty. Both scope properties start at their enum default value.
        /// </summary>
        public bool CompClassAutoEnabled { get; set; } = true;
        public bool CompClassAutoRoomEnabled { get; set; } = true;
        public RT_Workspace.TDocAutoNetClassScope NetClassAutoScope { get; set; }
        public bool GenerateClassCluster { get; set; }
        public bool AnnotationEnabled { get; set; } = true;
        public int AnnotateStartValue { get; set; } = 1;
        public string AnnotateSuffix { get; set; } = string.Empty;
        public int AnnotateOrder { get; set; } = -1;
        public bool AnnotationIndexControlEnabled { get; set; }
        public RT_Workspace.TDocAnnotationScope AnnotateScope { get; set; }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentOptions"/> class.
        /// </summary>
        public DocumentOptions()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentOptions"/> class from an existing <see cref="IDocumentOptions"/>.
        /// </summary>
        /// <param name="documentOptions">The existing <see cref="IDocumentOptions"/> to initialize from.</param>
        public DocumentOptions(IDocumentOptions documentOptions)
        {
            // The path and id go through the coercing setters, so a null from the source becomes
            // empty. The other values, AnnotateSuffix included, are copied as they are.
            DocumentFullPath = documentOptions.DocumentFullPath;
            DocumentUniqueId = documentOptions.DocumentUniqueId;
            IsDeviceSheet = documentOptions.IsDeviceSheet;
           
            CompClassAutoEnabled = documentOptions.CompClassAutoEnabled;
            CompClassAutoRoomEnabled = documentOptions.CompClassAutoRoomEnabled;
            NetClassAutoScope = documentOptions.NetClassAutoScope;
            GenerateClassCluster = documentOptions.GenerateClassCluster;
            AnnotationEnabled = documentOptions.AnnotationEnabled;
            AnnotateStartValue = documentOptions.AnnotateStartValue;
            AnnotateSuffix = documentOptions.AnnotateSuffix;
            AnnotateOrder = documentOptions.AnnotateOrder;
            AnnotationIndexControlEnabled = documentOptions.AnnotationIndexControlEnabled;
            AnnotateScope = documentOptions.AnnotateScope;
        }
        
        /// <summary>
        /// Matches exact, case-sensitive labels. "all nets", any unknown text and null all fall to
        /// the discard arm and throw InvalidCastException.
        /// </summary>
        public static RT_Workspace.TDocAutoNetClassScope NetClassScopeFromString(string value)
        {
            return value switch
            {
                "None" => RT_Workspace.TDocAutoNetClassScope.eDocAutoNetClassScope_None, //0
                "Local Nets Only" => RT_Workspace.TDocAutoNetClassScope.eDocAutoNetClassScope_LocalOnly, //1
                "All Nets" => RT_Workspace.TDocAutoNetClassScope.eDocAutoNetClassScope_All, //2
                _ => throw new InvalidCastException($"Cannot cast string \"{value}\" to {nameof(RT_Workspace.TDocAutoNetClassScope)}")
            };
        }
        
        /// <summary>
        /// Uses the same exact-label rule, so "Only Selected Parts" maps to OnlySelected, while
        /// null or any variant spelling throws.
        /// </summary>
        public static RT_Workspace.TDocAnnotationScope AnnotationScopeFromString(string value)
        {
            return value switch
            {
                "All" => RT_Workspace.TDocAnnotationScope.eDocAnnotationScope_All,
                "Ignore Selected Parts" => RT_Workspace.TDocAnnotationScope.eDocAnnotationScope_IgnoreSelected,
                "Only Selected Parts" => RT_Workspace.TDocAnnotationScope.eDocAnnotationScope_OnlySelected,
                _ => throw new InvalidCastException($"Cannot cast string \"{value}\" to {nameof(RT_Workspace.TDocAnnotationScope)}")
            };
        }
    }
}
