/*
 * Adds broadcast helpers to IRobotManager, a disposable scope built on two of them, and
 * switch-based mappings from several enums to display text, icon names and workspace object ids.
 * Every broadcast overload ends in the three-argument BroadcastMessage, which calls SendMessage
 * with a zero handle, and the shorter overloads fill in a null source and a zero pointer as data.
 * The display-text mappings return null for values they do not list, while both reference-object
 * mappings throw instead.
 */
namespace Melnotro.Edp.Interfaces;

using Melnotro.Edp.Interfaces.SchematicInterfaces.ReferenceObjects;
using RT_PCB;
using RT_Workspace;
using SCHInterfaces;
using System;

/// <summary>
/// Construction sends the begin-modify message for source and Dispose sends the end-modify message,
/// so a using block pairs them even when its body throws.
/// </summary>
public readonly struct BroadcastModifyScope : IDisposable
{
    /// <summary>
    /// Both fields are kept only so Dispose sends the end message with the same manager and source
    /// that the constructor used.
    /// </summary>
    private readonly IRobotManager robotManager;
    private readonly object source;

    public BroadcastModifyScope(IRobotManager robotManager, object source)
    {
        this.robotManager = robotManager;
        this.source = source;

        // A null manager is accepted and skips the begin message, whereas calling
        // BroadcastBeginModifyMessage on null would throw ArgumentNullException from the
        // three-argument BroadcastMessage.
        if (robotManager != null)
            robotManager.BroadcastBeginModifyMessage(source);
    }

    /// <summary>
    /// Sends end-modify, never cancel-modify, even when the using block is left by an exception;
    /// nothing records that Dispose ran, so disposing twice, or disposing two copies of the struct,
    /// sends the end message twice.
    /// </summary>
    public void Dispose()
    {
        var manager = robotManager;
        // This matches the constructor: a scope made with a null manager, including
        // default(BroadcastModifyScope), sent no begin message and so sends no end message.
        if (manager is null)
            return;

        manager.BroadcastEndModifyMessage(source);
    }
}

public static class EnumExtensions
{
    /// <summary>
    /// The returned names do not always follow the enum names; for example
    /// eSystemParameter_SheetCount gives "SheetTotal" and eSystemParameter_DocFullPath gives
    /// "DocumentFullPathAndName".
    /// </summary>
    public static string DisplayValue(this TSystemParameterKind parameterKind)
    {
        switch (parameterKind)
        {
            // This is the only entry whose text contains a space.
            case TSystemParameterKind.eSystemParameter_UserDefined:
                return "User defined";
            case TSystemParameterKind.eSystemParameter_CurrentTime:
                return "CurrentTime";
            case TSystemParameterKind.eSystemParameter_CurrentDate:
                return "CurrentDate";
            case TSystemParameterKind.eSystemParameter_Time:
                return "Time";
            case TSystemParameterKind.eSystemParameter_Date:
                return "Date";
            case TSystemParameterKind.eSystemParameter_DocFullPath:
                return "DocumentFullPathAndName";
            case TSystemParameterKind.eSystemParameter_DocName:
                return "DocumentName";
            case TSystemParameterKind.eSystemParameter_ModifiedDate:
                return "ModifiedDate";
            case TSystemParameterKind.eSystemParameter_ApprovedBy:
                return "ApprovedBy";
            case TSystemParameterKind.eSystemParameter_CheckedBy:
                return "CheckedBy";
            case TSystemParameterKind.eSystemParameter_Author:
                return "Author";
            case TSystemParameterKind.eSystemParameter_CompanyName:
                return "CompanyName";
            case TSystemParameterKind.eSystemParameter_DrawnBy:
                return "DrawnBy";
            case TSystemParameterKind.eSystemParameter_Engineer:
                return "Engineer";
            case TSystemParameterKind.eSystemParameter_Organization:
                return "Organization";
            case TSystemParameterKind.eSystemParameter_Address1:
                return "Address1";
            case TSystemParameterKind.eSystemParameter_Address2:
                return "Address2";
            case TSystemParameterKind.eSystemParameter_Address3:
                return "Address3";
            case TSystemParameterKind.eSystemParameter_Address4:
                return "Address4";
            case TSystemParameterKind.eSystemParameter_Title:
                return "Title";
            case TSystemParameterKind.eSystemParameter_DocNum:
                return "DocumentNumber";
            case TSystemParameterKind.eSystemParameter_Revision:
                return "Revision";
            case TSystemParameterKind.eSystemParameter_SheetNum:
                return "SheetNumber";
            case TSystemParameterKind.eSystemParameter_SheetCount:
                return "SheetTotal";
            case TSystemParameterKind.eSystemParameter_Rule:
                return "Rule";
            case TSystemParameterKind.eSystemParameter_ImagePath:
                return "ImagePath";
            case TSystemParameterKind.eSystemParameter_ConfigurableComponent:
                return "ConfigurationParameters";
            case TSystemParameterKind.eSystemParameter_Configuratorname:
                return "ConfiguratorName";
            case TSystemParameterKind.eSystemParameter_VcsRevision:
                return "VersionControl_RevNumber";
            case TSystemParameterKind.eSystemParameter_IsUserConfigurable:
                return "IsUserConfigurable";
            case TSystemParameterKind.eSystemParameter_ProjectName:
                return "ProjectName";
            case TSystemParameterKind.eSystemParameter_Application_BuildNumber:
                return "Application_BuildNumber";
            case TSystemParameterKind.eSystemParameter_PrjFolderVcsRevision:
                return "VersionControl_ProjFolderRevNumber";
            case TSystemParameterKind.eSystemParameter_SheetSymbolDesignator:
                return "SheetSymbolDesignator";
            case TSystemParameterKind.eSystemParameter_VcsRevisionShort:
                return "VersionControl_RevNumberShort";
            case TSystemParameterKind.eSystemParameter_ProjFolderVcsRevisionShort:
                return "VersionControl_ProjFolderRevNumberShort";
            // Unlisted kinds, including integers cast to the enum that it does not name, yield
            // null rather than an exception, so callers have to handle null.
            default:
                return null;
        }
    }

