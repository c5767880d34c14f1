/*
 * Plain in-memory holders for message-manager data. MessageItem keeps each message field in its
 * own private field, read and written only through matching Get and Set methods, with no
 * validation or side effects between fields. MessageItemDetails wraps one root sub-item that is
 * created at construction and never reassigned, so GetRootItem always returns that same non-null
 * instance.
 */
using Melnotro.Edp.Interfaces.WorkspaceManager;
using static DXP.Types;
using MessagesMgr;
using RT_ClientServerInterface;
using RT_Workspace;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// MessageItem is a facade over a message item in the message manager
    /// </summary>
    internal class MessageItem : IDXPMessageItem, IDXPMessageItemSet
    {
        //! Implementation of IDXPMessageItemSet
        private string fMsgClass;
        private string fText;
        private string fSource;
        private string fDocument;
        /// <summary>
        /// Stored as the double the caller passes; this class neither converts nor interprets it.
        /// </summary>
        private double fMsgDateTime;
        private int fImageIndex;
        private string fUserId;
        private string fCallBackProcess;
        private string fCallBackParameters;
        private string fCallBackProcess2;
        private string fCallBackParameters2;
        private string fHelpFileName;
        private string fHelpFileID;
        private int fMsgIndex;
        private int fMsgColor;
        /// <summary>
        /// Stays null until SetDetails is called; a MessageItem does not create a
        /// MessageItemDetails on its own.
        /// </summary>
        private IDXPMessageItemDetails fDetails;
        private bool fSelected;
        private bool fPinned;

        /// <summary>
        /// All fields start at their defaults: null strings, zero numbers, false flags and no
        /// details.
        /// </summary>
        public MessageItem()
        { }

        #region IDXPMessageItemSet Begin

        /// <summary>
        /// Each getter returns exactly what its matching setter last stored, or the default if that
        /// setter was never called.
        /// </summary>
        public string GetCallBackParameters() => fCallBackParameters;

        public string GetCallBackParameters2() => fCallBackParameters2;

        public string GetCallBackProcess() => fCallBackProcess;

        public string GetCallBackProcess2() => fCallBackProcess2;

        public IDXPMessageItemDetails GetDetails() => fDetails;

        public string GetDocument() => fDocument;

        public string GetHelpFileID() => fHelpFileID;

        public string GetHelpFileName() => fHelpFileName;

        public int GetImageIndex() => fImageIndex;

        public string GetMsgClass() => fMsgClass;

        public int GetMsgColor() => fMsgColor;

        public double GetMsgDateTime() => fMsgDateTime;

        public int GetMsgIndex() => fMsgIndex;

        public bool GetPinned() => fPinned;

        public bool GetSelected() => fSelected;

        public string GetSource() => fSource;

        public string GetText() => fText;

        public string GetUserId() => fUserId;

        /// <summary>
        /// Setters overwrite without checks, so null or empty strings are stored as given.
        /// </summary>
        public void SetCallBackParameters(string argValue) => fCallBackParameters = argValue;

        public void SetCallBackParameters2(string argValue) => fCallBackParameters2 = argValue;

        public void SetCallBackProcess(string argValue) => fCallBackProcess = argValue;

        public void SetCallBackProcess2(string argValue) => fCallBackProcess2 = argValue;

        public void SetDetails(IDXPMessageItemDetails argValue) => fDetails = argValue;

        public void SetDocument(string argValue) => fDocument = argValue;

        public void SetHelpFileID(string argValue) => fHelpFileID = argValue;

        public void SetHelpFileName(string argValue) => fHelpFileName = argValue;

        public void SetImageIndex(int argValue) => fImageIndex = argValue;

        public void SetMsgClass(string argValue) => fMsgClass = argValue;

        public void SetMsgColor(int argValue) => fMsgColor = argValue;

        public void SetMsgDateTime(double argValue) => fMsgDateTime = argValue;

        public void SetMsgIndex(int argValue) => fMsgIndex = argValue;

        public void SetPinned(bool argValue) => fPinned = argValue;

        public void SetSelected(bool argValue) => fSelected = argValue;

        public void SetSource(string argValue) => fSource = argValue;

        public void SetText(string argValue) => fText = argValue;

        public void SetUserId(string argValue) => fUserId = argValue;

        #endregion
    }

    /// <summary>
    /// MessageItemDetails is a facade over a message details of a message item in the message manager
    /// </summary>
    internal class MessageItemDetails : IDXPMessageItemDetails
    {
        /// <summary>
        /// Set once in the constructor and never reassigned, so every caller sees the same root.
        /// </summary>
        private IDXPMessageSubItem fRootItem;

        public MessageItemDetails()
        {
            // The root sub-item is created with empty strings and -1 for its numeric argument.
            fRootItem = new MessageSubItem(string.Empty, -1, string.Empty, string.Empty);
        }

        #region IDXPMessageItemDetails Begin
        public IDXPMessageSubItem GetRootItem() => fRootItem;
        #endregion
    }
}
