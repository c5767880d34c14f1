/*
 * Adapts the IECO callback interface to a base class whose protected virtual ECO_ hooks do the
 * real work. Each explicit interface method forwards to a protected DM_ method, and for the five
 * editing operations that method wraps the hook in a try/catch that turns any exception into an
 * error message and a false result. Every hook does nothing by default, and the editing hooks
 * return false, so a subclass overrides only the operations it handles. Messages go to the NLog
 * logger and, when a workspace and its messages manager exist, to that manager, tagged with the
 * server module name and the controller's document file name.
 */
using System;
using System.IO;
using Melnotro.Sch.Base.Utils;
using NLog;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.Sch.DataModel.Eco;

public class CustomECOImplementation : IECO
{
    protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Not readonly because the Workspace property fills it lazily when the constructor was given
    /// null.
    /// </summary>
    private IWorkspace workspace;
    private readonly string serverModuleName;

    public CustomECOImplementation(object controller, string serverModuleName, IWorkspace workspace)
    {
        Controller = controller;
        this.serverModuleName = serverModuleName;
        this.workspace = workspace;
    }

    protected object Controller { get; }

    /// <summary>
    /// When the field is null, a workspace is resolved from the container and cached; a null result
    /// is not cached, so the next access tries again.
    /// </summary>
    protected IWorkspace Workspace => workspace ??= IoCProvider.ResolveOptional<IWorkspace>();

    /// <summary>
    /// Two index values map to each of Info, Warn, Error and Fatal, e.g. 8 or 73 gives Error; any
    /// unlisted index falls back to Debug.
    /// </summary>
    private LogLevel ImageIndexToLogLevel(int imageIndex)
    {
        switch (imageIndex)
        {
            case 6:
            case 71:
                return LogLevel.Info;
            case 7:
            case 72:
                return LogLevel.Warn;
            case 8:
            case 73:
                return LogLevel.Error;
            case 9:
            case 74:
                return LogLevel.Fatal;
            default:
                return LogLevel.Debug;
        }
    }

    /// <summary>
    /// Calls through the interface go to the protected DM_ wrappers, so subclasses that call DM_
    /// directly take the same path.
    /// </summary>
    void IECO.DM_Begin()
    {
        DM_Begin();
    }

    void IECO.DM_End()
    {
        DM_End();
    }

    bool IECO.DM_AddObject(TECO_Mode mode, IDMObject referenceObject)
    {
        return DM_AddObject(mode, referenceObject);
    }

    bool IECO.DM_RemoveObject(TECO_Mode mode, IDMObject objectToRemove)
    {
        return DM_RemoveObject(mode, objectToRemove);
    }

    bool IECO.DM_AddMemberToObject(TECO_Mode mode, IDMObject referenceMember, IDMObject referenceParent,
        IDMObject targetParent)
    {
        return DM_AddMemberToObject(mode, referenceMember, referenceParent, targetParent);
    }

    bool IECO.DM_RemoveMemberFromObject(TECO_Mode mode, IDMObject memberObject, IDMObject parentObject)
    {
        return DM_RemoveMemberFromObject(mode, memberObject, parentObject);
    }

    bool IECO.DM_ChangeObject(TECO_Mode mode, TModificationKind kind, IDMObject objectToChange,
        IDMObject referenceObject, IUpdateParameterOptions updateParameterOptions)
    {
        return DM_ChangeObject(mode, kind, objectToChange, referenceObject, updateParameterOptions);
    }

    /// <summary>
    /// Begin and End have no try/catch, so an exception thrown by these hooks reaches the caller.
    /// </summary>
    protected void DM_Begin()
    {
        ECO_Begin();
    }

    protected void DM_End()
    {
        ECO_End();
    }

    /// <summary>
    /// Any exception from the hook is reported under the class "Add object" with only its message
    /// text, and the caller gets false, the same as an operation the hook does not handle.
    /// </summary>
    protected bool DM_AddObject(TECO_Mode mode, IDMObject referenceObject)
    {
        try
        {
            return ECO_AddObject(mode, referenceObject);
        }
        catch (Exception ex)
        {
            Message_Error("Add object", ex.Message);
            return false;
        }
    }

