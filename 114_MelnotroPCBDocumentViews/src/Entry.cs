/*
 * Builds and registers the PCB document's docking panels when the document server starts up, and
 * releases them on disposal. DoInit follows the same pattern for each panel: it creates a view
 * model from the document reference, builds a WPF view bound to it, wraps that view in a
 * WpfServerPanelForm, and wraps the form in a navigator view that gets the view name, owning
 * document, view model and caption. Each navigator is then passed to RegisterPanel and kept in a
 * field so Dispose can release it. The gloss panel is built only when an internal option turns it
 * on.
 */
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.PCB.Common.DocumentViews;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Views;
using Melnotro.PCB.Common.DocumentViews.Views;
using Melnotro.PCB.DocumentViews.GlossPanel.ViewModels;
using Melnotro.PCB.DocumentViews.MovieNavigatorPanel;
using Melnotro.PCB.DocumentViews.MovieNavigatorPanel.Views;
using Melnotro.PCB.DocumentViews.Properties;
using Melnotro.PCB.DocumentViews.RulesAndViolationsPanel;
using Melnotro.PCB.DocumentViews.RulesAndViolationsPanel.ViewModels;
using Melnotro.PCB.DocumentViews.RulesAndViolationsPanel.Views;
using Melnotro.PCB.DocumentViews.ViewModels;
using Melnotro.PCB.DocumentViews.Views;
using Melnotro.Views.Common;
using DXP;
using RT_ClientServerInterface;



namespace Melnotro.PCB.DocumentViews
{
    /// <summary>
    /// COM-visible entry object for the document server. It exposes no class interface of its own,
    /// so COM clients reach it only through the interfaces it implements.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class Entry : EntryServerDocument
    {
        /// <summary>
        /// Internal option key. It is looked up with OptionExists and then read as a boolean to
        /// decide whether the gloss panel exists.
        /// </summary>
        private const string GlossRetraceFeatureName = "PCB.Routing.GlossRetracePanel";
        /// <summary>
        /// Each navigator field is assigned once in DoInit. Dispose disposes it and then sets it to
        /// null.
        /// </summary>
        private Pcb3DMovieNavigator pcb3DMovieNavigator;
        private PcbPadViaTemplatesNavigator templatePanelNavigator;
        private PcbBoardConfigurationNavigator navigatorBoardConfiguration;
        private PcbRulesAndViolationsNavigator navigatorPcbRules;
        /// <summary>
        /// Stays null when the gloss option is missing or false, which is why Dispose uses a
        /// null-conditional call.
        /// </summary>
        private PcbGlossNavigator glossNavigator;

        protected override void DoInit(IClient client, ServerDocumentReference documentReference)
        {
            var pcb3DMoviesNavigatorPanelViewModel = new Pcb3DMoviesNavigatorPanelViewModel(documentReference);

            var navigatorView = new Pcb3DMoviesNavigatorPanel(pcb3DMoviesNavigatorPanelViewModel);
            var wpfWrapperPanel = new WpfServerPanelForm(navigatorView);

            pcb3DMovieNavigator = new Pcb3DMovieNavigator(
                                        wpfWrapperPanel,
                                        "PCB3DMoviesNavigator",
                                        documentReference.Document,
                                        pcb3DMoviesNavigatorPanelViewModel, Resources.PanelCaption_Pcb3DMovieEditor);

            // This navigator's constructor does not register its view model for server view
            // notifications, unlike the rules and gloss navigators, so it is registered here right
            // after construction.
            pcb3DMovieNavigator.RegisterServerViewNotificationHandler(pcb3DMoviesNavigatorPanelViewModel);

            RegisterPanel(pcb3DMovieNavigator);

            // The pad/via templates panel is the only panel that also needs the PCB server module.
            // That module is looked up by name from the client.
            var module = client.GetServerModuleByName("PCB");
            var padViaTemplatesPanel = new PCBPadViaTemplatesPanel(documentReference, module);
            var wrapperPadViaTemplatesPanel = new WpfServerPanelForm(padViaTemplatesPanel);
            templatePanelNavigator = new PcbPadViaTemplatesNavigator(
                                        wrapperPadViaTemplatesPanel,
                                        "PadViaLibraryTemplates",
                                        documentReference.Document,
                                        padViaTemplatesPanel, Melnotro.PCB.Common.DocumentViews.Properties.Resources.Panel_PCBPadViaTemplates);

            RegisterPanel(templatePanelNavigator);

            var pcbRulesAndViolationsPanelViewModel = new PCBRulesAndViolationsPanelViewModel(documentReference);

            var pcbRulesAndViolationsPanel = new PCBRulesAndViolationsPanel(pcbRulesAndViolationsPanelViewModel);
            var wrapperPcbRulesAndViolationsPanel = new WpfServerPanelForm(pcbRulesAndViolationsPanel);

            navigatorPcbRules = new PcbRulesAndViolationsNavigator(
                wrapperPcbRulesAndViolationsPanel,
                "PCBRulesAndViolationsNavigator",
                documentReference.Document,
                pcbRulesAndViolationsPanelViewModel,
                Resources.Panel_PCBRulesAndViolationsPanel);

            RegisterPanel(navigatorPcbRules);

            var viewModelBoardConfiguration = new BoardConfigurationViewModel(documentReference);
            
            // This form receives a factory lambda rather than a ready-made panel. The shared view
            // model is created beforehand so the navigator and the panel built by the factory use
            // the same instance.
            navigatorBoardConfiguration = new PcbBoardConfigurationNavigator(
                                        new WpfServerPanelForm(() => new BoardConfigurationPanel(viewModelBoardConfiguration)),
                                        "BoardConfiguration",
                                        documentReference.Document,
                                        viewModelBoardConfiguration,
                                        Melnotro.PCB.Common.DocumentViews.Properties.Resources.Panel_BoardConfiguration);

            RegisterPanel(navigatorBoardConfiguration);

            IInternalOptions internalOptions = DXP.GlobalVars.Client.GetInternalOptions();

            // All three checks must pass. A null options object, a missing option, or an option
            // set to false all skip the gloss panel entirely.
            if (internalOptions != null && internalOptions.OptionExists(GlossRetraceFeatureName) && internalOptions.ReadBoolean(GlossRetraceFeatureName))
            {
                var pcbGlossPanelViewModel = new PcbGlossPanelViewModel(documentReference);
                var pcbGlossPanel = new PcbGlossPanel(pcbGlossPanelViewModel);
                var wrapperPcbGlossPanel = new WpfServerPanelForm(pcbGlossPanel);

                glossNavigator = new PcbGlossNavigator(wrapperPcbGlossPanel, "PCBGlossPanelNavigator", documentReference.Document, pcbGlossPanelViewModel,
                                                          Resources.PCBGlossPanel_GlossParameters);

                RegisterPanel(glossNavigator);
            }

            // Runs only after every panel, including the optional gloss panel, has been
            // constructed and registered.
            WinFormsExtenstions.DetachDevExpressMessageFilter();
        }

        /// <summary>
        /// Every navigator is disposed whatever the value of disposing, and each field is cleared
        /// so a repeated call does nothing. The base class is disposed last, after all the panels.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            pcb3DMovieNavigator?.Dispose();
            pcb3DMovieNavigator = null;

            templatePanelNavigator?.Dispose();
            templatePanelNavigator = null;

            navigatorPcbRules?.Dispose();
            navigatorPcbRules = null;

            navigatorBoardConfiguration?.Dispose();
            navigatorBoardConfiguration = null;

			glossNavigator?.Dispose();
			glossNavigator = null;

            base.Dispose(disposing);
        }
    }
}
