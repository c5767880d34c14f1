/*
 * Holds one node of a message sub-item tree. Its text, image index and callback process with
 * parameters are fixed at construction, and it owns a list of child sub-items that callers grow
 * with AddSubItem or AddItem, read back with GetCount and GetItem, and empty with Clear. Children
 * may be any IDXPMessageSubItem, so AddSubItem is only a shortcut that builds a MessageSubItem and
 * passes it to AddItem.
 */
using System.Collections.Generic;
using DXP;
using RT_ClientServerInterface;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class MessageSubItem : IDXPMessageSubItem, MessagesMgr.IDXPMessageSubItemSet
    {
        private string fText;
        private int fImageIndex;
        private string fCallBackProcess;
        private string fCallBackParameters;
        private List<IDXPMessageSubItem> fItems;

        public MessageSubItem(string aText, int aImageIndex, string aCallBackProcess, string aCallBackParameters)
        {
            fItems = new List<IDXPMessageSubItem>();

            fText = aText;
            fImageIndex = aImageIndex;
            fCallBackProcess = aCallBackProcess;
            fCallBackParameters = aCallBackParameters;
        }

        
        public void AddSubItem(string argText, int argImageIndex, string argCallBackProcess, string argCallBackParameters)
        {
            MessageSubItem lItem = new MessageSubItem(argText, argImageIndex, argCallBackProcess, argCallBackParameters);
            AddItem(lItem);
        }

        public string GetCallBackParameters()
        {
            return fCallBackParameters;
        }

        public string GetCallBackProcess()
        {
            return fCallBackProcess;
        }

        public int GetCount()
        {
            return fItems.Count;
        }

        public int GetImageIndex()
        {
            return fImageIndex;
        }

        /// <summary>
        /// Positions follow insertion order from zero; an index outside 0..GetCount()-1 throws from
        /// the list indexer.
        /// </summary>
        public IDXPMessageSubItem GetItem(int argIndex)
        {
            return fItems[argIndex];
        }

        public string GetText()
        {
            return fText;
        }

        // MessagesMgr.IDXPMessageSubItemSet Implementation

        public void Clear()
        {
            // Removes only the children; the node's own text, image index and callbacks stay as
            // constructed.
            fItems.Clear();
        }

        public void AddItem(IDXPMessageSubItem argnItem)
        {
            fItems.Add(argnItem);
        }

    }
}
