/*
 * Exposes the Constraints Manager to a DXP host as a COM-visible server module: it registers named
 * commands, creates and destroys manager documents, and reacts to host document notifications.
 * Almost every command pair forwards to an ICommandProxyManager resolved from the dependency
 * container of the constraints document behind the current view. When no such document or
 * container is found, the state handler leaves the command disabled or hidden and the execute
 * handler does nothing. Opening the manager from a PCB reuses the manager document tied to that
 * PCB file, creating a hidden one first if none exists. Document notifications keep each manager
 * document's workspace presence and data in step with its PCB board.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.Integrations;
using Melnotro.ConstraintsManager.Infrastructure;
using Melnotro.ConstraintsManager.Module.DxpIntegration;
using Melnotro.ConstraintsManager.UI.Messages;
using Melnotro.ConstraintsManager.UI.Services;
using Melnotro.Dimensional.DxpHelpers;
using Melnotro.ConstraintsManager.Module.DxpIntegrations;
using Autofac;
using RT_ClientServerInterface;
using RT_ClientServerInterface.Other;
using RT_Workspace;
using Rt_ConstraintsManager.Interfaces;
using DXP;
using System.Text;

namespace Melnotro.ConstraintsManager.Module
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    internal class ConstraintsManagerDxpModule : DXP.ServerModule
    {
        protected override void InitializeCommands()
        {
            // Each registration pairs a host command name with an execute handler and a state
            // handler; several handlers forward under a different proxy name, e.g.
            // LoadTemplateFromVault runs "OpenFromVault" and SaveTemplateToFile runs "SaveToFile".
            DXP.CommandLauncher commandLauncher = CommandLauncher;
            commandLauncher.RegisterCommand("SwitchToDialogView", SwitchToDialogViewCommand, SwitchToDialogViewCommandState);
            commandLauncher.RegisterCommand("CreateNewDocument", CreateNewDocumentCommand, CreateNewDocumentCommandState);
            commandLauncher.RegisterCommand("OpenPcbConstraintsManager", OpenManagerCommand, OpenManagerCommandState);
            commandLauncher.RegisterCommand("Save", SaveCommand, SaveCommandState);
            commandLauncher.RegisterCommand("SaveTemplateToFile", SaveTemplateToFileCommand, SaveTemplateToFileCommandState);
            commandLauncher.RegisterCommand("SaveCopyToVault", SaveCopyToVaultCommand, SaveCopyToVaultCommandState);
            commandLauncher.RegisterCommand("LoadTemplateFromFile", LoadTemplateFromFileCommand, LoadTemplateFromFileCommandState);
            commandLauncher.RegisterCommand("LoadTemplateFromVault", LoadTemplateFromVaultCommand, LoadTemplateFromVaultCommandState);
            commandLauncher.RegisterCommand("SwitchMeasurement", SwitchMeasurementCommand, SwitchMeasurementCommandState);
            commandLauncher.RegisterCommand("ToggleMeasurement", ToggleMeasurementCommand, ToggleMeasurementCommandState);
            commandLauncher.RegisterCommand("AddConstraint", AddConstraintCommand, AddConstraintCommandState);
            commandLauncher.RegisterCommand("EditConstraint", EditConstraintCommand, EditConstraintCommandState);
            commandLauncher.RegisterCommand("RemoveConstraint", RemoveConstraintCommand, RemoveConstraintCommandState);
            commandLauncher.RegisterCommand("Undo", UndoCommand, UndoCommandState);
            commandLauncher.RegisterCommand("Redo", RedoCommand, RedoCommandState);
            commandLauncher.RegisterCommand("CrossProbe", CrossProbeCommand, CrossProbeCommandState);
            commandLauncher.RegisterCommand("ShowCustomScopes", ShowCustomScopesCommand, ShowCustomScopesCommandState);
            commandLauncher.RegisterCommand("CrossProbeToConstraint", CrossProbeToConstraintCommand, CrossProbeToConstraintCommandState);
            commandLauncher.RegisterCommand("CrossProbeToRule", CrossProbeToRuleCommand, CrossProbeToRuleCommandState);
            commandLauncher.RegisterCommand("Validate", ValidateDocumentCommand, ValidateDocumentCommandState);
            commandLauncher.RegisterCommand("Synchronize", SynchronizeDocumentCommand, SynchronizeDocumentCommandState);
            commandLauncher.RegisterCommand("RunDrcRulesCheck", RunDrcRulesCheckCommand, RunDrcRulesCheckCommandState);
            commandLauncher.RegisterCommand("ConvertToAdvanced", ConvertToAdvancedDocumentCommand, ConvertToAdvancedDocumentCommandState);
            commandLauncher.RegisterCommand("ConvertToBasic", ConvertToBasicDocumentCommand, ConvertToBasicDocumentCommandState);
        }

        private void RunDrcRulesCheckCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            var commandProxy = GetCommandProxy(argcontext);
            // Comparing the nullable result with true turns a missing proxy (null) into false, so
            // the command stays disabled outside a manager document.
            enabled = commandProxy?.CanExecuteCommand("RunDrcRulesCheck") == true;
        }

        private void RunDrcRulesCheckCommand(IServerDocumentView argcontext, StringBuilder argparameters)
        {
            var commandProxy = GetCommandProxy(argcontext);
            commandProxy?.ExecuteCommand("RunDrcRulesCheck");
        }

        private void SwitchToDialogViewCommand(IServerDocumentView argcontext, StringBuilder argparameters)
        {
            var commandProxy = GetCommandProxy(argcontext);
            commandProxy?.ExecuteCommand("SwitchToDialogView");
        }

        /// <summary>
        /// Enabled unconditionally, even when no manager document is active; executing then does
        /// nothing because the proxy lookup returns null.
        /// </summary>
        private void SwitchToDialogViewCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            enabled = true;
        }

        private void ConvertToBasicDocumentCommand(IServerDocumentView argcontext, StringBuilder argparameters)
        {
            var commandProxy = GetCommandProxy(argcontext);
            commandProxy?.ExecuteCommand("ConvertToBasic");
        }

        private void ConvertToBasicDocumentCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            enabled = true;
        }

        private void ConvertToAdvancedDocumentCommand(IServerDocumentView argcontext, StringBuilder argparameters)
        {
            var commandProxy = GetCommandProxy(argcontext);
            commandProxy?.ExecuteCommand("ConvertToAdvanced");
        }

        private void ConvertToAdvancedDocumentCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            enabled = true;
        }

        private void SynchronizeDocumentCommand(IServerDocumentView argcontext, StringBuilder argparameters)
        {
            var commandProxy = GetCommandProxy(argcontext);
            commandProxy?.ExecuteCommand("Synchronize");
        }

        private void SynchronizeDocumentCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            enabled = true;
        }

        private void ValidateDocumentCommand(IServerDocumentView argcontext, StringBuilder argparameters)
        {
            var commandProxy = GetCommandProxy(argcontext);
            commandProxy?.ExecuteCommand("Validate");
        }

        private void ValidateDocumentCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            enabled = true;
        }

        /// <summary>
        /// Cycles the measurement unit to the one after the currently active one, wrapping to the
        /// first at the end.
        /// </summary>
        private void ToggleMeasurementCommand(IServerDocumentView argcontext, StringBuilder argparameters)
        {
            var commandProxy = GetCommandProxy(argcontext);
            // The state object holds two parallel lists: "names" gives one entry per unit system
            // and "activated" a predicate per entry that reports whether that unit is current.
            var strategy = (Dictionary<string, object>)commandProxy?.GetCommandState("ChangeMeasurementUnits");
            if (strategy != null)
            {
                int count = ((List<string>)strategy["names"]).Count;
                var getActivatedStrategy = ((List<Func<bool>>)strategy["activated"]);
                int activatedIndex = 0;

                // Finds the first active entry; if none reports active, activatedIndex stays 0, so
                // the next choice is index 1.
                for (int i = 0; i < count; i++)
                {
                    if (getActivatedStrategy[i]())
                    {
                        activatedIndex = i;
                        break;
                    }
                }

                // Example with three units and index 2 active: nextIndex becomes 3, which exceeds
                // count - 1 = 2, so it wraps to 0. With a single unit the result is always 0.
                int nextIndex = activatedIndex + 1;
                if (nextIndex > count - 1)
                    nextIndex = 0;

                commandProxy.ExecuteCommand("ChangeMeasurementUnits", nextIndex);
            }
        }

        private void ToggleMeasurementCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            enabled = true;
        }

        private void AddConstraintCommand(IServerDocumentView argcontext, StringBuilder argparameters)
        {
            var commandProxy = GetCommandProxy(argcontext);
            commandProxy?.ExecuteCommand("AddConstraint");
        }

        private void AddConstraintCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            var commandProxy = GetCommandProxy(argcontext);
            enabled = commandProxy?.CanExecuteCommand("AddConstraint") == true;
        }

        private void EditConstraintCommand(IServerDocumentView argcontext, StringBuilder argparameters)
        {
            var commandProxy = GetCommandProxy(argcontext);
            commandProxy?.ExecuteCommand("EditConstraint");
        }

        private void EditConstraintCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            var commandProxy = GetCommandProxy(argcontext);
            enabled = commandProxy?.CanExecuteCommand("EditConstraint") == true;
        }

        private void RemoveConstraintCommand(IServerDocumentView argcontext, StringBuilder argparameters)
        {
            var commandProxy = GetCommandProxy(argcontext);
            commandProxy?.ExecuteCommand("RemoveConstraint");
        }

        private void RemoveConstraintCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            var commandProxy = GetCommandProxy(argcontext);
            enabled = commandProxy?.CanExecuteCommand("RemoveConstraint") == true;
        }

        private void UndoCommand(IServerDocumentView view, StringBuilder parameters)
        {
            var commandProxy = GetCommandProxy(view);
            commandProxy?.ExecuteCommand("Undo");
        }

        private void UndoCommandState(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            enabled = GetCommandProxy(view)?.CanExecuteCommand("Undo") ?? false;
        }

        private void RedoCommand(IServerDocumentView view, StringBuilder parameters)
        {
            var commandProxy = GetCommandProxy(view);
            commandProxy?.ExecuteCommand("Redo");
        }

        private void RedoCommandState(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            enabled = GetCommandProxy(view)?.CanExecuteCommand("Redo") ?? false;
        }

        /// <summary>
        /// The three-argument lookup lets the parameters pick the target document by DocumentId and
        /// brings that document to the front before the cross-probe runs.
        /// </summary>
        private void CrossProbeToConstraintCommand(IServerDocumentView view, StringBuilder parameters)
        {
            var commandProxy = GetCommandProxy(view, parameters, true);
            commandProxy?.ExecuteCommand("CrossProbeToConstraint", parameters?.ToString());
        }

        private void CrossProbeToConstraintCommandState(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            // The state check uses only the view-based lookup, so enablement is judged against the
            // view's document even when the execute handler later resolves another document by
            // DocumentId.
            enabled = GetCommandProxy(view)?.CanExecuteCommand("CrossProbeToConstraint", parameters) ?? false;
        }

        private void CrossProbeToRuleCommand(IServerDocumentView view, StringBuilder parameters)
        {
            var commandProxy = GetCommandProxy(view, parameters, true);
            commandProxy?.ExecuteCommand("CrossProbeToRule", parameters?.ToString());
        }

        private void CrossProbeToRuleCommandState(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            enabled = GetCommandProxy(view)?.CanExecuteCommand("CrossProbeToRule", parameters) ?? false;
        }

        private void ShowCustomScopesCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            var commandProxy = GetCommandProxy(argcontext);
            enabled = commandProxy?.CanExecuteCommand("ShowCustomScopes") == true;
        }

        private void ShowCustomScopesCommand(IServerDocumentView argcontext, StringBuilder argparameters)
        {
            var commandProxy = GetCommandProxy(argcontext);
            commandProxy?.ExecuteCommand("ShowCustomScopes");
        }

        private void CrossProbeCommand(IServerDocumentView argcontext, StringBuilder argparameters)
        {
            var commandProxy = GetCommandProxy(argcontext);
            commandProxy?.ExecuteCommand("CrossProbe");
        }

        private void CrossProbeCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            var commandProxy = GetCommandProxy(argcontext);
            enabled = commandProxy?.CanExecuteCommand("CrossProbe") == true;
        }

        private void LoadTemplateFromVaultCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            var commandProxy = GetCommandProxy(argcontext);
            enabled = commandProxy?.CanExecuteCommand("OpenFromVault") == true;
        }

        private void LoadTemplateFromVaultCommand(IServerDocumentView argcontext, StringBuilder argparameters)
        {
            var commandProxy = GetCommandProxy(argcontext);
            commandProxy?.ExecuteCommand("OpenFromVault");
        }

        private void LoadTemplateFromFileCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            var commandProxy = GetCommandProxy(argcontext);
            enabled = commandProxy?.CanExecuteCommand("OpenFromFile") == true;
        }

        private void LoadTemplateFromFileCommand(IServerDocumentView argcontext, StringBuilder argparameters)
        {
            var commandProxy = GetCommandProxy(argcontext);
            commandProxy?.ExecuteCommand("OpenFromFile");
        }

        private void SaveCopyToVaultCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            var commandProxy = GetCommandProxy(argcontext);
            enabled = commandProxy?.CanExecuteCommand("SaveToVault") == true;
        }

        private void SaveCopyToVaultCommand(IServerDocumentView argcontext, StringBuilder argparameters)
        {
            var commandProxy = GetCommandProxy(argcontext);
            commandProxy?.ExecuteCommand("SaveToVault");
        }

        private void SaveTemplateToFileCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            var commandProxy = GetCommandProxy(argcontext);
            enabled = commandProxy?.CanExecuteCommand("SaveToFile") == true;
        }

        private void SaveTemplateToFileCommand(IServerDocumentView argcontext, StringBuilder argparameters)
        {
            var commandProxy = GetCommandProxy(argcontext);
            commandProxy?.ExecuteCommand("SaveToFile");
        }

        /// <summary>
        /// Resolves the proxy only when the view belongs to a ConstraintsServerPcbDocument with a
        /// built container; any other view, or a null view, yields null.
        /// </summary>
        private ICommandProxyManager GetCommandProxy(IServerDocumentView documentView)
        {
            var cm = (documentView as ConstraintsPcbDocumentEditorView)?.OwnerDocument as ConstraintsServerPcbDocument;
            if (cm?.Container == null)
            {
                return null;
            }
            return cm.Container.Resolve<ICommandProxyManager>();
        }

        /// <summary>
        /// Prefers a document named by a "DocumentId" parameter holding a GUID, searched across all
        /// documents of this module; if absent, unparsable or unmatched, it falls back to the
        /// view's owner document.
        /// </summary>
        private ICommandProxyManager GetCommandProxy(IServerDocumentView documentView, StringBuilder parameters, bool showDocument)
        {
            ConstraintsServerDocumentBase cm = null;
            if (DxpHelper.GetParameterValue(parameters?.ToString(), "DocumentId", out string guidStrValue)
                && !string.IsNullOrEmpty(guidStrValue) && Guid.TryParse(guidStrValue, out Guid documentId))
            {
                // SingleOrDefault returns null when no document has that id and throws if more
                // than one does.
                cm = DxpHelper.GetDocuments(this).OfType<ConstraintsServerDocumentBase>().SingleOrDefault(sd => sd.ConstraintDocument.DocumentId == documentId);
            }
            if (cm == null)
            {
                // This fallback accepts any ConstraintsServerDocumentBase, wider than the
                // single-argument overload, which requires the PCB document type.
                cm = (documentView as ConstraintsPcbDocumentEditorView)?.OwnerDocument as ConstraintsServerDocumentBase;
            }
            if (cm != null && showDocument)
            {
                Client.ShowDocument(cm);
            }
            if (cm == null)
            {
                return null;
            }
            return cm.Container.Resolve<ICommandProxyManager>();
        }

        private void SaveCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            var commandProxy = GetCommandProxy(argcontext);
            enabled = commandProxy?.CanExecuteCommand("Save") == true;
        }

        private void SaveCommand(IServerDocumentView argcontext, StringBuilder argparameters)
        {
            var commandProxy = GetCommandProxy(argcontext);
            commandProxy?.ExecuteCommand("Save");
        }

        /// <summary>
        /// Drives one menu item per measurement unit: the item's "Index" parameter picks the entry,
        /// its caption becomes that unit's name and it is checked when that unit is active.
        /// </summary>
        private void SwitchMeasurementCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            var commandProxy = GetCommandProxy(argcontext);
            var strategy = (Dictionary<string, object>)commandProxy?.GetCommandState("ChangeMeasurementUnits");
            if (strategy != null)
            {
                // Items without a numeric Index, or whose index lies past the last unit, are
                // hidden rather than shown disabled.
                if (!int.TryParse(GetParameterValue("Index", argparameters.ToString()), out int index))
                {
                    visible = false;
                    return;
                }
                var itemNames = (List<string>)strategy["names"];
                if (index >= itemNames.Count)
                {
                    visible = false;
                    return;
                }
                var getActivatedStrategy = ((List<Func<bool>>)strategy["activated"]);

                @checked = index >= itemNames.Count || getActivatedStrategy[index]();
                enabled = commandProxy.CanExecuteCommand("ChangeMeasurementUnits", index);

                // The caption buffer is cleared first so the unit name replaces the host's text
                // instead of being appended to it.
                caption.Clear();
                caption.Append(itemNames[index]);

                return;
            }
            // Reached when there is no proxy or no unit state, hiding the item outside a manager
            // document.
            visible = false;
        }

        /// <summary>
        /// Splits on '|' and takes the first segment starting with paramName, then returns the text
        /// after the first '='. Example: "Index=2|X=1" gives "2". The match is by prefix, so a
        /// segment like "IndexAll=5" would also match "Index".
        /// </summary>
        private string GetParameterValue(string paramName, string sourceParams)
        {
            var param = sourceParams.Split('|').FirstOrDefault(x => x.StartsWith(paramName));
            // No matching segment returns null (the default for string), as does a segment without
            // '='.
            if (param == null)
                return default;

            // Split here is unlimited, so for "Index=a=b" only "a" is returned.
            var pair = param.Split('=');
            if (pair.Length < 2)
                return null;

            return pair[1];
        }

        private void SwitchMeasurementCommand(IServerDocumentView argcontext, StringBuilder argparameters)
        {
            // Unlike the state handler, this uses int.Parse, so a missing or non-numeric Index
            // raises an exception instead of being ignored.
            int index = int.Parse(GetParameterValue("Index", argparameters.ToString()));
            var commandProxy = GetCommandProxy(argcontext);
            commandProxy?.ExecuteCommand("ChangeMeasurementUnits", index);
        }

        private void OpenManagerCommandState(IServerDocumentView documentView, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            // The manager can only be opened from a PCB or PCB library document; other kinds or a
            // null view leave it disabled.
            var kind = documentView?.GetOwnerDocument()?.GetKind();
            enabled = kind == "PCB" || kind == "PCBLIB";
        }

        /// <summary>
        /// Opens the manager for the PCB in the view, optionally navigating to design constraints
        /// when the arguments request scope creation.
        /// </summary>
        private void OpenManagerCommand(IServerDocumentView documentView, StringBuilder argparameters)
        {
            var document = documentView?.GetOwnerDocument();
            var docKind = document?.GetKind();
            if (docKind != "PCB" && docKind != "PCBLIB")
                return;

            var needNavigation = false;
            INavigationService navManager = null;
            ScopeGroupType scopeGroupType = default;
            string[] parameters = null;
            bool navType = false;
            var pcbFileName = document.GetFileName();
            // Manager documents are matched to PCBs by file name, so each PCB file maps to at most
            // one manager document found here.
            var serverDoc = GetDocumentByPcbFileName(pcbFileName);
            if (serverDoc == null)                                              // not Manager created earlier, need to create new one
            {
                serverDoc = CreateDocumentShowOrHide("CmPcbDoc", pcbFileName, false);    // hide by default
            }
            var parsedParams = ParseArguments(argparameters?.ToString());
            // In CreateScope mode the keys "kind", "objects" and "type" must also be present,
            // because the dictionary indexer throws for a missing key. Example:
            // "mode=CreateScope|kind=Net|objects=N1;N2;|type=Class" yields Net, ["N1","N2"] and
            // navType true.
            if (parsedParams != null && parsedParams.ContainsKey("mode") && parsedParams["mode"] == "CreateScope")
            {
                needNavigation = true;
                navManager = GetNavigationManager(serverDoc);
                scopeGroupType = GetScopeGroupType(parsedParams["kind"]);
                // TrimEnd drops the trailing separator so Split does not produce an empty last
                // element; "N1;N2;" becomes "N1;N2" and then two entries.
                parameters = parsedParams["objects"]?.TrimEnd(';').Split(';');
                // Case is ignored here, so "Class" and "CLASS" both select class navigation; any
                // other value selects false.
                navType = parsedParams["type"].ToLower() == "class";
                // The startup group is stored on the navigation service before the document is
                // shown.
                navManager.StartupGroup = scopeGroupType;
            }
            Client.ShowDocument(serverDoc);                 // show Manager after sending navigate parameters to its document model
            if (needNavigation && navManager != null)
            {
                navManager.NavigateToDesignConstraints(parameters, navType, scopeGroupType);
            }
        }

        /// <summary>
        /// Maps a scope kind case-insensitively; an unknown or null kind falls back to the enum's
        /// default value rather than failing.
        /// </summary>
        private ScopeGroupType GetScopeGroupType(string parameter)
        {
            switch (parameter?.ToLower())
            {
                case "net":
                    return ScopeGroupType.Net;
                case "xsignal":
                    return ScopeGroupType.CrossSection;
                case "diffpair":
                    return ScopeGroupType.DiffPair;
                case "polygon":
                    return ScopeGroupType.Polygon;
                case "component":
                    return ScopeGroupType.Component;
                default:
                    return default;
            }
        }

        /// <summary>
        /// Returns null unless the document is a ConstraintsServerPcbDocument with a built
        /// container.
        /// </summary>
        private INavigationService GetNavigationManager(IServerDocument document)
        {
            var cm = document as ConstraintsServerPcbDocument;
            var container = cm?.Container;
            if (container == null)
            {
                return null;
            }
            return container.Resolve<INavigationService>();
        }

        /// <summary>
        /// Parses "key=value|key=value" into a dictionary with trimmed, lower-cased keys and
        /// trimmed values whose case is kept. Returns null for null or empty input, or when any
        /// segment lacks '='.
        /// </summary>
        private Dictionary<string, string> ParseArguments(string argParameters)
        {
            if (string.IsNullOrEmpty(argParameters))
            {
                return null;
            }
            var noValuePair = argParameters.Split('|').FirstOrDefault(x => !x.Contains('='));
            if (noValuePair != null)
            {
                return null;
            }
            // Each segment is split at its first '=' only, so "objects=a=b" gives key "objects"
            // and value "a=b". A repeated key makes ToDictionary throw.
            return argParameters.Split('|')
                    .Select(x => x.Split(new[] { '=' }, 2))
                    .ToDictionary(x => x[0].Trim().ToLower(), x => x[1].Trim());
        }

        private void CreateNewDocumentCommandState(IServerDocumentView argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
        }

        /// <summary>
        /// Asks the workspace manager module to create a new "CmPcbDoc" object; document
        /// construction then goes through NewDocumentInstance.
        /// </summary>
        private void CreateNewDocumentCommand(IServerDocumentView argcontext, StringBuilder argparameters)
        {
            DxpHelper.SendCommandToModule("WorkspaceManager", "OpenObject", "ObjectKind=NewAnything|Kind=CmPcbDoc|Source=Rcs");
        }

        /// <summary>
        /// Scans this module's open documents for a PCB manager document whose PCB file name
        /// matches, ignoring case, and returns the first hit or null.
        /// </summary>
        public IServerDocument GetDocumentByPcbFileName(string pcbFileName)
        {
            for (int i = 0; i < DocumentCount; i++)
            {
                ConstraintsServerPcbDocument doc = GetDocuments(i) as ConstraintsServerPcbDocument;
                if (doc != null && string.Equals(doc.PcbFileName, pcbFileName, StringComparison.OrdinalIgnoreCase))
                {
                    return doc;
                }
            }

            return null;
        }

        /// <summary>
        /// Registers ".cmpcbdoc" as a dependent document type for the PCB, Pcb3DR, PCBLIB and
        /// PCB3DLIB kinds, when the workspace is available.
        /// </summary>
        public ConstraintsManagerDxpModule(IClient client)
            : base("ConstraintsManager")
        {
            Client = client;
            var ws = DxpHelper.GetWorkspace();
            ws?.DM_RegisterDependentDocuments("PCB", ".cmpcbdoc");
            ws?.DM_RegisterDependentDocuments("Pcb3DR", ".cmpcbdoc");
            ws?.DM_RegisterDependentDocuments("PCBLIB", ".cmpcbdoc");
            ws?.DM_RegisterDependentDocuments("PCB3DLIB", ".cmpcbdoc");
        }

        public IClient Client { get; }
        /// <summary>
        /// Both "CmDoc" and "CmPcbDoc" (case-insensitive) produce a ConstraintsServerPcbDocument;
        /// any other kind throws InvalidOperationException.
        /// </summary>
        protected override IServerDocument NewDocumentInstance(string argKind, string argFileName)
        {
            ConstraintsServerPcbDocument cm;
            if (string.Equals(argKind, "CmDoc", System.StringComparison.OrdinalIgnoreCase)
                || string.Equals(argKind, "CmPcbDoc", System.StringComparison.OrdinalIgnoreCase))
            {
                cm = new ConstraintsServerPcbDocument(this, argKind, argFileName);
            }
            else
            {
                throw new System.InvalidOperationException("Unknown document kind: " + argKind);
            }

            // The container is built from the document's own services and attached before
            // Initialize, because the command and notification handlers in this module resolve
            // their services from the document's Container.
            var container = ContainerHelper.Build(cm?.GetServices());
            cm?.InitContainer(container);
            cm?.SetImportMode();
            cm?.Initialize();
            cm?.AddToDxpWorkspace();
            return cm;
        }

        /// <summary>
        /// Only document notifications are handled; the numeric code selects the action and
        /// unlisted codes are ignored.
        /// </summary>
        public override void ReceiveNotification(INotification notification)
        {
            if (!(notification is IDocumentNotification docNotif))
            {
                return;
            }
            int code = docNotif.GetCode();
            switch (code)
            {
                case 3:
                    if (docNotif.GetServerDocument() is ConstraintsServerDocumentBase cm)
                    {
                        // On a document's first activation the properties panel is shown and the
                        // flag is set; on later activations a PCB manager document refreshes
                        // either its full data or only its violation data, depending on whether
                        // synchronization is needed.
                        if (!cm.ActivatedAtLeastOnce)
                        {
                            DisplayPropertiesPanel(cm.GetEditorView());
                            cm.ActivatedAtLeastOnce = true;
                        }
                        else if (cm is ConstraintsServerPcbDocument cmPcb)
                        {
                            if (cmPcb.IsSynchronizationWithPcbNeeded())
                            {
                                cmPcb.SynchronizeDataFromPcb();
                            }
                            else
                            {
                                cmPcb.SynchronizeViolationDataFromPcb();
                            }
                        }
                        // Every activation announces the unit system to listeners;
                        // ActiveDocumentChanged follows only when the document has a
                        // ConstraintDocument and a messenger could be resolved.
                        var messenger = cm.Container?.Resolve<global::Infrastructure.Messaging.Interfaces.IMessenger>();
                        messenger?.Send(new UnitSystemChangedMessage(cm?.ConstraintDocument));
                        if (cm.ConstraintDocument?.DocumentId != null && messenger != null)
                        {
                            messenger.Send(new ActiveDocumentChanged(this));
                        }
                    }
                    break;
                case 4:
                    // This code applies to a PCB document: its manager document takes its file
                    // name and display name from the constraint document.
                    ConstraintsServerPcbDocument c1 = GetChildCmDocument(docNotif.GetServerDocument());
                    c1?.SetFileName(c1.ConstraintDocument.DocumentFileName);
                    c1?.SetDisplayName(c1.ConstraintDocument.DocumentName);
                    break;
                case 42:
                    // The PCB's manager document is removed from the workspace under this code and
                    // added back under code 40.
                    ConstraintsServerPcbDocument c3 = GetChildCmDocument(docNotif.GetServerDocument());
                    c3?.RemoveDocumentFromWorkspace();
                    break;
                case 40:
                    ConstraintsServerPcbDocument c4 = GetChildCmDocument(docNotif.GetServerDocument());
                    c4?.AddToDxpWorkspace();
                    break;
            }
        }

        /// <summary>
        /// Finds the manager document bound to a PCB by comparing board object addresses, i.e. by
        /// identity of the board object rather than by file name. Non-PCB documents or a missing
        /// board give null.
        /// </summary>
        public ConstraintsServerPcbDocument GetChildCmDocument(IServerDocument pcbDocument)
        {
            PCBInterfaces.IPCB_Board2 pcbBoard = (pcbDocument as PCBInterfaces.IPCBDocumentInterface)?.GetIBoard();
            if (pcbBoard == null)
            {
                return null;
            }

            for (int i = 0; i < DocumentCount; i++)
            {
                if (GetDocuments(i) is ConstraintsServerPcbDocument document)
                {
                    if (document is IConstraintsManagerServerDocumentHelper cm)
                    {
                        var docBoard = cm.GetBoard()?.I_ObjectAddress();
                        if (docBoard == pcbBoard.I_ObjectAddress())
                            return document;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Asks the host to show the interactive properties panel for the view without taking
        /// focus; nothing is sent if the client does not implement IProcessLauncher.
        /// </summary>
        internal void DisplayPropertiesPanel(IServerDocumentView view)
        {
            StringBuilder sbParam = new("InteractiveProperties:DisplayInteractivePropertiesPanel");
            StringBuilder sbArg = new("Action=Show|SetFocus=False");
            (Client as IProcessLauncher)?.SendMessage(sbParam, sbArg, 10000, view);
        }

        /// <summary>
        /// A PCB manager document is removed from the workspace before it is disposed, and the base
        /// implementation runs last.
        /// </summary>
        public override void DestroyDocumentImpl(IServerDocument argDocument)
        {
            if (argDocument is ConstraintsServerPcbDocument cmDocument)
            {
                cmDocument.RemoveDocumentFromWorkspace();
                cmDocument.Dispose();
            }
            (argDocument as IDisposable)?.Dispose();
            base.DestroyDocumentImpl(argDocument);
        }
    }
}