    protected bool DM_RemoveObject(TECO_Mode mode, IDMObject objectToRemove)
    {
        try
        {
            return ECO_RemoveObject(mode, objectToRemove);
        }
        catch (Exception ex)
        {
            Message_Error("Remove object", ex.Message);
            return false;
        }
    }

    protected bool DM_AddMemberToObject(TECO_Mode mode, IDMObject referenceMember, IDMObject referenceParent,
        IDMObject targetParent)
    {
        try
        {
            return ECO_AddMemberToObject(mode, referenceMember, referenceParent, targetParent);
        }
        catch (Exception ex)
        {
            Message_Error("Add member to object", ex.Message);
            return false;
        }
    }

    protected bool DM_RemoveMemberFromObject(TECO_Mode mode, IDMObject memberObject, IDMObject parentObject)
    {
        try
        {
            return ECO_RemoveMemberFromObject(mode, memberObject, parentObject);
        }
        catch (Exception ex)
        {
            Message_Error("Remove member from object", ex.Message);
            return false;
        }
    }

    protected bool DM_ChangeObject(TECO_Mode mode, TModificationKind kind, IDMObject objectToChange,
        IDMObject referenceObject, IUpdateParameterOptions updateParameterOptions)
    {
        try
        {
            return ECO_ChangeObject(mode, kind, objectToChange, referenceObject, updateParameterOptions);
        }
        catch (Exception ex)
        {
            Message_Error("Change object", ex.Message);
            return false;
        }
    }

    /// <summary>
    /// The default hooks do nothing; a subclass overrides the ones it supports.
    /// </summary>
    protected virtual void ECO_Begin()
    {
    }

    protected virtual void ECO_End()
    {
    }

    /// <summary>
    /// Returning false signals that the operation was not performed.
    /// </summary>
    protected virtual bool ECO_AddObject(TECO_Mode mode, IDMObject referenceObject)
    {
        return false;
    }

    protected virtual bool ECO_RemoveObject(TECO_Mode mode, IDMObject objectToRemove)
    {
        return false;
    }

    protected virtual bool ECO_AddMemberToObject(TECO_Mode mode, IDMObject referenceMember,
        IDMObject referenceParent, IDMObject targetParent)
    {
        return false;
    }

    protected virtual bool ECO_RemoveMemberFromObject(TECO_Mode mode, IDMObject memberObject, IDMObject parentObject)
    {
        return false;
    }

    protected virtual bool ECO_ChangeObject(TECO_Mode mode, TModificationKind kind, IDMObject objectToChange,
        IDMObject referenceObject, IUpdateParameterOptions updateParameterOptions)
    {
        return false;
    }

    /// <summary>
    /// Returns an empty string when the controller is not an IServerDocument.
    /// </summary>
    protected virtual string DocumentFilename()
    {
        if (Controller is IServerDocument serverDocument) return serverDocument.GetFileName();
        return "";
    }

    protected virtual void Message_Common(string messageClass, string messageText, int imageIndex)
    {
        var logLevel = ImageIndexToLogLevel(imageIndex);
        Logger.Log(logLevel, messageClass + ". " + messageText);

        // Only the file name part is kept, so a message shows the document's name without its
        // directory.
        var filename = Path.GetFileName(DocumentFilename());
        // If the workspace or its messages manager is null, the message reaches only the log; the
        // remaining arguments are passed as empty strings and false.
        Workspace?.DM_MessagesManager()?.AddMessage(messageClass, messageText,
            serverModuleName, filename, "", "", imageIndex, false, "", "");
    }

    protected virtual void Message_Error(string messageClass, string messageText)
    {
        // Index 8 maps to LogLevel.Error in ImageIndexToLogLevel, so the log level matches the
        // severity passed to the messages manager.
        Message_Common(messageClass, messageText, 8);
    }

    protected virtual void Message_Warn(string messageClass, string messageText)
    {
        // Index 7 maps to LogLevel.Warn.
        Message_Common(messageClass, messageText, 7);
    }
}