    public static string DisplayValue(this TRoutingDiffPairGapMode gapMode)
    {
        switch (gapMode)
        {
            case TRoutingDiffPairGapMode.eRoutingDiffPairGap_Min:
                return "Min";
            case TRoutingDiffPairGapMode.eRoutingDiffPairGap_Preferred:
                return "Preferred";
            case TRoutingDiffPairGapMode.eRoutingDiffPairGap_Max:
                return "Max";
            // Any other mode gives null, the same as the system parameter mapping.
            default:
                return null;
        }
    }

    /// <summary>
    /// Several types share one id; for example SchematicNet, HarnessWire and Bundle all give
    /// eIdNet, so a result cannot be mapped back to a single type.
    /// </summary>
    public static TWorkspaceObjectId ToWorkspaceObjectId(this ReferenceObjectType objectType)
    {
        switch (objectType)
        {
            case ReferenceObjectType.None:
                return TWorkspaceObjectId.eIdAbstractObject;
            case ReferenceObjectType.SchematicNet:
            case ReferenceObjectType.HarnessWire:
            case ReferenceObjectType.Bundle:
                return TWorkspaceObjectId.eIdNet;
            case ReferenceObjectType.SchematicPart:
            case ReferenceObjectType.HarnessPart:
                return TWorkspaceObjectId.eIdPart;
            case ReferenceObjectType.Cable:
                return TWorkspaceObjectId.eIdCable;
            case ReferenceObjectType.LayoutLabel:
                return TWorkspaceObjectId.eIdLayoutLabel;
            case ReferenceObjectType.Splice:
                return TWorkspaceObjectId.eIdSplice;
            case ReferenceObjectType.InlineSplice:
                return TWorkspaceObjectId.eIdInlineSplice;
            // Covering has no id of its own name and is mapped to eIdBraid.
            case ReferenceObjectType.Covering:
                return TWorkspaceObjectId.eIdBraid;
            case ReferenceObjectType.NoConnect:
                return TWorkspaceObjectId.eIdNoConnect;
            case ReferenceObjectType.ConnectionPoint:
                return TWorkspaceObjectId.eIdConnectionPoint;
            case ReferenceObjectType.Shield:
                return TWorkspaceObjectId.eIdShield;
            case ReferenceObjectType.Twist:
                return TWorkspaceObjectId.eIdTwist;
            // Any value not listed above throws ArgumentOutOfRangeException carrying that value.
            default:
                throw new ArgumentOutOfRangeException(nameof(objectType), objectType, null);
        }
    }

