/*
 * Builds the project history report as paged output for the host's output-generation framework.
 * Each entry point first checks that the project's release workspace is connected and that it
 * allows the project history export feature. InternalGeneratePages builds a ReportBuilder from the
 * current Settings. It renders each report page onto a metafile canvas supplied by the host and
 * keeps the pages in generagedPages, and InternalGetPageInterface later hands them back by index.
 * File output is delegated to OutputFileMaker, which calls back into this generator through the
 * IOutputGenerator interface.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using Melnotro.ProjectHistory.Export.UI;
using Melnotro.ProjectHistory.Export.UI.ViewModels;
using Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory;
using Melnotro.Sdk.DxpAppServer.Contracts.Scripts;
using DXP;
using EDP;
using Melnotro.Edp.Classes;

namespace Melnotro.ProjectHistory.Export
{
    public class Generator : OutputGenerator
    {
        /// <summary>
        /// Pages from the most recent generation run, in report order; indexes here are the page
        /// indexes served by InternalGetPageInterface.
        /// </summary>
        private readonly List<IGeneratedPage> generagedPages = new List<IGeneratedPage>();

        public Generator(string name) : base(name)
        {
        }

        /// <summary>
        /// Returns false when the project has no release vault GUID. If a server manager exists and
        /// its login explicitly returns false, this also returns false. Otherwise, including when
        /// there is no server manager at all (the null-conditional comparison is then false), the
        /// final connection check decides.
        /// </summary>
        private bool CheckConnectToTargetServer()
        {
            string releaseVaultGUID = Project.DM_GetReleaseVaultGUID();
            if (string.IsNullOrEmpty(releaseVaultGUID))
            {
                return false;
            }
            if (DXP.Edms.IsConnectedToTargetServer(releaseVaultGUID))
            {
                return true;
            }
            if (DXP.Edms.GetDxpServerManager()?.LoginWithWorkspace(releaseVaultGUID) == false)
            {
                return false;
            }
            return DXP.Edms.IsConnectedToTargetServer(releaseVaultGUID);
        }

        private ReportBuilder GetReportBuilder(IProject project, InputValues inputValues)
        {
            // ReferenceDC is stored as an unsigned integer in InputValues and is turned back into
            // a handle here; the builder lays out pages against that reference device.
            var rendererSettings = new RendererSettings(new IntPtr(inputValues.ReferenceDC), inputValues);
            var reportBuilder = new ReportBuilder();
            reportBuilder.Rebuild(project, Settings, rendererSettings);
            return reportBuilder;
        }

        protected int InternalGeneratePages(IInputValues inputValues)
        {
            // Cleared first so a failed or unavailable run leaves no stale pages for
            // InternalGetPageInterface to return.
            generagedPages.Clear();
            if (!IsProjectHistoryExportFeaturesAvailable())
            {
                HandleOutputerError(Properties.Resources.ThisFeatureIsNotAvailableByTheWorkspace);
                return 0;
            }
            IOutputGeneratorUtils generatorUtils = EDP.Utils.GetGeneratorUtils();
            InputValues inputValues2 = new InputValues(inputValues);
            // Layout happens once for the whole report; each page is then drawn onto its own
            // canvas below.
            var reportBuildes = GetReportBuilder(Project, inputValues2);
            foreach (var report in reportBuildes.Pages)
            {
                IGeneratedPage generatedPageInterface = generatorUtils.NewGeneratedPage(inputValues2);
                var metafileCanvas = generatedPageInterface as IGeneratedPageMetafileCanvas;
                // A new RendererSettings is bound to this page's canvas handle, so margins and
                // scaling match those used to build the report.
                var settings = new RendererSettings(metafileCanvas.GetCanvasHandle(), inputValues2);
                // The Graphics is disposed before the canvas is closed, so all drawing reaches the
                // metafile first.
                using (var graphics = settings.PrepareGraphics())
                    report.Render(graphics);
                // Hyperlink regions come from the report in millimetres and are converted to page
                // pixel coordinates, with the page margin added, before they are attached to the
                // page.
                metafileCanvas.SetHyperlinkList(settings.ScaleHyperlinks(report.Hyperlinks));
                metafileCanvas.CloseCanvas();
                generagedPages.Add(generatedPageInterface);
            }
            return generagedPages.Count;
        }

        protected override int InternalGeneratePageSet(IInputValues inputValues, IPageOptionsRecord pageOptions, IPrinterOptionsRecord printerOptions, IOutputValues outputValues, IPublisher publisher)
        {
            string filename = DocumentPath;
            // The begin and finish notifications are paired through finally, so the host sees the
            // finish notification even if generation throws.
            Notify_BeginPrintingDocument(filename);
            try
            {
                return InternalGeneratePages(inputValues);
            }
            finally
            {
                Notify_FinishPrintingDocument(filename);
            }
        }

        protected override bool InternalGeneratePageSetPrepare(IInputValues argInputValues, IPageOptionsRecord argPageOptions, IPrinterOptionsRecord argPrinterOptions)
        {
            if (IsProjectHistoryExportFeaturesAvailable())
            {
                return true;
            }
            HandleOutputerError(Properties.Resources.ThisFeatureIsNotAvailableByTheWorkspace);
            return false;
        }

        protected override IGeneratedPage InternalGetPageInterface(int pageIndex)
        {
            // Out-of-range indexes, including any index after a run that produced no pages, return
            // null rather than throwing.
            if (pageIndex >= 0 && pageIndex < generagedPages.Count)
            {
                return generagedPages[pageIndex];
            }
            return null;
        }

        protected override void InternalInitialize(IntPtr notificationCallbackAddress, IntPtr callbackHandle, INotificationCallBackDotNet callbackDotNet, IProject project, string predefinedOutput, string documentPath)
        {
            base.InternalInitialize(notificationCallbackAddress, callbackHandle, callbackDotNet, project, predefinedOutput, documentPath);
            // Replaces any settings with fresh defaults (PeriodFrom Latest, PeriodTo Now) after
            // the base class has stored the project and document path.
            Settings = new ProjectHistorySettings();
        }

        protected override void InternalPredictOutputFilenames(IStrings filenames)
        {
            var outputFileMaker = new OutputFileMaker(this);
            outputFileMaker.PredictOutputFilenames(filenames);
        }

        protected override bool InternalRunGenerator()
        {
            var outputFileMaker = new OutputFileMaker(this);
            return outputFileMaker.Generate();
        }

        protected override bool InternalRunPropertiesForm()
        {
            if (!IsProjectHistoryExportFeaturesAvailable())
            {
                HandleOutputerError(Properties.Resources.ThisFeatureIsNotAvailableByTheWorkspace);
                return false;
            }
            // Current mode is chosen when an output job file path is known; with no path the
            // dialog works in Future mode.
            var settingsModel = new ExportSettingsDialogViewModel(Settings, 
                Project?.DM_ManagedProjectGUID(), 
                this, 
                String.IsNullOrEmpty(CurrentOutputjobFileFullPath) ? ExportSettingsUI.SettingsMode.Future : ExportSettingsUI.SettingsMode.Current);
            var dialog = new ExportSettingsDialogView(settingsModel);
            dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // ShowDialog returns a nullable bool, so a dismissed or cancelled dialog (false or
            // null) counts as not accepted.
            return dialog.ShowDialog() == true;
        }

        /// <summary>
        /// All four conditions must hold: a live connection to the release vault, an enterprise
        /// vault object, server-side support for the export feature, and a user entitlement for the
        /// report. Missing user details count as not allowed.
        /// </summary>
        private bool IsProjectHistoryExportFeaturesAvailable()
        {
            if (!CheckConnectToTargetServer())
            {
                return false;
            }
            var dXPServerManager = DXP.Edms.GetDxpServerManager();
            var enterpriseVault = dXPServerManager?.GetEnterpriseVault();
            if (enterpriseVault == null)
            {
                return false;
            }
            if (!enterpriseVault.IsFeatureSupported("ProjectHistoryExportSupport"))
            {
                return false;
            }
            return enterpriseVault.GetUserDetails()?.IsSuffixedFeatureAllowed("Melnotro_AFS_ProjectHistoryReport") == true;
        }

        protected override IOutputSettings OutputSettings => this.Settings;


        ProjectHistorySettings Settings { get; set; }
    }
}
