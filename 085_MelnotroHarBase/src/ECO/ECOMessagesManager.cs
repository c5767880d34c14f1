/*
 * Collects messages raised during possibly nested ECO runs and publishes them to the workspace
 * message panel when the outermost run ends. OnECOBegin and OnECOEnd must be called in pairs: a
 * counter tracks nesting, the first begin creates the shared list, and the last end sorts it,
 * replaces the panel's contents and discards the list. AddMessage appends between those calls and
 * does nothing outside them. ECOMessage is the immutable record each caller supplies.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Utils;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.Har.Base.ECO
{
    public sealed class ECOMessage
    {
        public string Text { get; }
        public string DocumentName { get; }
        public string ECOCaption { get; }
        public TErrorLevel ErrorLevel { get; }

        public ECOMessage(string text, string documentName, string ecoCaption, TErrorLevel errorLevel)
        {
            Text = text;
            DocumentName = documentName;
            ECOCaption = ecoCaption;
            ErrorLevel = errorLevel;
        }
    }

    public sealed class ECOMessagesManager
    {
        /// <summary>
        /// Null whenever no ECO is in progress; the null state is what makes AddMessage a no-op
        /// outside a run.
        /// </summary>
        private List<ECOMessage> Messages { get; set; }
        private int ECOsInProgressCount { get; set; }

        public void OnECOBegin()
        {
            // Only the outermost begin starts a fresh list, so nested runs add to the same batch.
            if (ECOsInProgressCount == 0)
            {
                Messages = new List<ECOMessage>();
            }
            ++ECOsInProgressCount;
        }

        public void AddMessage(ECOMessage message)
        {
            Messages?.Add(message);
        }

        public void OnECOEnd()
        {
            --ECOsInProgressCount;
            // The last end publishes; the null check stops an extra end from publishing again.
            if (ECOsInProgressCount == 0 && Messages != null)
            {
                PopulateMessages();
                Messages = null;
            }
        }

        private void PopulateMessages()
        {
            // With nothing collected, the panel keeps its current contents.
            if (Messages.Count == 0)
            {
                return;
            }

            var workspace = IoCProvider.ResolveOptional<IWorkspace>();
            if (workspace == null)
            {
                return;
            }

            using (var messagesManagerRef = new ComWrapperExt<IDXPMessagesManager>(workspace.DM_MessagesManager(), workspace, false))
            {
                var messagesManager = messagesManagerRef.Value;
                if (messagesManager == null)
                {
                    return;
                }

                // The updates are batched, and EndUpdate sits in finally so a failed add cannot
                // leave the panel mid-update.
                messagesManager.BeginUpdate();
                try
                {
                    // Earlier entries are wiped, so the panel shows only this batch.
                    messagesManager.ClearMessages();
                    // Messages are grouped by caption with the default string order, then ordered
                    // by document and text with the alphanumeric comparer.
                    var sortedMessages = Messages
                        .OrderBy(msg => msg.ECOCaption)
                        .ThenBy(msg => msg.DocumentName, AlphaNumericComparatorFast.Instance)
                        .ThenBy(msg => msg.Text, AlphaNumericComparatorFast.Instance);
                    foreach (var message in sortedMessages)
                    {
                        var messageClass = ConvertToMessageClass(message.ErrorLevel);
                        var imageIndex = RT_ClientServerInterface.Consts.cImageIndex_ErrorLevels[message.ErrorLevel];
                        messagesManager.AddMessage(messageClass, message.Text, message.ECOCaption, message.DocumentName, null, null, imageIndex, false, null, null);
                    }
                    workspace.DM_ShowMessageView();
                }
                finally
                {
                    messagesManager.EndUpdate();
                }
            }
        }

        private string ConvertToMessageClass(TErrorLevel errorLevel)
        {
            // Info gets a fixed label, while every other level is bracketed from the
            // cErrorLevelStrings table.
            if (errorLevel == TErrorLevel.eLevelInfo)
            {
                return "[Info]";
            }

            return "[" + RT_ClientServerInterface.Consts.cErrorLevelStrings[errorLevel] + "]";
        }
    }
}