    /// <summary>
    /// Unlike ToWorkspaceObjectId, which maps None to eIdAbstractObject, this method has no case
    /// for None, so None reaches the default and throws.
    /// </summary>
    public static string IconName(this ReferenceObjectType objectType)
    {
        switch (objectType)
        {
            case ReferenceObjectType.SchematicNet:
                return "NetImage";
            case ReferenceObjectType.HarnessWire:
                return "HarnessWireImage";
            case ReferenceObjectType.Bundle:
                return "BundleImage";
            case ReferenceObjectType.SchematicPart:
            case ReferenceObjectType.HarnessPart:
                return "ComponentImage";
            case ReferenceObjectType.Cable:
                return "CableImage";
            case ReferenceObjectType.LayoutLabel:
                return "LayoutLabelImage";
            case ReferenceObjectType.Splice:
                return "SpliceImage";
            case ReferenceObjectType.InlineSplice:
                return "InlineSpliceImage";
            case ReferenceObjectType.Covering:
                return "CoveringImage";
            case ReferenceObjectType.NoConnect:
                return "NoConnectImage";
            case ReferenceObjectType.ConnectionPoint:
                return "ConnectionPointImage";
            case ReferenceObjectType.Shield:
                return "ShieldImage";
            case ReferenceObjectType.Twist:
                return "TwistImage";
            default:
                throw new ArgumentOutOfRangeException(nameof(objectType), objectType, null);
        }
    }
}

/// <summary>
/// All overloads route to the three-argument BroadcastMessage, so each throws ArgumentNullException
/// when the manager is null.
/// </summary>
public static class RobotManagerExtensions
{
    public static void BroadcastMessage(this IRobotManager robotManager, object source, ushort messageID, object data)
    {
        // Extension methods can be called on a null receiver, so this check is the one place where
        // a null manager is rejected for every overload.
        if (robotManager == null)
            throw new ArgumentNullException(nameof(robotManager));

        robotManager.SendMessage(source, IntPtr.Zero, messageID, data);
    }

    /// <summary>
    /// IntPtr.Zero is boxed into the object data parameter, so receivers get a boxed zero IntPtr,
    /// not null.
    /// </summary>
    public static void BroadcastMessage(this IRobotManager robotManager, object source, ushort messageID)
    {
        robotManager.BroadcastMessage(source, messageID, IntPtr.Zero);
    }

    public static void BroadcastBeginModifyMessage(this IRobotManager robotManager, object source)
    {
        // Id 2 pairs with id 3 from BroadcastEndModifyMessage; BroadcastModifyScope sends these
        // two around a modification.
        robotManager.BroadcastMessage(source, (ushort)2);
    }

    public static void BroadcastProcessStartMessage(this IRobotManager robotManager)
    {
        // Process start and end (ids 8 and 9) go through the overload without a source, so both
        // carry a null source.
        robotManager.BroadcastMessage((ushort)8);
    }

    public static void BroadcastProcessEndMessage(this IRobotManager robotManager)
    {
        robotManager.BroadcastMessage((ushort)9);
    }

    public static void BroadcastEndModifyMessage(this IRobotManager robotManager, object source)
    {
        robotManager.BroadcastMessage(source, (ushort)3);
    }

    public static void BroadcastCancelModifyMessage(this IRobotManager robotManager, object source)
    {
        // BroadcastModifyScope never sends id 5; its Dispose always sends id 3.
        robotManager.BroadcastMessage(source, (ushort)5);
    }

    public static void BroadcastMessage(this IRobotManager robotManager, ushort messageID)
    {
        // The null literal binds to the object source parameter, which selects the (source,
        // messageID) overload rather than recursing into this one.
        robotManager.BroadcastMessage(null, messageID);
    }

    public static void BroadcastMessage(this IRobotManager robotManager, TRobotMessageId messageID)
    {
        // The cast to ushort sends a TRobotMessageId down the same path as a raw id.
        robotManager.BroadcastMessage((ushort)messageID);
    }

    /// <summary>
    /// With "using var scope = manager.CreateBroadcastModifyScope(src);" the begin message is sent
    /// here and the end message is sent when scope goes out of scope.
    /// </summary>
    public static BroadcastModifyScope CreateBroadcastModifyScope(this IRobotManager robotManager, object source)
    {
        return new BroadcastModifyScope(robotManager, source);
    }
}
