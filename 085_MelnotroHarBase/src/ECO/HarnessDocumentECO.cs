using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Base.Utils;
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Har.Base.ECO
{
    /// <summary>
    ///     Represents a base class for Electronic Change Orders (ECOs) in a Harness document.
    /// </summary>
    public abstract class HarnessDocumentECO : IECO
    {
        /// <summary>
        /// Broadcast to the robot manager around the whole change order, one message at DM_Begin
        /// and one at DM_End.
        /// </summary>
        private const ushort EcoBeginMessage = 8;
        private const ushort EcoEndMessage = 9;

        /// <summary>
        /// Filled lazily by DocumentName and kept for the life of this instance.
        /// </summary>
        private string documentName;

        /// <summary>
        ///     Initializes a new instance of the HarnessDocumentECO class.
        /// </summary>
        /// <param name="document">The current schematic document.</param>
        /// <param name="messagesManager">The ECO messages manager.</param>
        protected HarnessDocumentECO(ISchDocument document, ECOMessagesManager messagesManager)
        {
            Document = document;
            // The robot manager is optional, so every broadcast through it uses a null-conditional
            // call and is skipped when none is registered.
            RobotManager = IoCProvider.ResolveOptional<IRobotManager>();
            MessagesManager = messagesManager;
        }

        /// <summary>
        ///     Gets the caption of the ECO.
        /// </summary>
        protected abstract string Caption { get; }

        /// <summary>
        ///     Gets the current schematic document.
        /// </summary>
        protected ISchDocument Document { get; }

        /// <summary>
        ///     Gets the robot manager for the current schematic document.
        /// </summary>
        protected IRobotManager RobotManager { get; }

        private ECOMessagesManager MessagesManager { get; }

        /// <summary>
        /// The file name is read once on first use; a later rename of the document does not change
        /// the name already cached.
        /// </summary>
        private string DocumentName => documentName ?? (documentName = PathHelper.GetFileName(Document.GetState_DocumentName()));

        public abstract bool DM_AddObject(TECO_Mode argMode, IDMObject argReferenceObject);

        public abstract bool DM_RemoveObject(TECO_Mode argMode, IDMObject argObjectToRemove);

        public abstract bool DM_AddMemberToObject(TECO_Mode argMode, IDMObject argReferenceMember, IDMObject argReferenceParent, IDMObject argTargetParent);

        public abstract bool DM_RemoveMemberFromObject(TECO_Mode argMode, IDMObject argMemberObject, IDMObject argParentObject);

        public abstract bool DM_ChangeObject(
            TECO_Mode argMode,
            TModificationKind argKind,
            IDMObject argObjectToChange,
            IDMObject argReferenceObject,
            IUpdateParameterOptions argUpdateParameterOptions);

        /// <summary>
        ///     Begins the ECO process for the given document.
        /// </summary>
        public void DM_Begin()
        {
            // The editor is notified before the messages manager, so listeners see the change
            // order begin before any message is recorded.
            RobotManager?.BroadcastMessage(Document, EcoBeginMessage);
            MessagesManager.OnECOBegin();
        }

        /// <summary>
        ///     Ends the ECO process for the given document.
        /// </summary>
        public virtual void DM_End()
        {
            // Mirrors DM_Begin in the same order; an override should still call this so both end
            // notifications are sent.
            RobotManager?.BroadcastMessage(Document, EcoEndMessage);
            MessagesManager.OnECOEnd();
        }

        /// <summary>
        ///     Adds an ECO message to the ECO messages manager.
        /// </summary>
        /// <param name="text">The message text.</param>
        /// <param name="errorLevel">The error level of the message.</param>
        protected void AddMessage(string text, RT_ClientServerInterface.TErrorLevel errorLevel)
        {
            // Each message is tagged with this document's file name and the caption of the
            // concrete change order.
            MessagesManager.AddMessage(new ECOMessage(text, DocumentName, Caption, errorLevel));
        }
    }
}
