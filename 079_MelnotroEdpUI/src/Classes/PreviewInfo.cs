/*
 * Holds a pattern and a file path as lazily created string tasks, either passed in directly or
 * taken from a PreviewModel.
 */
using System;
using System.Threading.Tasks;
using Melnotro.Edp.Interfaces.ComponentService.Data;

namespace Melnotro.Edp.UI.Classes
{
    public class PreviewInfo
    {
        public PreviewInfo(Lazy<Task<string>> pattern, Lazy<Task<string>> filePath)
        {
            Pattern = pattern;
            FilePath = filePath;
        }

        /// <summary>
        /// Copies the model's Lazy references, so this object and the model share the same deferred
        /// tasks.
        /// </summary>
        public PreviewInfo(PreviewModel previewModel)
        {
            Pattern = previewModel.Pattern;
            FilePath = previewModel.FilePath;
        }

        public Lazy<Task<string>> Pattern { get; }

        public Lazy<Task<string>> FilePath { get; }
    }
}
