/*
 * Hosts the plugin's server module: on construction it points the BST64 and PATH environment
 * variables at the extension directory, loads the license configuration and registers the JTAG
 * Maps panel view. Its main job is colouring schematic wires. SetUnderlineColorNets walks the SCH
 * physical documents of the focused document and builds a handle-to-WireInfo map with
 * CreateWireInfoDict. For each net matched by a checked item, it passes each line's handle to
 * SetUnderlineColorSchNet, which picks the colour and applies it through
 * WireSetStateUnderlineColor. ClearUnderlineColorSchNets resets the wires per document. Both paths
 * restore each document's modified flag after editing and then run the SetupPreferences command
 * with NetColorOverride=False.
 */
using Melnotro.Sch.TOM.ArtworkSymbols;
using Melnotro.Sch.TOM.Graph;
using DXP;
using EDP;
using Imsg;
using Newtonsoft.Json;
using SCH;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using JTAGMaps.Source_Code;

namespace CSharpPlugin
{
    /// <summary>
    /// AutoDispatch exposes the class to COM callers only through late-bound IDispatch, so the host
    /// binds to members by name rather than to a fixed interface layout.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class JTAGMapsServerModule : ServerModule
    {
        /// <summary>
        /// The name of the server module
        /// </summary>
        public const string SERVERNAME = "JTAGMaps";

        /// <summary>
        /// Identifier for lightweight notification broadcast when preferences have changed.
        /// </summary>
        public const int NotificationCodePreferencesChanged = 11491;

        /// <summary>
        /// Static, so Logger returns the ErrorLog made by the most recently constructed module; it
        /// stays null until a constructor has run.
        /// </summary>
        private static ErrorLog logger;
        /// <summary>
        /// CreateOptionsPage_License hands the settings form a JSON clone of this object, so edits
        /// there do not reach this field unless something assigns CurrentLicenseConfiguration.
        /// </summary>
        private LicenseConfiguration licenseConfig;

        /// <summary> 
        /// Constructor for plugin. Called by DXP, not by script 
        /// </summary>
        public JTAGMapsServerModule(IClient argClient, string argModuleName)
            : base(argClient, argModuleName)
        {
            // These environment changes apply to the whole host process and are made before the
            // license configuration is loaded and applied.
            string environStr = DirectoryHelper.GetJTAGMapsExtensionDirectory();
            System.Environment.SetEnvironmentVariable("BST64", environStr);
            // The extension directory goes first in PATH, so it is searched before the existing
            // entries; every new module instance prepends it again.
            System.Environment.SetEnvironmentVariable("PATH", environStr + ";" + System.Environment.GetEnvironmentVariable("PATH")); // Prepend BST64 path
            logger = new ErrorLog();
            // No path is passed, so this always starts from a default-constructed configuration;
            // Load and then SetEnvironmentVariables run on it in that order.
            licenseConfig = CreateLicenseConfiguration();
            licenseConfig.Load();
            licenseConfig.SetEnvironmentVariables();
            // CreateServerViews returns 0 on success; any other status shows a modal error box,
            // but construction still completes.
            if (CreateServerViews() != 0)
            {
                MessageBox.Show(string.Format("{0} Panel failed to create!", "JTAG Maps"),
                                 "Fatal Error",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Gets the current imsg log
        /// </summary>
        public static ErrorLog Logger
        {
            get { return logger; }
        }

        /// <summary>
        /// Gets or sets the current <see cref="LicenseConfiguration"/>
        /// </summary>
        public LicenseConfiguration CurrentLicenseConfiguration
        {
            get { return licenseConfig; }
            set { licenseConfig = value; }
        }

        /// <summary>
        /// Sets the NetUnderlineColor of Wires belonging to Nets on (multiple) Schematic sheets.
        /// </summary>
        /// <param name="imsgDict"></param>
        /// <param name="imsgColors"></param>
        /// <param name="pgb">Used to show progress</param>
        /// <param name="lbl">Used to show which object is handled at the moment</param>
        public void SetUnderlineColorNets(Dictionary<string, ImsgItem> imsgDict, ImsgColors imsgColors,
                                            ProgressBar pgb, Label lbl)
        {
            // Each missing host service (client, workspace, schematic server) prints an error to
            // the message panel and returns before the cursor changes or any document is touched.
            IClient client = DXP.GlobalVars.Client;

            if (client == null)
            {
                MelnotroMessagesManager.PrintMessage("<JTAG Maps>", string.Empty,
                                     "Fatal error: No DXP Client", Constants.AMT_ERROR);
                return;
            }

            IWorkspace workspace = ((object)IClientHelper.GetDXPWorkspace(client)) as IWorkspace;
            if (workspace == null)
            {
                MelnotroMessagesManager.PrintMessage("<JTAG Maps>", string.Empty,
                                     "Fatal error: No DXP Workspace", Constants.AMT_ERROR);
                return;
            }

            if (SCH.GlobalVars.SchServer == null)
            {
                MelnotroMessagesManager.PrintMessage("<JTAG Maps>", string.Empty,
                                     "Fatal error: No SCH Server Interface", Constants.AMT_ERROR);
                return;
            }

            int handledDoc = 1;
            Cursor.Current = Cursors.WaitCursor;
            if (handledDoc != 0)
            {
                IDocument physDoc = null;
                int netCount = 0;
                int lineCount = 0;
                INet net = null;
                ILine line = null;
                string netName = null;
                string netStrObject = null;
                ImsgItem imsgItem = null;

                // Only the focused document's physical documents are processed; with no focused
                // document the loop is skipped, but the preference command at the end still runs.
                IDocument focusedDoc = workspace.DM_FocusedDocument();
                if (focusedDoc != null)
                {
                    int docCount = focusedDoc.DM_PhysicalDocumentCount();
                    // One PerformStep is made per physical document, including non-SCH ones that
                    // are skipped, so the step count matches Maximum.
                    pgb.Maximum = docCount;
                    for (int iDoc = 0; iDoc < docCount; iDoc++)
                    {
                        physDoc = IDocumentHelper.DM_PhysicalDocument(focusedDoc, iDoc);
                        // Only documents whose kind is exactly "SCH" are coloured.
                        if (physDoc != null && physDoc.DM_DocumentKind().Equals("SCH"))
                        {
                            lbl.Text = string.Format("Coloring: {0} ...", physDoc.DM_FileName());
                            lbl.Refresh();

                            // The flag is read before any wire is changed, so SetDocumentModified
                            // can put it back afterwards and the colouring leaves the modified
                            // state as it was found.
                            bool isDocModified = IsDocumentModified(physDoc.DM_FullPath());
                            // Built once per document, so each line handle is found by a map
                            // lookup instead of another pass over the wires.
                            Dictionary<string, WireInfo> wireInfoDict = CreateWireInfoDict(physDoc.DM_FullPath());
                            netCount = physDoc.DM_NetCount();
                            for (int iNet = 0; iNet < netCount; iNet++)
                            {
                                net = IDocumentHelper.DM_Nets(physDoc, iNet);
                                // Nets with no items are skipped because the net name is taken
                                // from the first item's flattened name.
                                if (net.DM_AllNetItemCount() > 0)
                                {
                                    netName = INetHelper.DM_AllNetItems(net, 0).DM_FlattenedNetName();
                                    // Keys are matched by prefix. For a net named TCK the prefix
                                    // is "NET TCK [", so "NET TCK [1]" matches, but keys of a net
                                    // named TCK2 start with "NET TCK2 [" and do not.
                                    netStrObject = string.Format("NET {0} [", netName);
                                    // Every checked matching key recolours all lines of the net,
                                    // so when several keys are checked, the last one enumerated
                                    // decides the final colour.
                                    foreach (string imsgKey in (from x in imsgDict.Keys
                                                                where x.StartsWith(netStrObject)
                                                                select x))
                                    {
                                        imsgItem = imsgDict[imsgKey];
                                        // Null or unchecked items leave the net's wires untouched.
                                        if (imsgItem != null && imsgItem.GetChecked())
                                        {
                                            lineCount = net.DM_LineCount();
                                            for (int iLine = 0; iLine < lineCount; iLine++)
                                            {
                                                line = INetHelper.DM_Lines(net, iLine);
                                                // Lines without a schematic handle have no wire in
                                                // the map and are skipped.
                                                if (line != null && line.DM_SchHandle() != null)
                                                {
                                                    SetUnderlineColorSchNet(line.DM_SchHandle(), physDoc.DM_FullPath(),
                                                                              imsgItem, imsgColors, wireInfoDict);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Restores the flag captured before colouring.
                            SetDocumentModified(physDoc.DM_FullPath(), isDocModified);
                        }
                        pgb.PerformStep();
                        pgb.Refresh();
                    }
                }
            }

            // Runs whether or not any document was coloured, then the default cursor is restored.
            DXP.Utils.RunCommand("Sch:SetupPreferences", "NetColorOverride=False");
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Creates a Dictionary with Key: Wire handle and Value: <see cref="WireInfo"/>
        /// </summary>
        /// <param name="documentFullPath"></param>
        /// <returns></returns>
        public Dictionary<string, WireInfo> CreateWireInfoDict(string documentFullPath)
        {
            // Returns null, not an empty map, when the schematic server or the document at the
            // path is unavailable.
            ISch_ServerInterface schServer = SCH.GlobalVars.SchServer;
            if (schServer == null)
            {
                return null;
            }
            ISch_Document schDoc = ISch_ServerInterfaceHelper.GetSchDocumentByPath(schServer, documentFullPath);
            if (schDoc == null)
            {
                return null;
            }
            // The iterator is filtered to wires, so each object it yields is cast to ISch_Wire.
            ISch_Iterator iter = ISch_BasicContainerHelper.SchIterator_Create(schDoc);
            TObjectSet objSet = new TObjectSet();
            objSet.Add(TObjectId.eWire);
            ISch_IteratorHelper.AddFilter_ObjectSet(iter, objSet);
            if (iter == null)
            {
                return null;
            }

            Dictionary<string, WireInfo> dict = new Dictionary<string, WireInfo>();
            string wireSchHandle = null;
            WireInfo wireInfo = null;
            // The as cast gives null for a non-wire object, which ends the loop the same way the
            // end of iteration does.
            ISch_Wire wire = ISch_IteratorHelper.FirstSchObject(iter) as ISch_Wire;
            while (wire != null)
            {
                wireSchHandle = wire.GetState_Handle();
                if (wireSchHandle != null)
                {
                    // Each WireInfo starts with colour 0; SetUnderlineColorSchNet overwrites
                    // IColor before the colour is applied.
                    wireInfo = new WireInfo(wire, documentFullPath, 0);
                    // Dictionary.Add throws ArgumentException if two wires report the same handle.
                    dict.Add(wireSchHandle, wireInfo);
                }
                wire = ISch_IteratorHelper.NextSchObject(iter) as ISch_Wire;
            }
            return dict;
        }

        /// <summary>
        /// Sets the UnderlineColor of a Wire, if it belongs to a Net.
        /// </summary>
        /// <param name="lineSchHandle"></param>
        /// <param name="documentFullPath"></param>
        /// <param name="imsgItem"></param>
        /// <param name="imsgColors"></param>
        /// <param name="wireInfoDict"></param>
        public void SetUnderlineColorSchNet(string lineSchHandle, string documentFullPath, ImsgItem imsgItem,
                                              ImsgColors imsgColors, Dictionary<string, WireInfo> wireInfoDict)
        {
            // The server and the document lookup by path are repeated on every call, which happens
            // once per net line, and each failure is reported to the message panel.
            ISch_ServerInterface schServer = SCH.GlobalVars.SchServer;
            if (schServer == null)
            {
                MelnotroMessagesManager.PrintMessage("<JTAG Maps>", string.Empty,
                                     "Fatal error: No SCH Server Interface.", Constants.AMT_ERROR);
                return;
            }
            ISch_Document schDoc = ISch_ServerInterfaceHelper.GetSchDocumentByPath(schServer, documentFullPath);
            if (schDoc == null)
            {
                MelnotroMessagesManager.PrintMessage("<JTAG Maps>", string.Empty,
                                     string.Format("Fatal error: SCH Document ({0}) not available.", documentFullPath), Constants.AMT_ERROR);
                return;
            }
            // The robot manager sends the before-modify and after-modify messages that bracket the
            // wire change.
            ISch_RobotManager schRobotMgr = ISch_ServerInterfaceHelper.GetState_RobotManager(schServer);
            if (schRobotMgr == null)
            {
                MelnotroMessagesManager.PrintMessage("<JTAG Maps>", string.Empty,
                                     "Fatal error: SCH Robot Manager not available.", Constants.AMT_ERROR);
                return;
            }
            ISch_Iterator iter = ISch_BasicContainerHelper.SchIterator_Create(schDoc);
            TObjectSet objSet = new TObjectSet();
            objSet.Add(TObjectId.eWire);
            ISch_IteratorHelper.AddFilter_ObjectSet(iter, objSet);
            if (iter == null)
            {
                MelnotroMessagesManager.PrintMessage("<JTAG Maps>", string.Empty,
                                     "Fatal error: No SCH Wire iterator available.", Constants.AMT_ERROR);
                return;
            }

            // A null item, or an item whose colour key is not in imsgColors.ColorDict, falls back
            // to ImsgColor(255, 255, 255).
            ImsgColor imsgColor = null;
            if (imsgItem != null)
            {
                // imsgColors must be non-null whenever imsgItem is non-null, because its ColorDict
                // is read here.
                if (imsgColors.ColorDict.ContainsKey(imsgItem.GetIColor()))
                {
                    imsgColor = imsgColors.ColorDict[imsgItem.GetIColor()];
                }
                else
                {
                    imsgColor = new ImsgColor(255, 255, 255);
                }
            }
            else
            {
                imsgColor = new ImsgColor(255, 255, 255);
            }

            // This packed integer is what is stored in WireInfo.IColor and written to the wire.
            int iColor = imsgColor.ToIntBGR();

            WireInfo wireInfo = null;
            // Line handles that are absent from the map are ignored without a message.
            if (lineSchHandle != null && wireInfoDict.ContainsKey(lineSchHandle))
            {
                wireInfo = wireInfoDict[lineSchHandle];
                if (wireInfo != null)
                {
                    wireInfo.IColor = iColor;
                    WireSetStateUnderlineColor(wireInfo, schRobotMgr);
                }
            }
        }

        /// <summary>
        /// (2021-08-26) The standard approach for setting the UnderlineColor of an ISch_Wire did not trigger a GUI update
        /// and then saving, closing and reopening the Schematic document showed that the UnderlineColor setting was lost.<br />
        /// This method combines the approach from the class ExRunner of the scripting sample "CreateWiresWithRobots" and
        /// the one from the script "Color_Schematic_Lines" along with a GraphicallyInvalidate to update the underlying
        /// graphical representation of the Wire to update the drawing of the ISch_Wire.
        /// </summary>
        /// <param name="wireInfo"></param>
        /// <param name="robotManager"></param>
        public void WireSetStateUnderlineColor(WireInfo wireInfo, ISch_RobotManager robotManager)
        {
            // The wire must belong to a schematic that is currently open. The new colour comes
            // from wireInfo.IColor as set by the caller.
            ISch_BasicContainer basicContainer = ISch_BasicContainerHelper.GetState_SchBasicContainer(wireInfo.Wire);
            // This message must come before the property change, and the after-modify message must
            // come after GraphicallyInvalidate, so that the change is bracketed.
            robotManager.SendMessage(basicContainer, null, SchBase.ISCH_MBeforeModify, SCHConstant.NoEventData);
            ISch_WireHelper.SetState_UnderlineColor(wireInfo.Wire, wireInfo.IColor);
            wireInfo.Wire.GraphicallyInvalidate();
            robotManager.SendMessage(basicContainer, null, SchBase.ISCH_MAfterModify, SCHConstant.NoEventData);
        }

        /// <param name="pgb">Used to show progress</param>
        /// <param name="lbl">Used to show which object is handled at the moment</param>
        public void ClearUnderlineColorSchNets(ProgressBar pgb, Label lbl)
        {
            // Unlike the colouring path, a missing client or workspace returns silently, with no
            // message and no cursor change.
            IClient client = DXP.GlobalVars.Client;
            if (client == null)
            {
                return;
            }

            IWorkspace workspace = ((object)IClientHelper.GetDXPWorkspace(client)) as IWorkspace;
            if (workspace == null)
            {
                return;
            }

            IDocument physDoc = null;
            IDocument focusedDoc = workspace.DM_FocusedDocument();
            if (focusedDoc != null)
            {
                int docCount = focusedDoc.DM_PhysicalDocumentCount();
                pgb.Maximum = docCount;
                for (int iDoc = 0; iDoc < docCount; iDoc++)
                {
                    physDoc = IDocumentHelper.DM_PhysicalDocument(focusedDoc, iDoc);
                    if (physDoc != null && physDoc.DM_DocumentKind().Equals("SCH"))
                    {
                        lbl.Text = string.Format("Clearing: {0} ...", physDoc.DM_FileName());
                        lbl.Refresh();

                        // The modified flag is captured here and restored after clearing, as in
                        // SetUnderlineColorNets.
                        bool isDocModified = IsDocumentModified(physDoc.DM_FullPath());
                        ClearUnderlineColorSchNetsOnDocument(physDoc.DM_FullPath());
                        SetDocumentModified(physDoc.DM_FullPath(), isDocModified);
                    }
                    pgb.PerformStep();
                    pgb.Refresh();
                }
                // Here the preference command runs only when a focused document exists.
                DXP.Utils.RunCommand("Sch:SetupPreferences", "NetColorOverride=False");
            }
        }

        /// <summary>
        /// Called by ClearUnderlineColorSchNets.
        /// </summary>
        /// <param name="documentFullPath"></param>
        public void ClearUnderlineColorSchNetsOnDocument(string documentFullPath)
        {
            // Every wire in the document is reset, not only the ones coloured earlier. Each uses
            // the same before-modify, set, invalidate, after-modify sequence as
            // WireSetStateUnderlineColor.
            ISch_ServerInterface schServer = SCH.GlobalVars.SchServer;
            if (schServer == null)
            {
                return;
            }
            ISch_Document schDoc = ISch_ServerInterfaceHelper.GetSchDocumentByPath(schServer, documentFullPath);
            if (schDoc == null)
            {
                return;
            }
            ISch_RobotManager schRobotMgr = ISch_ServerInterfaceHelper.GetState_RobotManager(schServer);
            if (schRobotMgr == null)
            {
                return;
            }

            int wireCount = 0;
            ISch_Iterator iter = ISch_BasicContainerHelper.SchIterator_Create(schDoc);
            TObjectSet objSet = new TObjectSet();
            objSet.Add(TObjectId.eWire);
            ISch_IteratorHelper.AddFilter_ObjectSet(iter, objSet);
            if (iter == null)
            {
                return;
            }

            ISch_BasicContainer basicContainer = null;
            ISch_Wire wire = ISch_IteratorHelper.FirstSchObject(iter) as ISch_Wire;
            while (wire != null)
            {
                basicContainer = ISch_BasicContainerHelper.GetState_SchBasicContainer(wire);
                schRobotMgr.SendMessage(basicContainer, null, SchBase.ISCH_MBeforeModify, SCHConstant.NoEventData);
                // TColor_WHITE is the reset value written to each wire's underline colour.
                ISch_WireHelper.SetState_UnderlineColor(wire, TColor.TColor_WHITE);
                wire.GraphicallyInvalidate();
                schRobotMgr.SendMessage(basicContainer, null, SchBase.ISCH_MAfterModify, SCHConstant.NoEventData);
                wireCount++;
                wire = ISch_IteratorHelper.NextSchObject(iter) as ISch_Wire;
            }

        }

        /// <summary>
        /// Returns false when there is no client or no open server document for the path.
        /// </summary>
        public bool IsDocumentModified(string documentFullPath)
        {
            bool doesReturn = false;
            IClient client = DXP.GlobalVars.Client;
            if (client == null)
            {
                return doesReturn;
            }
            IServerDocument document = IClientHelper.GetDocumentByPath(client, documentFullPath);
            if (document != null)
            {
                doesReturn = document.GetModified();
            }
            return doesReturn;
        }

        /// <summary>
        /// Does nothing when either the client or the server document for the path is unavailable.
        /// </summary>
        public void SetDocumentModified(string documentFullPath, bool modified)
        {
            IClient client = DXP.GlobalVars.Client;
            if (client == null)
            {
                return;
            }
            IServerDocument document = IClientHelper.GetDocumentByPath(client, documentFullPath);
            if (document != null)
            {
                document.SetModified(modified);
            }
        }

        /// <summary>
        /// Initializes the command-line accessible commands
        /// </summary>
        protected override void InitializeCommands()
        {
            ((DXP.CommandLauncher)(object)base.CommandLauncher).RegisterCommand("ConfigureLicense", Command_ConfigureLicense, GetState_ConfigureLicense);
        }

        /// <summary>
        /// Registers Options> Preferences Pages
        /// </summary>
        protected override void RegisterOptionsPages()
        {
            // Each page is registered through a factory delegate, so the form is obtained only
            // when the preferences dialog asks for that page.
            RegisterOptionsPageCreator("License", new DelegateCreateOptionsPage(CreateOptionsPage_License));
            RegisterOptionsPageCreator("About", new DelegateCreateOptionsPage(CreateOptionsPage_About));
        }

        /// <summary>
        /// Only typed notifications whose type string matches the system type (compared
        /// case-insensitively) and whose code equals NotificationCodePreferencesChanged reach
        /// UpdateControlsFromNotification; all others are ignored.
        /// </summary>
        protected override void ReceiveNotificationImpl(INotification argNotification)
        {
            // The type and code are the typed notification's (the host's ITypedNotification).
            if (!(argNotification is ITypedNotification typedNotification))
                return;

            string notifType = typedNotification.GetNotificationType();
            if (notifType != null && notifType.Equals("melnotro.dxp.system", StringComparison.OrdinalIgnoreCase))
            {
                if (typedNotification.GetNotificationCode() == NotificationCodePreferencesChanged)
                    UpdateControlsFromNotification(argNotification);
            }
        }

        /// <summary>
        /// Not implemented for server module
        /// </summary>
        protected override IServerDocument NewDocumentInstance(string kind, string fileName)
        {
            return null;
        }

        /// <summary>
        /// A blank path, or one that names no existing file, yields a default-constructed
        /// configuration. For an existing file, read or JSON parse errors propagate to the caller
        /// as exceptions.
        /// </summary>
        private LicenseConfiguration CreateLicenseConfiguration(string path = null)
        {
            LicenseConfiguration config = null;
            if (String.IsNullOrWhiteSpace(path))
            {
                config = new LicenseConfiguration();
            }
            else if (File.Exists(path))
            {
                config = JsonConvert.DeserializeObject<LicenseConfiguration>(File.ReadAllText(path));
            }
            else
            {
                config = new LicenseConfiguration();
            }
            return config;
        }

        /// <summary>
        /// Creates the TBSViews using interfaces
        /// </summary>
        private int CreateServerViews()
        {
            // Status starts at 1 and becomes 0 only after the view has been added both to this
            // module and to the client; the constructor treats any nonzero value as failure.
            int status = 1;
            // The contents form is given this module instance.
            IMSGContentsView imsgContentsView = new IMSGContentsView(new ImsgContentsForm(this), SERVERNAME, "JTAG Maps");
            if (imsgContentsView != null)
            {
                AddServerView(imsgContentsView);
                DXP.GlobalVars.Client.AddServerView(imsgContentsView);
                status = 0;
            }
            return status;
        }

        /// <summary>
        /// This method registers the License page with DXP's Options->Preferences dialog.
        /// </summary>
        private IOptionsPage CreateOptionsPage_License()
        {
            ConfigureLicenseForm settingsForm = ConfigureLicenseForm.GetInstance();
            OptionsPage page = null;

            if (settingsForm != null)
            {
                // The form edits a JSON clone, so licenseConfig stays unchanged while the page is
                // open.
                LicenseConfiguration temp = licenseConfig.CloneJson();
                settingsForm.InitializeDialog(temp, this);
                page = new OptionsPage(settingsForm);
            }
            // Returns null if no form instance is available.
            return page;
        }

        /// <summary>
        /// This method registers the About page with DXP's Options->Preferences dialog.
        /// </summary>
        private IOptionsPage CreateOptionsPage_About()
        {
            // The About page uses the form returned by GetInstance; null is returned if there is
            // none.
            AboutJTAGMaps aboutForm = AboutJTAGMaps.GetInstance();
            OptionsPage page = null;

            if (aboutForm != null)
            {
                page = new OptionsPage(aboutForm);
            }
            return page;
        }

        /// <summary>
        /// Updates the dialog and plugin if DXP's preferences have changed
        /// </summary>
        /// <param name="argNotification"></param>
        private void UpdateControlsFromNotification(INotification argNotification)
        {

        }

        /// <summary>
        /// Adapts the host's StringBuilder signature to the string-based Commands method. Values
        /// are copied into strings and passed by ref, and only caption and image file are written
        /// back into their builders.
        /// </summary>
        private void GetState_ConfigureLicense(IServerDocumentView context, StringBuilder argParameter,
            ref bool enabled, ref bool check, ref bool visible, StringBuilder argCaption, StringBuilder argImageFile)
        {
            string parameter = argParameter.ToString(), caption = argCaption.ToString(), imageFile = argImageFile.ToString();
            new Commands().GetState_ConfigureLicense(context, ref parameter, ref enabled,
                ref check, ref visible, ref caption, ref imageFile);
            argCaption.Clear().Append(caption); argImageFile.Clear().Append(imageFile);
        }

        /// <summary>
        /// A new Commands object handles each call; changes it makes to parameters are not copied
        /// back into argParameters.
        /// </summary>
        private void Command_ConfigureLicense(IServerDocumentView view, StringBuilder argParameters)
        {
            string parameters = argParameters.ToString();
            new Commands().Command_ConfigureLicense(view, ref parameters);
        }
    }

    /// <summary>
    /// This interface is used to create instances of CSharpPlugins. DXP requires that all plugins implement this 
    /// to instantiate a plugin instance of the desired class.
    /// </summary>
    public interface IPluginFactory
    {
        /// <summary>
        /// Receives the host client and returns the created plugin as object, so the caller must
        /// cast the result.
        /// </summary>
        object InvokePluginFactory(IClient a);
    }
}
