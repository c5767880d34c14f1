/*
 * Holds one document's annotation settings as read from the project file. It converts the project
 * file's scope text into TDocAnnotationScope.
 */
using System;
using System.Xml.Serialization;
using Melnotro.Sch.Interfaces.Project;
using RT_Workspace;

namespace Melnotro.Har.Core.Project
{
    public class DocumentOptions : IBaseDocumentOptions
    {
        #region Annotation

        /// <summary>
        /// The path and unique id setters turn null into an empty string. Callers can therefore
        /// test Length without a null check, as CollectDocumentsOptions does.
        /// </summary>
        private string documentFullPath = string.Empty;
        private string documentUniqueId = string.Empty;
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

        /// <summary>
        /// These defaults are the same values the project file parser falls back to when a value is
        /// missing or not numeric: start value 1, order -1.
        /// </summary>
        public bool AnnotationEnabled { get; set; } = true;
        public int AnnotateStartValue { get; set; } = 1;
        public bool AnnotationIndexControlEnabled { get; set; }
        public string AnnotateSuffix { get; set; } = string.Empty;
        public int AnnotateOrder { get; set; } = -1;
        public TDocAnnotationScope AnnotateScope { get; set; }

        /// <summary>
        /// The match is exact and case-sensitive, so "only selected parts" throws
        /// InvalidCastException. The exception carries the offending text.
        /// </summary>
        public static TDocAnnotationScope AnnotationScopeFromString(string value)
        {
            switch (value)
            {
                case "All":
                    return TDocAnnotationScope.eDocAnnotationScope_All;
                case "Ignore Selected Parts":
                    return TDocAnnotationScope.eDocAnnotationScope_IgnoreSelected;
                case "Only Selected Parts":
                    return TDocAnnotationScope.eDocAnnotationScope_OnlySelected;
                default:
                    throw new InvalidCastException($"Cannot cast string \"{value}\" to {nameof(TDocAnnotationScope)}");
            }
        }
        #endregion


    }
}
