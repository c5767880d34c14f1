using System;
using RT_IntegratedLibrary;
using System.Threading.Tasks;

namespace Melnotro.Edp.Interfaces.ComponentService.Data
{
    /// <summary>
    /// Model for a local component from an integrated library model.
    /// </summary>
    public class PreviewModelLocalLibrary : PreviewModel
    {
        /// <summary>
        /// Wraps a value that is already known so it fits the lazy async shape of PreviewModel. The
        /// task is complete as soon as it is created.
        /// </summary>
        private static Lazy<Task<T>> ValueToLazyTask<T>(T value)
        {
            return new Lazy<Task<T>>(() => Task.FromResult(value));
        }

        /// <summary>
        /// The pattern is the model name itself, not a separate value.
        /// </summary>
        public PreviewModelLocalLibrary(ILibraryModelData model)
            : base(model.GUID(),
                model.Name(),
                model.Description(),
                // Resolve patter from local library synchronously
                ValueToLazyTask(model.Name()),
                ValueToLazyTask(model.FilePath())
                )
        {
        }

        /// <summary>
        /// Guid and Description are left null with this constructor.
        /// </summary>
        public PreviewModelLocalLibrary(string name, string filePath):base(null,name,null,
            // Resolve patter from local library synchronously
            ValueToLazyTask(name),
            ValueToLazyTask(filePath))
        {
        }

        /// <summary>
        /// Gets and sets the file path to display in the UI.
        /// </summary>
        public string DisplayFilePath { get; set; }
    }
}
