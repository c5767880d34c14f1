/*
 * Wraps one screenshot for display, holding its model, the tree element it belongs to and the
 * shared removal command. The image, the attachment flag and the description are read from the
 * model and the repository on each access.
 */
using System.Windows.Input;
using System.Windows.Media;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed;
using SIAnalyzer.Contracts.Repositories;

namespace SIAnalyzer.UI.ViewModels
{
    public class EpScanPanelImageViewModel
    {
        private readonly ISIARepository repository;

        public EpScanPanelImageViewModel(IPcbScreenshotImage model, ITreeElement parentModel, ISIARepository repository, ICommand removeScreenshotCommand)
        {
            this.repository = repository;
            Model = model;
            ParentModel = parentModel;
            RemoveScreenshotCommand = removeScreenshotCommand;
        }

        public IPcbScreenshotImage Model { get; }
        
        /// <summary>
        /// The tree element that owns the screenshot; it is passed back to the repository on
        /// removal.
        /// </summary>
        public ITreeElement ParentModel { get; }
        public ICommand RemoveScreenshotCommand { get; }
        public bool IsAttachedToProbe => Model.IsAttachedToProbe;
        public ImageSource ImageSource => Model.ImageSource;
        /// <summary>
        /// The repository builds the description again on every read.
        /// </summary>
        public string Description => repository.GetScreenshotDescription(Model);
    }
}
