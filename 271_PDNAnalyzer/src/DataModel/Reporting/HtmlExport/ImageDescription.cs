/*
 * Describes one report image: its file paths, cache clear type, caption, source and custom name.
 * Each instance gets a fresh Guid when built, so descriptions with identical paths still have
 * distinct Ids.
 */
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Reporting;
using System;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport
{
    public class ImageDescription : IImageDescription
    {
        public ImageDescription()
        {
            Id = Guid.NewGuid();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the Id is still assigned.
        /// </summary>
        public ImageDescription(string description) : this()
        {
            Description = description;
        }

        public Guid Id { get; }
        public string FullFilePath { get; set; }
        public string ReportRelativeFilePath { get; set; }
        public ReportImageClearType ClearType { get; set; }
        public string Description { get; set; }
        public UserDefinedImageSource SourceType { get; set; }
        public object Source { get; set; }
        public string CustomName { get; set; }
    }
}
