/*
 * Keeps a message list in memory and tells listeners about each change. Every add, replace and
 * delete goes through InternalAddMessage or InternalDeleteMessage under a write lock, while reads
 * take a read lock. After the lock is released, SendNotification broadcasts a change code unless a
 * BeginUpdate/EndUpdate pair is open; in that case a single mnClear goes out when the outermost
 * EndUpdate runs. BeginPreserve/EndPreserve holds off the bulk clears, and
 * BeginPinCriticalMessages marks severe new messages as pinned so that deletion skips them.
 */
using DXP;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using RT_ClientServerInterface;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class MessagesManager : IDXPMessagesManager
    {
        /// <summary>
        /// Raised by SelectedMessages when the requested selected position does not exist.
        /// </summary>
        public class EMessageManagerError : Exception
        {
            public EMessageManagerError() : base()
            {
            }

            public EMessageManagerError(string message) : base(message)
            {
            }

            /// <summary>
            /// Builds the text with string.Format, so placeholders in the format must match the
            /// parameters given.
            /// </summary>
            public EMessageManagerError(string format, params object[] parameters) : base(string.Format(format, parameters))
            {
            }
        }

        /// <summary>
        /// Messages in the order they were added; a replaced message keeps its position.
        /// </summary>
        private List<MessageItem> fMessages;

        /// <summary>
        /// Nesting depth of BeginPreserve; while it is above zero, ClearMessages,
        /// ClearMessagesForDocument and ClearPinnedMessages remove nothing.
        /// </summary>
        private int fPreserveCount;
        /// <summary>
        /// Nesting depth of BeginUpdate; notifications are broadcast only while it is zero.
        /// </summary>
        private int fUpdateCount;
        /// <summary>
        /// Last message index handed out; each new item gets the next value, so the first message
        /// after a full clear is numbered 1.
        /// </summary>
        private int latestMessageIndex;
        /// <summary>
        /// Recursive so that a thread holding the write lock can still take the read lock inside
        /// Messages, which InternalDeleteMessage and the scanning loops call; a non-recursive lock
        /// would throw there.
        /// </summary>
        private ReaderWriterLockSlim fLock;
        /// <summary>
        /// While true, each message added or replaced at or above fPinCriticalMessagesLevel is
        /// pinned.
        /// </summary>
        private bool fPinCriticalMessages;
        private TErrorLevel fPinCriticalMessagesLevel;

        public MessagesManager()
        {
            fMessages = new List<MessageItem>();
            latestMessageIndex = 0;
            fPreserveCount = 0;
            fUpdateCount = 0;
            fLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        }

        public void AddMessage(string argMessageClass, string argMessageText, string argMessageSource, string argMessageDocument,
                 string argMessageCallBackProcess, string argMessageCallBackParameters, int argImageIndex, bool argReplaceLastMessageIfSameClass,
                 string argMessageCallBackProcess2, string argMessageCallBackParameters2)
        {

            // Appends unless the caller asked to overwrite the last message when it has the same
            // class.
            MessagesMgr.TMessageOption lOption = MessagesMgr.TMessageOption.eMsgOption_Append;

            if (argReplaceLastMessageIfSameClass)
            {
                lOption = MessagesMgr.TMessageOption.eMsgOption_ReplaceLastIfSameClass;
            }
            // The user id and help fields are left empty, with colour 0 and no details.
            InternalAddMessage(argMessageClass, argMessageText, argMessageSource, argMessageDocument, argMessageCallBackProcess, argMessageCallBackParameters, argMessageCallBackProcess2, argMessageCallBackParameters2, "", "", "", argImageIndex, lOption, 0, null);
        }

        /// <summary>
        /// Same as AddMessage, but it attaches the given details to the message.
        /// </summary>
        public void AddMessage2(string argMessageClass, string argMessageText, string argMessageSource, string argMessageDocument,
                 string argMessageCallBackProcess, string argMessageCallBackParameters, int argImageIndex, bool argReplaceLastMessageIfSameClass,
                 string argMessageCallBackProcess2, string argMessageCallBackParameters2, IDXPMessageItemDetails argDetails)
        {
            MessagesMgr.TMessageOption lOption = MessagesMgr.TMessageOption.eMsgOption_Append;

            if (argReplaceLastMessageIfSameClass)
            {
                lOption = MessagesMgr.TMessageOption.eMsgOption_ReplaceLastIfSameClass;
            }
            InternalAddMessage(argMessageClass, argMessageText, argMessageSource, argMessageDocument, argMessageCallBackProcess, argMessageCallBackParameters, argMessageCallBackProcess2, argMessageCallBackParameters2, "", "", "", argImageIndex, lOption, 0, argDetails);
        }

        /// <summary>
        /// Same as AddMessage with both second-callback fields empty.
        /// </summary>
        public void AddMessage3(string argMessageClass, string argMessageText, string argMessageSource, string argMessageDocument,
                 string argMessageCallBackProcess, string argMessageCallBackParameters, int argImageIndex, bool argReplaceLastMessageIfSameClass)
        {
            AddMessage(argMessageClass, argMessageText, argMessageSource, argMessageDocument, argMessageCallBackProcess,
                argMessageCallBackParameters, argImageIndex, argReplaceLastMessageIfSameClass, "", "");
        }

        /// <summary>
        /// Reads the message fields by name from a parameter string; a missing name leaves its
        /// field empty, and InternalAddMessage stores that empty value.
        /// </summary>
        public void AddMessageParametric(StringBuilder argMessageParams, StringBuilder argMessageCallBackParameters)
        {
            var parameterList = new DXP.ParameterList(argMessageParams.ToString());

            string messageClass = string.Empty;
            parameterList.GetParameterAsString("Class", ref messageClass);
            string messageText = string.Empty;
            parameterList.GetParameterAsString("Text", ref messageText);
            string messageSource = string.Empty;
            parameterList.GetParameterAsString("Source", ref messageSource);
            string messageDocument = string.Empty;
            parameterList.GetParameterAsString("Document", ref messageDocument);
            string messageCallBackProcess = string.Empty;
            parameterList.GetParameterAsString("CallBackProcess", ref messageCallBackProcess);
            string messageCallBackProcess2 = string.Empty;
            parameterList.GetParameterAsString("CallBackProcess2", ref messageCallBackProcess2);

            string userId = string.Empty;
            parameterList.GetParameterAsString("UserId", ref userId);
            string helpFileName = string.Empty;
            parameterList.GetParameterAsString("HelpFileName", ref helpFileName);
            string helpTopic = string.Empty;
            parameterList.GetParameterAsString("HelpTopic", ref helpTopic);
            string s = string.Empty;
            // -1 stays when ImageIndex is absent; if it is present but not an integer,
            // int.TryParse sets it to 0, so ImageIndex abc gives 0.
            int imageIndex = -1;
            if( parameterList.GetParameterAsString("ImageIndex", ref s))
            {
                int.TryParse(s, out imageIndex);
            }

            string s2 = null;
            MessagesMgr.TMessageOption messageOption = MessagesMgr.TMessageOption.eMsgOption_Append;
            if (parameterList.GetParameterAsString("ReplaceLastMessageIfSameClass", ref s2) && StringUtils.SameText(s2, "True"))
            {
                messageOption = MessagesMgr.TMessageOption.eMsgOption_ReplaceLastIfSameClass;
            }
            // Checked after ReplaceLastMessageIfSameClass, so when both are True this option wins.
            if (parameterList.GetParameterAsString("ReplaceLastMessageOfSameClass", ref s2) && StringUtils.SameText(s2, "True"))
            {
                messageOption = MessagesMgr.TMessageOption.eMsgOption_ReplaceLastOfSameClass;
            }
            // TextColor is parsed like ImageIndex but defaults to 0.
            int messageColor = 0;
            if (parameterList.GetParameterAsString("TextColor", ref s2))
            {
                int.TryParse(s2, out messageColor);
            }

            // The one callback parameter string is stored as the parameters of both callbacks.
            InternalAddMessage(messageClass, messageText, messageSource, messageDocument, messageCallBackProcess, argMessageCallBackParameters.ToString(), messageCallBackProcess2, argMessageCallBackParameters.ToString(), userId, helpFileName,
                helpTopic, imageIndex, messageOption, messageColor, null);
        }

        /// <summary>
        /// Affects only messages added afterwards; messages already in the list keep their pinned
        /// state.
        /// </summary>
        public void BeginPinCriticalMessages(TErrorLevel argErrorLevel)
        {
            fPinCriticalMessagesLevel = argErrorLevel;
            fPinCriticalMessages = true;
        }

        /// <summary>
        /// Interlocked keeps an exact count when preserve calls nest across threads; each call must
        /// be paired with EndPreserve.
        /// </summary>
        public void BeginPreserve()
        {
            Interlocked.Increment(ref fPreserveCount);
        }

        /// <summary>
        /// Must be paired with EndUpdate; until the count returns to zero, change notifications are
        /// dropped rather than queued.
        /// </summary>
        public void BeginUpdate()
        {
            fUpdateCount++;
        }

        /// <summary>
        /// Searches from the end by each item's message index, not by list position, and stops at
        /// the first hit; a pinned hit stays, and mnClear is sent even when nothing matched.
        /// </summary>
        public void ClearMessageByIndex(int argIndex)
        {
            fLock.EnterWriteLock();
            try
            {
                for (int i = InternalMessagesCount() - 1; i >= 0; i--)
                {
                    if (Messages(i).GetMsgIndex() == argIndex)
                    {
                        InternalDeleteMessage(i);
                        break;
                    }
                }
            }
            finally
            {
                fLock.ExitWriteLock();
            }
            SendNotification((int)MessagesMgr.TMessageNotification.mnClear);
        }

        /// <summary>
        /// While preserving, nothing is removed but mnCleared is still broadcast. A full clear uses
        /// List.Clear, so pinned messages go too and BeforeDeleteMessage is not called.
        /// </summary>
        public void ClearMessages()
        {
            fLock.EnterWriteLock();
            try
            {
                if (fPreserveCount == 0)
                {
                    fMessages.Clear();
                    // Restarts numbering, so message indexes can repeat across full clears.
                    latestMessageIndex = 0;
                }
            }
            finally
            {
                fLock.ExitWriteLock();
            }
            SendNotification((int)MessagesMgr.TMessageNotification.mnCleared);
        }

        public void ClearMessagesForDocument(string argDocumentPath)
        {
            fLock.EnterWriteLock();
            try
            {
                if (fPreserveCount == 0)
                {
                    // Only the file name part of the path is compared, so a path ending in
                    // Board.doc clears the messages whose document is Board.doc, whatever folder
                    // it came from.
                    string lDocument = Path.GetFileName(argDocumentPath);
                    // Walks backwards so that each RemoveAt does not shift entries not yet
                    // visited.
                    for (int i = InternalMessagesCount() - 1; i >= 0; i--)
                    {
                        if (StringUtils.SameText(Messages(i).GetDocument(), lDocument))
                        {
                            InternalDeleteMessage(i);
                        }
                    }
                }
            }
            finally
            {
                fLock.ExitWriteLock();
            }
            SendNotification((int)MessagesMgr.TMessageNotification.mnClear);
        }

        /// <summary>
        /// Ignores the preserve count, unlike the other bulk clears; pinned messages of the class
        /// stay.
        /// </summary>
        public void ClearMessagesOfClass(string argMsgClass)
        {
            fLock.EnterWriteLock();
            try
            {
                for (int i = InternalMessagesCount() - 1; i >= 0; i--)
                {
                    if (StringUtils.SameText(Messages(i).GetMsgClass(), argMsgClass))
                    {
                        InternalDeleteMessage(i);
                    }
                }
            }
            finally
            {
                fLock.ExitWriteLock();
            }
            SendNotification((int)MessagesMgr.TMessageNotification.mnClear);
        }

        /// <summary>
        /// Pinned messages are the only ones removed here; they go through RemoveAt because
        /// InternalDeleteMessage refuses pinned items.
        /// </summary>
        public void ClearPinnedMessages()
        {
            fLock.EnterWriteLock();
            try
            {
                if (fPreserveCount == 0)
                {
                    for (int i = InternalMessagesCount() - 1; i >= 0; i--)
                    {
                        if (Messages(i).GetPinned())
                        {
                            // We really want to keep these records for the
                            // "original" object mapper and not to call
                            // remove(...), as the idea is to pin the "mapped" items.
                            fMessages.RemoveAt(i);
                        }
                    }
                }
            }
            finally
            {
                fLock.ExitWriteLock();
            }
            SendNotification((int)MessagesMgr.TMessageNotification.mnClear);
        }

        /// <summary>
        /// Returns a new, empty details object for the caller to fill and pass to AddMessage2.
        /// </summary>
        public IDXPMessageItemDetails CreateMesssageItemDetails()
        {
            return new MessageItemDetails();
        }

        /// <summary>
        /// Messages added later are no longer pinned; those already pinned stay pinned.
        /// </summary>
        public void EndPinCriticalMessages()
        {
            fPinCriticalMessages = false;
        }

        public void EndPreserve()
        {
            Interlocked.Decrement(ref fPreserveCount);
        }

        /// <summary>
        /// When the outermost EndUpdate runs, one mnClear stands in for every notification dropped
        /// during the update.
        /// </summary>
        public void EndUpdate()
        {
            fUpdateCount--;
            if (fUpdateCount == 0)
            {
                SendNotification((int)MessagesMgr.TMessageNotification.mnClear);
            }
        }

        /// <summary>
        /// Returns the highest level among the messages' image indexes, or eLevelInfo for an empty
        /// list, and stops scanning at the first fatal message because no level in the mapping
        /// ranks higher.
        /// </summary>
        public TErrorLevel GetMaxErrorLevel()
        {
            fLock.EnterReadLock();
            TErrorLevel result;
            try
            {
                result = TErrorLevel.eLevelInfo;
                int i = 0;
                int lCount = InternalMessagesCount();
                while (i < lCount)
                {
                    TErrorLevel lErrorLevel = ImageIndexToErrorLevel(Messages(i).GetImageIndex());
                    if ((int)lErrorLevel > (int)result)
                    {
                        result = lErrorLevel;
                    }
                    if (result == TErrorLevel.eErrorLevelFatal)
                    {
                        break;
                    }
                    i++;
                }
            }
            finally
            {
                fLock.ExitReadLock();
            }
            return result;
        }

        /// <summary>
        /// Indexes by list position; an out-of-range position throws from the list indexer.
        /// </summary>
        public IDXPMessageItem Messages(int argIndex)
        {
            fLock.EnterReadLock();
            try
            {
                return fMessages[argIndex];
            }
            finally
            {
                fLock.ExitReadLock();
            }
        }

        public int MessagesCount()
        {
            fLock.EnterReadLock();
            try
            {
                return InternalMessagesCount();
            }
            finally
            {
                fLock.ExitReadLock();
            }
        }

        /// <summary>
        /// argIndex counts selected messages only, from zero: with selected items at positions 1, 4
        /// and 6, argIndex 1 returns the item at 4. The cast holds because every stored item is a
        /// MessageItem.
        /// </summary>
        public IDXPMessageItem SelectedMessages(int argIndex)
        {
            fLock.EnterReadLock();
            try
            {
                int lCount = -1;
                int i = 0;
                int lCount2 = InternalMessagesCount();
                while (i < lCount2)
                {
                    RT_ClientServerInterface.IDXPMessageItemSet lMsg = (RT_ClientServerInterface.IDXPMessageItemSet)Messages(i);
                    if (lMsg.GetSelected())
                    {
                        lCount++;
                        if (lCount == argIndex)
                        {
                            return lMsg;
                        }
                    }
                    i++;
                }
            }
            finally
            {
                fLock.ExitReadLock();
            }
            // Reached only when fewer than argIndex+1 messages are selected, which includes any
            // negative argIndex.
            throw new MessagesManager.EMessageManagerError($"Selected index ({argIndex}) out of bounds");
        }

        public int SelectedMessagesCount()
        {
            int lCount = 0;
            fLock.EnterReadLock();
            try
            {
                int i = 0;
                int lCount2 = InternalMessagesCount();
                while (i < lCount2)
                {
                    RT_ClientServerInterface.IDXPMessageItemSet lMsg = (RT_ClientServerInterface.IDXPMessageItemSet)Messages(i);
                    if (lMsg.GetSelected())
                    {
                        lCount++;
                    }
                    i++;
                }
            }
            finally
            {
                fLock.ExitReadLock();
            }
            return lCount;
        }

        /// <summary>
        /// Asks listeners to refresh without changing the list; this is suppressed while an update
        /// is open.
        /// </summary>
        public void UpdateWindow()
        {
            SendNotification((int)MessagesMgr.TMessageNotification.mnUpdate);
        }

        /// <summary>
        /// Shared by all add paths. It chooses between reusing the last item, deleting and
        /// re-adding, or appending, then sets every field on the chosen item, so a replaced message
        /// has all its values overwritten rather than merged.
        /// </summary>
        private void InternalAddMessage(string messageClass, string messageText, string messageSource, string messageDocument,
                 string messageCallBackProcess, string messageCallBackParameters, string messageCallBackProcess2, string messageCallBackParameters2, string userId, string helpFileName,
                 string helpTopic, int imageIndex, MessagesMgr.TMessageOption messageOption, int messageColor, IDXPMessageItemDetails details)
        {
            RT_ClientServerInterface.IDXPMessageItemSet anItem = null;

            // Deletes only the newest message of that class, wherever it sits; if that one is
            // pinned it stays, and the new message is added beside it.
            void DeleteLastMessageOfClass(string msgClass)
            {
                for (int i = fMessages.Count - 1; i >= 0; i--)
                {
                    if (StringUtils.SameText(((IDXPMessageItem)fMessages[i]).GetMsgClass(), msgClass))
                    {
                        InternalDeleteMessage(i);
                        break;
                    }
                }
            }

            // Numbers the item after adding it, so message indexes rise with each new message.
            void AddMessage()
            {
                MessageItem _anItem = new MessageItem();
                fMessages.Add(_anItem);
                latestMessageIndex++;
                _anItem.SetMsgIndex(latestMessageIndex);
                anItem = _anItem;
            }

            fLock.EnterWriteLock();
            int lMessageNotification;
            try
            {
                // Reuse needs the very last message to have the same class; otherwise this option
                // falls through to the plain append below. A reused item keeps its message index
                // and position.
                if ((messageOption == MessagesMgr.TMessageOption.eMsgOption_ReplaceLastIfSameClass) && (fMessages.Count > 0) && StringUtils.SameText(((IDXPMessageItem)fMessages[fMessages.Count - 1]).GetMsgClass(), messageClass))
                {
                    lMessageNotification = (int)MessagesMgr.TMessageNotification.mnReplace;
                    anItem = fMessages[fMessages.Count - 1];
                }
                else if ((messageOption == MessagesMgr.TMessageOption.eMsgOption_ReplaceLastOfSameClass) && (fMessages.Count > 0))
                {
                    // Sent even when no message of the class existed, in which case this only
                    // appends; with an empty list the plain append branch runs instead.
                    lMessageNotification = (int)MessagesMgr.TMessageNotification.mnReplaceOfClass;
                    DeleteLastMessageOfClass(messageClass);
                    AddMessage();
                }
                else
                {
                    lMessageNotification = (int)MessagesMgr.TMessageNotification.mnAdd;
                    AddMessage();
                }
                anItem.SetMsgClass(messageClass);
                anItem.SetText(messageText);
                anItem.SetSource(messageSource);
                anItem.SetDocument(messageDocument);
                // Stored as an OLE Automation date, a double counting days.
                anItem.SetMsgDateTime(DateTime.Now.ToOADate());
                anItem.SetImageIndex(imageIndex);
                anItem.SetUserId(userId);
                anItem.SetCallBackProcess(messageCallBackProcess);
                anItem.SetCallBackParameters(messageCallBackParameters);
                anItem.SetCallBackProcess2(messageCallBackProcess2);
                anItem.SetCallBackParameters2(messageCallBackParameters2);
                anItem.SetHelpFileName(helpFileName);
                anItem.SetHelpFileID(helpTopic);
                anItem.SetMsgColor(messageColor);

                anItem.SetDetails(details);

                // Pin critical error message to prevent possible deletion
                if (fPinCriticalMessages)
                {
                    // Compares ranks, so with the level set to fatal only fatal messages are
                    // pinned. Pinning is only ever switched on here, so a reused item that is
                    // already pinned stays pinned.
                    if ((int)ImageIndexToErrorLevel(imageIndex) >= (int)fPinCriticalMessagesLevel)
                    {
                        anItem.SetPinned(true);
                    }
                }
            }
            finally
            {
                fLock.ExitWriteLock();
            }
            // Sent after the lock is released, so listeners run with no lock held by this manager.
            this.SendNotification(lMessageNotification);
        }

        private int InternalMessagesCount()
        {
            return fMessages.Count;
        }

        /// <summary>
        /// Callers must hold the write lock and pass a valid list position.
        /// </summary>
        private void InternalDeleteMessage(int aIndex)
        {
            // Deletion of pinned messages is prohibited
            if (Messages(aIndex).GetPinned())
            {
                return;
            }
            // Call the delete hook
            BeforeDeleteMessage(Messages(aIndex));
            // Removal happens only after the hook has seen the item.
            fMessages.RemoveAt(aIndex);
        }

        /// <summary>
        /// Called once for each message removed through InternalDeleteMessage, with the write lock
        /// held; full clears and pinned removals do not reach it.
        /// </summary>
        protected virtual void BeforeDeleteMessage(IDXPMessageItem aItem)
        {
        }
        private void SendNotification(int aCode)
        {
            // While an update is open the code is dropped, not stored.
            if (fUpdateCount == 0)
            {
                DXP.GlobalVars.ClientAPIAgile.BroadcastNotification(new MessagesNotification(aCode));
            }
        }

        /// <summary>
        /// Maps an image index to the first level whose table entry equals it, scanning from
        /// eLevelInfo to eErrorLevelFatal; an index that matches no entry counts as eLevelInfo.
        /// </summary>
        private static TErrorLevel ImageIndexToErrorLevel(int imageIndex)
        {
            TErrorLevel result = TErrorLevel.eLevelInfo;
            for (TErrorLevel i = TErrorLevel.eLevelInfo; i <= TErrorLevel.eErrorLevelFatal; i++)
            {
                if (imageIndex == Consts.cImageIndex_ErrorLevels[i])
                {
                    result = i;
                    break;
                }
            }
            return result;
        }
    }
}
