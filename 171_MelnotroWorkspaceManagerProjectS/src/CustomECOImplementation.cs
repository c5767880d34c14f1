/*
 * Adapts the IECO interface to a set of protected virtual ECO_ hooks. Each public DM_ method
 * forwards to its matching hook. The ones returning bool catch any exception, post it to the
 * workspace message panel under a short action label, and return false instead. The base hooks
 * refuse every request or do nothing, so a subclass decides what is supported by overriding them.
 * Messages are tagged with the module name given at construction and the bare file name of the
 * server document, if there is one.
 */
using System;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.ProjectServices
{
    internal class CustomECOImplementation : IECO
    {
        /// <summary>
        /// May be null; DocumentFilename then yields an empty string, so posted messages carry no
        /// document name.
        /// </summary>
        IServerDocument serverDocument;
        /// <summary>
        /// Passed through unchanged as the message source of every message this class posts.
        /// </summary>
        string serverModuleName;

        public CustomECOImplementation(IServerDocument serverDocument,
                                       string serverModuleName)
        {
            this.serverDocument = serverDocument;
            this.serverModuleName = serverModuleName;
        }

        public bool DM_AddMemberToObject(TECO_Mode argMode, IDMObject argReferenceMember, IDMObject argReferenceParent, IDMObject argTargetParent)
        {
            // Only the exception's message text is kept as the message; its type and stack are
            // dropped, and the caller sees false, the same result as a refused action.
            try
            {
                return ECO_AddMemberToObject(argMode, argReferenceMember, argReferenceParent, argTargetParent);
            } catch (Exception e)
            { 
                Message_Error(
                    "Add member to object",
                    e.Message);
                return false; 
            }
        }

        public bool DM_AddObject(TECO_Mode argMode, IDMObject argReferenceObject)
        {
            try { return ECO_AddObject(argMode, argReferenceObject); } catch (Exception e)
            { 
                Message_Error( 
                    "Add object",
                    e.Message);
                return false; 
            }
        }

        /// <summary>
        /// Begin and End have no try/catch, so an exception thrown by an override reaches the
        /// caller directly.
        /// </summary>
        public void DM_Begin()
        {
            ECO_Begin();
        }

        public bool DM_ChangeObject(TECO_Mode argMode, TModificationKind argKind, IDMObject argObjectToChange, IDMObject argReferenceObject, IUpdateParameterOptions argUpdateParameterOptions)
        {
            try
            {
                return ECO_ChangeObject(argMode, argKind, argObjectToChange, argReferenceObject, argUpdateParameterOptions); 
            } catch (Exception e)
            {
                 Message_Error(
                    "Change object",
                    e.Message);
                return false;
            }
        }

        public void DM_End()
        {
            ECO_End();
        }

        public bool DM_RemoveMemberFromObject(TECO_Mode argMode, IDMObject argMemberObject, IDMObject argParentObject)
        { 
            try
            {
                return ECO_RemoveMemberFromObject(argMode, argMemberObject, argParentObject); 
            } catch (Exception e)
            {
                 Message_Error(
                    "Remove member from object",
                    e.Message);
                return false; 
            }
        }

        public bool DM_RemoveObject(TECO_Mode argMode, IDMObject argObjectToRemove)
        {
            try
            {
                return ECO_RemoveObject(argMode, argObjectToRemove); 
            } catch (Exception e)
            { 
                Message_Error(
                    "Remove object",
                    e.Message);
                return false;
            }
        }

        protected virtual string DocumentFilename()
        {
            if (serverDocument == null)
                return string.Empty;
            return serverDocument.GetFileName();
        }

        /// <summary>
        /// Returns silently when there is no workspace or it has no messages manager, so the
        /// message is dropped rather than thrown. The full path is cut to its file name; with no
        /// document, GetFileName of an empty string gives an empty string.
        /// </summary>
        protected virtual void Message_Common(string aMessageClass, string aMessageText, int aImageIndex)
        {
            var messageManager = DXP.GlobalVars.DXPWorkSpace?.DM_MessagesManager();
            if (messageManager == null)
                return;
            messageManager.AddMessage(
                aMessageClass, 
                aMessageText, 
                serverModuleName, 
                System.IO.Path.GetFileName(DocumentFilename()), 
                string.Empty, 
                string.Empty,
                aImageIndex, 
                false,
                string.Empty, 
                string.Empty);
        }

        protected virtual void Message_Error(string aMessageClass, string aMessageText)
        {
           // Every error shares image index 8; callers choose only the class label and the text.
           Message_Common(aMessageClass, aMessageText, 8);
        }

        /// <summary>
        /// Default refuses: returns false in every mode, so an instance that does not override it
        /// reports no support for the action.
        /// </summary>
        protected virtual bool ECO_AddMemberToObject(TECO_Mode mode, IDMObject referenceMember, IDMObject referenceParent, IDMObject targetParent)
        {
            return false;
        }

        protected virtual bool ECO_AddObject(TECO_Mode mode, IDMObject referenceObject)
        {
            return false;
        }

        /// <summary>
        /// The default Begin and End keep no state; an override that counts nesting relies on
        /// callers pairing them.
        /// </summary>
        protected virtual void ECO_Begin()
        {
        }

        protected virtual bool ECO_ChangeObject(TECO_Mode mode, TModificationKind kind, IDMObject objectToChange, IDMObject referenceObject, IUpdateParameterOptions updateParameterOptions)
        {
            return false;
        }

        protected virtual void ECO_End()
        {
        }

        protected virtual bool ECO_RemoveMemberFromObject(TECO_Mode mode, IDMObject memberObject, IDMObject parentObject)
        {
            return false;
        }

        protected virtual bool ECO_RemoveObject(TECO_Mode mode, IDMObject objectToRemove)
        {
            return false;
        }
    }
}
