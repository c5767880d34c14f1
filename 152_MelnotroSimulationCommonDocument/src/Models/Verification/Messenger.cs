#nullable enable

using System.Collections.Generic;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using Melnotro.Simulation.Common.DocumentViews.Models.Config.Xml;
using RT_ClientServerInterface;
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Verification
{
    public static class Messenger
    {
        public class Message
        {
            public Message(string elemName, string comment, string modelName, string paramName,
                string unsupportedElemType, string text, MessageType type = MessageType.Error)
            {
                ComponentIdName = string.Empty;

                ElemName = elemName;
                Comment = comment;
                ModelName = modelName;
                ParamName = paramName;
                UnsupportedElemType = unsupportedElemType;
                Text = text;
                Type = type;
            }

            /// <summary>
            /// A null component gives null name and comment despite non-nullable properties.
            /// ComponentIdName is set after the base constructor, which writes it as empty.
            /// </summary>
            public Message(IComponent component, string text, MessageType type = MessageType.Error)
                : this(component?.DM_FullPhysicalDesignator(), component?.DM_Comment(), string.Empty, string.Empty,
                    string.Empty, text, type)
            {
                ComponentIdName = component?.DM_UniqueIdName();
            }

            /// <summary>
            /// Unique component id to increase accuracy
            /// </summary>
            /// <remarks>
            /// AD provides additional functionality that allows a user to set a unique identifier for the components.
            /// </remarks>
            public string? ComponentIdName { get; set; }

            /// <summary>
            /// Component name.
            /// </summary>
            public string ElemName { get; set; }

            /// <summary>
            /// Component comment.
            /// </summary>
            public string Comment { get; set; }

            /// <summary>
            /// Not Used for new messanger.
            /// </summary>
            public string ModelName { get; set; }

            /// <summary>
            /// Not Used for new messanger.
            /// </summary>
            public string ParamName { get; set; }

            /// <summary>
            /// Not Used for new messanger.
            /// </summary>
            public string UnsupportedElemType { get; set; }

            /// <summary>
            /// The text message.
            /// </summary>
            public string Text { get; set; }

            /// <summary>
            /// Type of message.
            /// </summary>
            public MessageType Type { get; set; }
        }

        public class Messages : List<Message>
        {
            public Messages()
            {
            }
        }

        public enum MessageType
        {
            Information = 0,
            Error = 1,
        }

        /// <summary>
        /// Message class names sent to the messages manager.
        /// </summary>
        private const string MessageClassInformation = "Info";
        private const string MessageClassError = "Error";

        /// <summary>
        /// Replaces the messages in the messages manager and optionally opens the Messages panel.
        /// </summary>
        public static void ShowMessages(
            ISchDocument schDocument, string messageSource, string messageCallbackProcess,
            Messages messages, bool showMessagesPanel)
        {
            var messagesManager = DXP.GlobalVars.DXPWorkSpace.DM_MessagesManager();
            // Clears all existing messages, including those from other sources, before adding
            // these.
            messagesManager.ClearMessages();

            foreach (var message in messages)
            {
                // Each message points to the sheet that holds its component, so clicking it opens
                // the right document.
                var selectedDocumentFullPath = GetDocumentPathByComponent(schDocument, message.ElemName, message.ComponentIdName);
                var selectedDocumentName = System.IO.Path.GetFileName(selectedDocumentFullPath);
                var messageDescription =
                    GetMessageCallbackParameters(selectedDocumentFullPath, message.ElemName, message.ComponentIdName);
                var singleFileMessageClass = GetMessageClass(message.Type);
                var singleFileMessageImageIndex = GetImageIndex(message.Type);

                messagesManager.AddMessage3(singleFileMessageClass, message.Text, messageSource,
                    selectedDocumentName,
                    messageCallbackProcess, messageDescription, singleFileMessageImageIndex, false);
            }

            if (showMessagesPanel)
            {
                ShowMessagesPanel();
            }
        }

        /// <summary>
        /// Gets symbol input document path where it is located by component name.
        /// </summary>
        public static string? GetDocumentPathByComponent(ISchDocument schDocument, string componentName, string? componentIdName)
        {
            var document = (DXP.GlobalVars.DXPWorkSpace as IWorkspace)?.DM_GetDocumentFromPath(schDocument.GetState_IdentifierString());
            if (ComponentExists(document, componentName, componentIdName))
            {
                return document?.DM_FullPath();
            }

            // Search for the component in the siblings
            var siblings = document.GetSiblings();
            foreach (var sibling in siblings)
            {
                if (ComponentExists(sibling, componentName, componentIdName))
                {
                    return sibling?.DM_FullPath();
                }
            }

            // Returns a document name, not a full path, when the component is not found. The file
            // name taken from it is then the name itself.
            return schDocument.GetState_DocumentName();
        }

        /// <summary>
        /// Gets message callback parameters. Used to navigate to the component designator when the messages is clicked.
        /// </summary>
        public static string GetMessageCallbackParameters(string? documentPath, string componentName,
            string? componentIdName)
        {
            // Callback string of "|"-separated key=value pairs. The id is added only when present,
            // for example "Document=C:\a.SchDoc|ComponentName=R1|ComponentId=X".
            var parameter = "Document=" + documentPath + "|ComponentName=" + componentName;
            if (!string.IsNullOrEmpty(componentIdName))
            {
                parameter += "|ComponentId=" + componentIdName;
            }

            return parameter;
        }

        private static string GetMessageClass(MessageType type) =>
            type == MessageType.Information ? MessageClassInformation : MessageClassError;

        private static int GetImageIndex(MessageType type)
        {
            // Information maps to the no-error icon and all other types to the fatal-error icon.
            var errorLevel = type == MessageType.Information ? TErrorLevel.eNoError : TErrorLevel.eFatalError;
            return RT_Workspace.Consts.cImageIndex_ErrorLevels[errorLevel];
        }

        private static bool ComponentExists(IDocument? doc, string name, string? idName)
        {
            // When an id is given, only the id is compared and the designator is ignored.
            var findByIdName = !string.IsNullOrEmpty(idName);
            var components = doc.GetComponents(false);
            foreach (var dmComponent in components)
            {
                if (findByIdName)
                {
                    if (!string.Equals(dmComponent?.DM_UniqueIdName(), idName, System.StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    return true;
                }

                if (string.Equals(dmComponent?.DM_FullPhysicalDesignator(), name, System.StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Opens Message Panel. No effect if Messages Panel is already open.
        /// </summary>
        private static void ShowMessagesPanel()
        {
            // Unlike SPICE GUI, DM_GUIManager() returns null.
            DXP.GlobalVars.GUIManager?.SetPanelVisibleInCurrentForm("Messages", true);
        }
    }
}
