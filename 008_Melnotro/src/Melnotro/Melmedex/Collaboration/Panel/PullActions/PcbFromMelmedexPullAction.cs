/*
 * Pulls a PCB update by downloading files through the EDB user-actions service and building a view
 * model from them. Pull cancels change previews and uses the first EDB file to detect incoming
 * design changes. It treats the first PDF-typed file as simulation output, unpacking it when it is
 * a valid zip. The result follows a fixed precedence: a changes view model that also carries any
 * simulations, then the simulations view model alone, then a no-changes view model. Null is
 * returned when nothing was downloaded.
 */
using Melnotro.Melmedex.Collaboration.Common;
using Melnotro.Melmedex.Collaboration.Panel.UI;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Melnotro.Designer.Mechatronic.Contracts.Composition;
using Melnotro.Melmedex.Collaboration.Panel.ViewModels;
using Melnotro.Designer.Mechatronic.Contracts.Utilities;
using Melnotro.Designer.Mechatronic.Contracts;

namespace Melnotro.Melmedex.Collaboration.Panel.PullActions
{
    /// <summary>
    /// Registered under ContractName as an IPullAction, the same string Name returns.
    /// </summary>
    [Export(ContractName, typeof(IPullAction))]
    class PcbFromMelmedexPullAction : IPullAction
    {
        #region Private
        
        private readonly IUserActionsServiceEdb userActionsService;
        private readonly IComponentCompositionService compositionService;
        private readonly IProjectManagerService projectManagerService;
        private readonly IChangeIndicationService changeIndicationService;
        private readonly IErrorHandlingService errorHandlingService;
        
        #endregion Private

        #region Constants
        public const string ContractName = "6F6E9EA6-BA86-48F9-A2D5-25A79234A22E_D1B49D36-C398-4144-9B27-5A9C87610386";

        #endregion Constants

        #region Constructors
        
        [ImportingConstructor]
        public PcbFromMelmedexPullAction(IComponentCompositionService compositionService)
        {
            this.compositionService = compositionService;
            userActionsService = compositionService.Resolve<IUserActionsServiceEdb>();
            projectManagerService = compositionService.Resolve<IProjectManagerService>();
            changeIndicationService = compositionService.Resolve<IChangeIndicationService>();
            errorHandlingService = compositionService.Resolve<IErrorHandlingService>();
        }
        
        #endregion Constructors

        #region IPullAction
        
        public string Name => ContractName;
        public PullChangesViewModel Pull()
        {
            //Cancel all previews
            changeIndicationService.CancelAllChangePreviews();
            var userActionsData = new Designer.Mechatronic.Core.Interfaces.UserActionsData();
            // Materialised once because the list is searched twice below; a null or empty download
            // ends the pull with null, and unlike the MCAD pull the error log is not cleared here.
            var files = userActionsService.DownloadFiles()?.ToList();
            if (files is null || !files.Any())
            {
                return null;
            }

            // FirstOrDefault gives null when no EDB file came down, and File.Exists(null) returns
            // false, so that case skips change detection and leaves hasChanges false.
            var edbFile = files.Where(f => f.FileType == "EDB").Select(f => f.FilePath).FirstOrDefault();
            var isEdbFileExist = global::System.IO.File.Exists(edbFile);
            List<Designer.Mechatronic.Contracts.Design.Changes.DesignChangeItemsViewModel> designerChanges = null;
            var hasChanges = false;
            if (isEdbFileExist)
            {
                designerChanges = userActionsService.DetectIncomingEdbChanges(edbFile).ToList();
                hasChanges = designerChanges is not null && designerChanges.Any();
            }

            MelmedexPcbPullSimulationsViewModel melmedexSimulations = null;
            // A PDF-typed entry may hold a zip archive; a valid archive is unpacked into its file
            // paths, otherwise the single path becomes a one-element array.
            var simulationFile = files.Where(f => f.FileType == "PDF").Select(f => f.FilePath).FirstOrDefault();
            if (global::System.IO.File.Exists(simulationFile))
            {
                string[] simulationFiles = null;
                if (CommonUtils.IsZipFileValid(simulationFile))
                {
                    simulationFiles = CommonUtils.UnpackZipFile(simulationFile);
                }
                else
                {
                    simulationFiles = [simulationFile];
                }
                
                // An archive that yields no files leaves melmedexSimulations null, so the result
                // falls through to the no-changes view.
                if (simulationFiles is not null && simulationFiles.Any())
                {
                    melmedexSimulations = new MelmedexPcbPullSimulationsViewModel(simulationFiles);
                }
            }

            // Changes take precedence even when melmedexSimulations is null, and the changes view
            // model is handed that null as is.
            if (hasChanges)
            {
                return new MelmedexPcbPullChangesViewModel(designerChanges, melmedexSimulations, userActionsData, compositionService)
                {
                    MessageViewModels = MessageViewModels
                };
            }

            if (melmedexSimulations is not null)
            {
                return melmedexSimulations;
            }

            // The flag is true only when no EDB file existed: e.g. an EDB file with no changes and
            // no PDF gives NoChangesPullChangesViewModel(false), while no EDB file and no PDF
            // gives true.
            return new NoChangesPullChangesViewModel(!isEdbFileExist);
        }
        
        #endregion IPullAction

        #region IPullActionWithMessages

        public IEnumerable<MessageViewModel> MessageViewModels { get; set; }
        
        #endregion IPullActionWithMessages
    }
}
