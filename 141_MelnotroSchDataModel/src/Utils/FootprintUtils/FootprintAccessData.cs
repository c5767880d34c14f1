/*
 * Holds a footprint's pattern and file path as lazily started asynchronous string lookups, plus a
 * settable managed flag.
 */
using System;
using System.Threading.Tasks;
using Melnotro.Edp.Interfaces.ComponentService;
using Melnotro.Edp.Interfaces.ComponentService.Data;

namespace Melnotro.Sch.DataModel.Utils.FootprintUtils
{
    public class FootprintAccessData
    {
        public FootprintAccessData(Lazy<Task<string>> pattern, Lazy<Task<string>> filePath)
        {
            Pattern = pattern;
            FilePath = filePath;
        }

        /// <summary>
        /// Reuses the preview model's own lazy instances, so a lookup already started there is not
        /// run again.
        /// </summary>
        public FootprintAccessData(PreviewModel previewModel)
        {
            Pattern = previewModel.Pattern;
            FilePath = previewModel.FilePath;
        }

        public Lazy<Task<string>> Pattern { get; }
        public Lazy<Task<string>> FilePath { get; }

        public bool IsManaged
        {
            get; set;
        }
    }
}
