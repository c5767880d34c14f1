/*
 * Takes the user from a workspace object to its place in the host. DoCrossProbeBase chooses a
 * route from the object's kind and interfaces: hashed PCB objects go to the PCB side, harness
 * definitions open as text, PCB library models open in the model painter, and project variants go
 * to their project's primary implementation document. Everything else goes to
 * DoCrossProbeForObject. CrossProbeToTextFile opens and shows a document, then sends a routed
 * command that positions the text editor.
 */
using System;
using System.IO;

using DXP;
using CS = RT_ClientServerInterface;

namespace Melnotro.WorkspaceManager.Core
{
    public static partial class CrossProbeHelper
    {
        /// <summary>
        /// Does nothing when the PCB server isn't running or the object doesn't implement
        /// IHashedPCBObject; otherwise the object does its own cross-probe.
        /// </summary>
        private static void DoCrossProbeHashedPCBObject(RT_Workspace.IDMObject dmObject)
        {
            if (PCB.GlobalVars.PCBServer == null) return;

            WS_Interfaces.IHashedPCBObject obj = dmObject as WS_Interfaces.IHashedPCBObject;
            if (obj == null) return;

            obj.DM_DoCrossProbeBase();
        }

        /// <summary>
        /// Line and column arrive 1-based and are sent 0-based, so (1, 1) goes out as LineNumber 0
        /// and ColumnNumber 0. The document kind is worked out from the path before opening.
        /// </summary>
        public static void CrossProbeToTextFile(string documentPath, int lineNumber, int columnNumber)
        {
            CS.IServerDocument serverDoc = GlobalVars.Client.OpenDocument(
                                           GlobalVars.Client.GetDocumentKindFromDocumentPath(documentPath),
                                           documentPath
                                           );

            // When the document can't be opened, nothing is shown and no command is sent.
            if (serverDoc == null)
            {
                return;
            }

            GlobalVars.Client.ShowDocument(serverDoc);

            // sending command to text editor
            ParameterList parameterList = new ParameterList();

            parameterList.AddParameter("TargetFilename", documentPath);
            parameterList.AddParameter("FocusWindows", "True");
            parameterList.AddParameter("Kind", "Position");
            parameterList.AddParameter("LineNumber", (lineNumber - 1).ToString());

            parameterList.AddParameter("ColumnNumber", (columnNumber - 1).ToString());
            parameterList.AddParameter("SelectionLength", "10");
            Utils.MessageRouterSendCommandToModule("TEXTEDIT:CrossProbeNotify", parameterList.ToString(), GlobalVars.Client.GetCurrentView());
        }

        public static void DoCrossProbeBase(RT_Workspace.IDMObject dmObject)
        {
            if (dmObject == null) return;

            switch (dmObject.DM_ObjectKind())
            {
                // Free schematic documents are matched here so they skip the generic route;
                // nothing is done for them.
                case RT_Workspace.TWorkspaceObjectId.wmFreeSchDocument:
                    break;

                case RT_Workspace.TWorkspaceObjectId.eIdHashedPCBObject:
                    DoCrossProbeHashedPCBObject(dmObject);
                    break;

                default:
                    // Harness definitions open their owning document as text at its first line and
                    // column.
                    if (dmObject is RT_Workspace.IHarnessDefinition)
                    {
                        CrossProbeToTextFile(dmObject.DM_OwnerDocument().DM_FullPath(), 1, 1);
                        break;
                    }

                    RT_Workspace.IComponentImplementation impObj = dmObject as RT_Workspace.IComponentImplementation;
                    if (impObj != null)
                    {
                        string modelType = impObj.DM_ModelType();
                        // Only PCBLIB models open in the model painter, which gets the model name
                        // and the path of its data file. Other model types go to
                        // DoCrossProbeForObject.
                        if (StringUtils.SameText(modelType, "PCBLIB"))
                        {
                            string modelName = impObj.DM_ModelName();
                            DialogManager.Interfaces.IWSM_DialogManager2 dialogManager = EDP.GlobalVars.EDPWorkspace.DM_GetDialogManager() as DialogManager.Interfaces.IWSM_DialogManager2;
                            string message = String.Empty;
                            dialogManager.RunPCBModelPainter(modelName, impObj.DM_DatafileFullPath(0, modelName, modelType, ref message));
                        }
                        else
                        {
                            DoCrossProbeForObject(dmObject);
                        }

                        break;
                    }

                    RT_Workspace.IProjectVariant projectVariant = dmObject as RT_Workspace.IProjectVariant;
                    // The cross-probe goes to the project's primary implementation document. If
                    // there is none, an error naming the project file without its extension is
                    // shown and the method returns.
                    if (projectVariant != null)
                    {
                        RT_Workspace.IProject project = projectVariant.DM_Project();
                        RT_Workspace.IDocument documentWithFocus = project.DM_PrimaryImplementationDocument();

                        if (documentWithFocus == null)
                        {
                            DXP.Utils.ShowError("Failed to open Project Variant document : " +
                                                Path.GetFileNameWithoutExtension(project.DM_ProjectFullPath()), "");
                            return;
                        }

                        DoCrossProbeForObject(documentWithFocus);
                        break;
                    }

                    // Any object that matches none of the interfaces above takes the generic
                    // route.
                    DoCrossProbeForObject(dmObject);
                    break;
            }
        }
    }
}
