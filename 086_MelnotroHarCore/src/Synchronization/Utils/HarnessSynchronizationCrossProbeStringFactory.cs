/*
 * Builds a cross-probe notification string for a harness data object. The concrete type picks the
 * workspace object kind and the primary id, and the owner document supplies the unique ids and
 * file path. These values go into a key/value dictionary, which ParameterUtils joins into one
 * string behind a fixed prefix. An unrecognised type is logged as fatal, and a null owner document
 * is logged as a warning; both return an empty string.
 */
using System.Collections.Generic;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Har.Base.Design;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using NLog;
using RT_Workspace;

namespace Melnotro.Har.Core.Synchronization.Utils;

public class HarnessSynchronizationCrossProbeStringFactory
{
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    
    /// <summary>
    /// Put in front of the joined parameter string, so every non-empty result starts with this
    /// text.
    /// </summary>
    private const string CrossProbeNotifyPrefix = "CrossProbeNotifySCH=";
    
    /// <summary>
    /// Shared instance; the class keeps no per-instance state, so one object serves all callers.
    /// </summary>
    public static HarnessSynchronizationCrossProbeStringFactory Instance { get; } = new();
    
    public string CreateCrossProbeString(ISchDataContainer harnessObject, HarnessDocument ownerDocument)
    {
        string crossProbeText = string.Empty;
        
        // The first matching case wins, so an object that implements more than one of these
        // interfaces gets the kind of the earliest one listed.
        switch (harnessObject)
        {
            case ISchDataHarnessWire wire:
                // Only wires pass the compound flag; every other kind leaves it at false.
                crossProbeText = CreateCrossProbeStringInternal(ownerDocument, wire, TWorkspaceObjectId.eIdSignal, wire.GetDesignator().GetText(), wire.IsCompoundWire);
                break;
            case ISchDataHarnessCable cable:
                crossProbeText = CreateCrossProbeStringInternal(ownerDocument, cable, TWorkspaceObjectId.eIdCable, cable.GetDesignator().GetText());
                break;
            case ISchDataHarnessTwist twist:
                crossProbeText = CreateCrossProbeStringInternal(ownerDocument, twist, TWorkspaceObjectId.eIdTwist, twist.GetDesignator().GetText());
                break;
            case ISchDataHarnessShield shield:
                crossProbeText = CreateCrossProbeStringInternal(ownerDocument, shield, TWorkspaceObjectId.eIdShield, shield.GetDesignator().GetText());
                break;
            case ISchDataHarnessSplice splice:
                crossProbeText = CreateCrossProbeStringInternal(ownerDocument, splice, TWorkspaceObjectId.eIdSplice, splice.GetDesignator().GetText());
                break;
            case ISchDataHarnessComponent component:
                crossProbeText = CreateCrossProbeStringInternal(ownerDocument, component, TWorkspaceObjectId.eIdFullComponent, component.GetDesignator().GetText());
                break;
            case ISchDataHarnessNoConnect noConnect:
                // No-connects take their primary id from GetText, not from a designator.
                crossProbeText = CreateCrossProbeStringInternal(ownerDocument, noConnect, TWorkspaceObjectId.eIdNoConnect, noConnect.GetText());
                break;
            default:
                // crossProbeText stays empty here, so callers get an empty string instead of an
                // exception.
                Logger.Fatal($"Unable to create CrossProbe string for {harnessObject.GetType()}");
                break;
        }

        return crossProbeText;
    }

    /// <summary>
    /// objectKind is turned into text by GetWorkspaceObjectIdEnumAsString; primaryId and
    /// isCompoundWire only control two optional entries.
    /// </summary>
    private static string CreateCrossProbeStringInternal(HarnessDocument? ownerDocument, ISchDataContainer harnessObject, TWorkspaceObjectId objectKind, string? primaryId = null, bool isCompoundWire = false)
    {
        // Without a document there is no document id or path for the handle, so the result is
        // empty.
        if (ownerDocument is null)
        {
            Logger.Warn($"No owner document provided for {harnessObject}");
            return string.Empty;
        }
        
        var documentUniqueId = ownerDocument.GetUniqueId();
        var objectUniqueId = harnessObject.GetUniqueId();
        string filePath = ownerDocument.FilePath;

        var parameters = new Dictionary<string, string>
        {
            { "ObjectKind", Melnotro.Sch.Base.Utils.BasicTypes.GetWorkspaceObjectIdEnumAsString(objectKind) },
            { "SchHandle", SchDataUtils.EncodeHandle(documentUniqueId, objectUniqueId) },
            { "Kind", "SYNCOBJECT" },
            { "TargetFilename", PathHelper.GetFileName(filePath) },
            { "FullDocumentPath", filePath }
        };

        // An empty or null primary id leaves out the PrimaryId key entirely rather than sending a
        // blank value.
        if (!string.IsNullOrEmpty(primaryId))
        {
            parameters.Add("PrimaryId", primaryId);
        }

        // The flag is only written when true; a missing IsCompoundWire key stands for false.
        if (isCompoundWire)
        {
            parameters.Add("IsCompoundWire", "True");
        }

        return CrossProbeNotifyPrefix + ParameterUtils.JoinParametersIntoString(parameters);
    }
}
