/*
 * Converts vault records between the service proxy's ALU objects and the host's EDMS/ULB interface
 * objects, in both directions, and holds a few client-wide settings. Initialize must run first: it
 * sets BasePath, SystemFoldersEnabled and UISynchronizationContext from the host's global objects.
 * ToUlb and ToEdm build their targets through the eDesign data factory kept in a static field and
 * return null when that factory is missing. ToAlu methods create new ALU objects. Each conversion
 * hands the work to a private Assign overload, which copies the shared record fields first and
 * then the type-specific fields and parameter lists; the Vault* overloads first turn the proxy
 * object into ALU form and then reuse the ALU path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Melnotro.Dxp.Edms.VaultClient.ClassicClientSyncContext;
using Melnotro.Dxp.Edms.VaultClient.ULB;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Dxp.Edms.VaultClient;

internal static class EdmsExtensions
{
    /// <summary>
    /// Key looked up in the host's internal options; the key is checked for existence before its
    /// value is read, so an absent key means system folders stay hidden.
    /// </summary>
    private const string ShowSystemFoldersInternalOptionKey = "Explorer.ShowSystemFolders";

    /// <summary>
    /// Set once, when the type is initialized, through an 'as' cast on the host's global object. It
    /// is null when that object does not implement the factory interface, and then every ToUlb and
    /// ToEdm call returns null.
    /// </summary>
    private static
    Rt_EDesignData.IEDesignData_EDMSFactory? edesignDataServer = DXP.GlobalVars.EDesignData as Rt_EDesignData.IEDesignData_EDMSFactory;

    /// <summary>
    /// Stays null until Initialize has run.
    /// </summary>
    public static string BasePath { get; private set; }

    /// <summary>
    /// True only when the options object exists, the key is present and its boolean value is true;
    /// it is false in every other case.
    /// </summary>
    public static bool SystemFoldersEnabled { get; private set; }

    /// <summary>
    /// Captured from the thread that calls Initialize, so Initialize has to be called on the UI
    /// thread for this to be the UI context.
    /// </summary>
    public static SynchronizationContext UISynchronizationContext { get; private set; }

    public static void Initialize()
    {
        // Reading the static factory field here makes sure its initializer has run by the end of
        // Initialize at the latest.
        _ = edesignDataServer;
        BasePath = DXP.GlobalVars.ClientApi.SpecialFolder_MelnotroAllUserApplicationData();
        RT_ClientServerInterface.IInternalOptions options = DXP.GlobalVars.Client.GetInternalOptions();
        // The && chain short-circuits: with null options or a missing key, ReadBoolean is never
        // called and the result is false.
        SystemFoldersEnabled = options != null
            && options.OptionExists(ShowSystemFoldersInternalOptionKey)
            && options.ReadBoolean(ShowSystemFoldersInternalOptionKey);
        UISynchronizationContext = SynchronizationContext.Current;
        // A missing synchronization context is tolerated only when the product reports the "NoGUI"
        // feature. Otherwise Initialize stops with an exception, so a GUI host can never continue
        // with a null UI context.
        if (UISynchronizationContext == null && !DXP.GlobalVars.Client.ProductInfo().SupportsUIFeature("NoGUI", false))
        {
            throw new NullReferenceException();
        }
    }

    public static Rt_EDMS.IULB_ItemRevision ToUlb(this ALU_ItemRevision aluRevision)
    {
        if (edesignDataServer == null || aluRevision == null)
        {
            return null;
        }
        Rt_EDMS.IULB_ItemRevision ulbRevision = edesignDataServer.CreateItemRevision();
        Assign(ulbRevision, aluRevision);
        return ulbRevision;
    }

    public static ALU_ItemRevision ToAlu(this Rt_EDMS.IULB_ItemRevision ulbRevision)
    {
        if (ulbRevision == null)
        {
            return null;
        }
        ALU_ItemRevision aluRevision = new ALU_ItemRevision();
        Assign(aluRevision, ulbRevision);
        return aluRevision;
    }

    public static ALU_ItemRevisionParameter ToAlu(this Rt_EDMS.IEDM_Parameter ulbParameter)
    {
        if (ulbParameter == null)
        {
            return null;
        }
        ALU_ItemRevisionParameter aluParameter = new ALU_ItemRevisionParameter();
        Assign(aluParameter, ulbParameter);
        return aluParameter;
    }

    public static Rt_EDMS.IULB_ItemRevisionLink ToUlb(this ALU_ItemRevisionLink aluRevisionLink)
    {
        if (edesignDataServer == null || aluRevisionLink == null)
        {
            return null;
        }
        Rt_EDMS.IULB_ItemRevisionLink ulbRevisionLink = edesignDataServer.CreateItemRevisionLink();
        Assign(ulbRevisionLink, aluRevisionLink);
        return ulbRevisionLink;
    }

    /// <summary>
    /// CastToALU fills a pre-made ALU link through ref. The 'as' cast yields null if the ref now
    /// holds another type, and ToUlb then returns null.
    /// </summary>
    public static Rt_EDMS.IULB_ItemRevisionLink ToUlb(this VaultItemRevisionLink vaultItemRevisionLink)
    {
        ALU_Object aluObject = new ALU_ItemRevisionLink();
        vaultItemRevisionLink.CastToALU(ref aluObject);
        return ToUlb(aluObject as ALU_ItemRevisionLink);
    }

    public static Rt_EDMS.IULB_Folder ToUlb(this ALU_Folder aluFolder)
    {
        if (edesignDataServer == null || aluFolder == null)
        {
            return null;
        }
        Rt_EDMS.IULB_Folder ulbFolder = edesignDataServer.CreateFolder();
        Assign(ulbFolder, aluFolder);
        return ulbFolder;
    }

    public static ALU_Folder ToAlu(this Rt_EDMS.IULB_Folder ulbFolder)
    {
        if (ulbFolder == null)
        {
            return null;
        }
        ALU_Folder aluFolder = new ALU_Folder();
        Assign(aluFolder, ulbFolder);
        return aluFolder;
    }

    public static ALU_FolderParameter ToAlu(this Rt_EDMS.IULB_FolderParameter ulbParameter)
    {
        if (ulbParameter == null)
        {
            return null;
        }
        ALU_FolderParameter aluParameter = new ALU_FolderParameter();
        Assign(aluParameter, ulbParameter);
        return aluParameter;
    }

    public static Rt_EDMS.IULB_LifeCycleState ToUlb(this ALU_LifeCycleState aluState)
    {
        if (edesignDataServer == null || aluState == null)
        {
            return null;
        }
        Rt_EDMS.IULB_LifeCycleState ulbState = edesignDataServer.CreateLifeCycleState();
        Assign(ulbState, aluState);
        return ulbState;
    }

    public static Rt_EDMS.IULB_FolderType ToUlb(this ALU_FolderType aluFolderType)
    {
        if (edesignDataServer == null || aluFolderType == null)
        {
            return null;
        }
        Rt_EDMS.IULB_FolderType ulbFolderType = edesignDataServer.CreateFolderType();
        Assign(ulbFolderType, aluFolderType);
        return ulbFolderType;
    }

    /// <summary>
    /// Same pattern as the link overload: the proxy folder is cast into a fresh ALU_Folder, then
    /// converted through the factory path.
    /// </summary>
    public static Rt_EDMS.IULB_Folder ToUlb(this VaultFolder vaultFolder)
    {
        ALU_Object aluObject = new ALU_Folder();
        vaultFolder.CastToALU(ref aluObject);
        return ToUlb(aluObject as ALU_Folder);
    }

    public static Rt_EDMS.IULB_LifeCycleState ToUlb(this VaultLifeCycleState vaultState)
    {
        ALU_Object aluObject = new ALU_LifeCycleState();
        vaultState.CastToALU(ref aluObject);
        return ToUlb(aluObject as ALU_LifeCycleState);
    }

    public static Rt_EDMS.IULB_FolderType ToUlb(this VaultFolderType folderType)
    {
        ALU_Object aluObject = new ALU_FolderType();
        folderType.CastToALU(ref aluObject);
        return ToUlb(aluObject as ALU_FolderType);
    }

    /// <summary>
    /// A single move record can be read either as a folder move or as an item move. Its parent GUID
    /// becomes ParentFolderGUID here and FolderGUID in ToAluMoveItem.
    /// </summary>
    public static ALU_MoveFolder ToAluMoveFolder(this Rt_EDMS.IULB_MoveRecord ulbMoveRecord)
    {
        if (ulbMoveRecord == null)
        {
            return null;
        }
        ALU_MoveFolder moveFolder = new ALU_MoveFolder();
        Assign(moveFolder, ulbMoveRecord);
        return moveFolder;
    }

    public static ALU_MoveItem ToAluMoveItem(this Rt_EDMS.IULB_MoveRecord ulbMoveRecord)
    {
        if (ulbMoveRecord == null)
        {
            return null;
        }
        ALU_MoveItem moveItem = new ALU_MoveItem();
        Assign(moveItem, ulbMoveRecord);
        return moveItem;
    }

    /// <summary>
    /// Only the success flag, message and GUID are carried over, through the two result Assign
    /// overloads.
    /// </summary>
    public static Rt_EDMS.IEDM_RecordResult ToEdm(this ALU_EditResult aluEditResult)
    {
        if (edesignDataServer == null || aluEditResult == null)
        {
            return null;
        }
        Rt_EDMS.IEDM_RecordResult recordResult = edesignDataServer.CreateRecordResult();
        Assign(recordResult, aluEditResult);
        return recordResult;
    }

    /// <summary>
    /// Commas are turned into dots before an invariant-culture parse, so "3,5" and "3.5" both yield
    /// 3.5. Null or empty input returns false with 0.
    /// </summary>
    public static bool TryParseDouble(string value, out double doubleValue)
    {
        if (string.IsNullOrEmpty(value))
        {
            doubleValue = 0d;
            return false;
        }
        return double.TryParse(value.Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out doubleValue);
    }

    /// <summary>
    /// True when GetValues returns at least one value; IsEmpty is its negation.
    /// </summary>
    public static bool Any(this Rt_EDMS.TEDMS_GetOptions options)
    {
        return options.GetValues().Length != 0;
    }

    public static bool IsEmpty(this Rt_EDMS.TEDMS_GetOptions options)
    {
        return !Any(options);
    }

    /// <summary>
    /// Builds a sequence from the record's parameter count and its indexed GetParameter getter,
    /// passed as a method group to the shared GetEnumerable helper.
    /// </summary>
    public static IEnumerable<Rt_EDMS.IEDM_Parameter> Parameters(this Rt_EDMS.IEDM_ParameterizedRecord record)
    {
        return Melnotro.Dxp.Classes.Extensions.GetEnumerable<Rt_EDMS.IEDM_Parameter>(record.GetParameterCount(), record.GetParameter);
    }

    public static IEnumerable<Rt_EDMS.IULB_FolderParameter> FolderParameters(this Rt_EDMS.IULB_Folder ulbFolder)
    {
        return Melnotro.Dxp.Classes.Extensions.GetEnumerable<Rt_EDMS.IULB_FolderParameter>(ulbFolder.GetParameterCount(), ulbFolder.GetParameter);
    }

    /// <summary>
    /// Copies the fields every record shares. DateTime values become OLE Automation doubles, where
    /// the whole part counts days and the fraction is the time of day, so noon gives a fraction of
    /// 0.5.
    /// </summary>
    private static void Assign(this Rt_EDMS.IEDM_Record record, ALU_Object aluObject)
    {
        record.SetGUID(aluObject.GUID);
        record.SetHRID(aluObject.HRID);
        record.SetCreatedByGUID(aluObject.CreatedByGUID);
        record.SetCreatedByName(aluObject.CreatedByName);
        record.SetCreatedDate(aluObject.CreatedAt.ToOADate());
        record.SetLastModifiedByGUID(aluObject.LastModifiedByGUID);
        record.SetLastModifiedByName(aluObject.LastModifiedByName);
        record.SetLastModifiedDate(aluObject.LastModifiedAt.ToOADate());
    }

    /// <summary>
    /// Reverse of the record copy above; FromOADate turns the stored doubles back into DateTime
    /// values.
    /// </summary>
    private static void Assign(this ALU_Object aluObject, Rt_EDMS.IEDM_Record edmRecord)
    {
        aluObject.GUID = edmRecord.GetGUID();
        aluObject.HRID = edmRecord.GetHRID();
        aluObject.CreatedByGUID = edmRecord.GetCreatedByGUID();
        aluObject.CreatedByName = edmRecord.GetCreatedByName();
        aluObject.CreatedAt = DateTime.FromOADate(edmRecord.GetCreatedDate());
        aluObject.LastModifiedByGUID = edmRecord.GetLastModifiedByGUID();
        aluObject.LastModifiedByName = edmRecord.GetLastModifiedByName();
        aluObject.LastModifiedAt = DateTime.FromOADate(edmRecord.GetLastModifiedDate());
    }

    /// <summary>
    /// Reached only from ToUlb, after the factory null check, so edesignDataServer is non-null when
    /// state changes are created below.
    /// </summary>
    private static void Assign(this Rt_EDMS.IULB_ItemRevision revision, ALU_ItemRevision aluRevision)
    {
        Assign((Rt_EDMS.IEDM_Record)revision, (ALU_Object)aluRevision);
        revision.SetComment(aluRevision.Comment);
        revision.SetAncestorRevisionGUID(aluRevision.AncestorItemRevisionGUID);
        revision.SetContentTypeGUID(aluRevision.ContentTypeGUID);
        revision.SetLifeCycleStateGUID(aluRevision.LifeCycleStateGUID);
        revision.SetDescription(aluRevision.Description);
        revision.SetFolderGUID(aluRevision.FolderGUID);
        revision.SetItemGUID(aluRevision.ItemGUID);
        revision.SetItemHRID(aluRevision.ItemHRID);
        revision.SetItemDescription(aluRevision.ItemDescription);
        revision.SetRevisionId(aluRevision.RevisionId);
        revision.SetReleaseDate(aluRevision.ReleaseDate.ToOADate());
        // Clears the parameters first so the target holds only the source's parameters.
        revision.ClearParameters();
        foreach (ALU_ItemRevisionParameter parameter in aluRevision.RevisionParameters)
        {
            // A parameter whose text real value parses is stored with its type GUID and numeric
            // value. Otherwise only HRID and text value are set, and the type GUID is not passed
            // on.
            if (TryParseDouble(parameter.ParameterRealValue, out double realValue))
            {
                revision.SetParameterWithRealValue(parameter.HRID, parameter.ParameterValue, parameter.ParameterTypeGUID, realValue);
            }
            else
            {
                revision.SetParameter(parameter.HRID, parameter.ParameterValue);
            }
        }
        // Levels and separators are appended in source order and are not cleared first.
        foreach (string level in aluRevision.RevisionIdLevels)
        {
            revision.AddRevisionIdLevel(level);
        }
        foreach (string separator in aluRevision.RevisionIdSeparators)
        {
            revision.AddRevisionIdSeparator(separator);
        }
        // The list adapter is built only when there are state changes to add. It wraps the
        // revision's own state-change list, so each Add lands on the revision.
        if (aluRevision.StateChanges.Any())
        {
            RT_InterfaceListAdapter.IInterfaceListAdapter stateChanges = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter(revision.GetLifeCycleStateChanges());
            foreach (ALU_LifeCycleStateChange aluStateChange in aluRevision.StateChanges)
            {
                Rt_EDMS.IULB_LifeCycleStateChange ulbStateChange = edesignDataServer.CreateLifeCycleStateChange();
                Assign((Rt_EDMS.IEDM_Record)ulbStateChange, (ALU_Object)aluStateChange);
                ulbStateChange.SetItemRevisionGUID(aluStateChange.ItemRevisionGUID);
                ulbStateChange.SetStateTransitionGUID(aluStateChange.LifeCycleStateTransitionGUID);
                ulbStateChange.SetStateAfterGUID(aluStateChange.LifeCycleStateAfterGUID);
                ulbStateChange.SetNote(aluStateChange.Note);
                stateChanges.Add(ulbStateChange);
            }
        }
    }

    /// <summary>
    /// Reads back fewer fields than the opposite direction writes. Item description, release date,
    /// revision id levels, separators and state changes are not set here.
    /// </summary>
    private static void Assign(this ALU_ItemRevision revision, Rt_EDMS.IULB_ItemRevision ulbRevision)
    {
        Assign((ALU_Object)revision, (Rt_EDMS.IEDM_Record)ulbRevision);
        revision.Comment = ulbRevision.GetComment();
        revision.AncestorItemRevisionGUID = ulbRevision.GetAncestorRevisionGUID();
        revision.ContentTypeGUID = ulbRevision.GetContentTypeGUID();
        revision.LifeCycleStateGUID = ulbRevision.GetLifeCycleStateGUID();
        revision.Description = ulbRevision.GetDescription();
        revision.FolderGUID = ulbRevision.GetFolderGUID();
        revision.ItemGUID = ulbRevision.GetItemGUID();
        revision.ItemHRID = ulbRevision.GetItemHRID();
        revision.RevisionId = ulbRevision.GetRevisionId();
        // A new list replaces whatever the ALU object held. Each host parameter is then converted
        // through ToAlu(IEDM_Parameter).
        revision.RevisionParameters = new _ALU_ItemRevisionParameterList();
        IEnumerable<ALU_ItemRevisionParameter> parameters = Parameters(ulbRevision).Select(p => ToAlu(p));
        revision.RevisionParameters.AddRange(parameters);
    }

    private static void Assign(this ALU_ItemRevisionParameter parameter, Rt_EDMS.IEDM_Parameter ulbParameter)
    {
        Assign((ALU_Object)parameter, (Rt_EDMS.IEDM_Record)ulbParameter);
        parameter.ParameterTypeGUID = ulbParameter.GetParameterType();
        parameter.ParameterValue = ulbParameter.GetParameterValue();
        // The real value is written as invariant-culture text, e.g. 2.5 becomes "2.5", so
        // TryParseDouble can read it back when the revision is converted again.
        parameter.ParameterRealValue = ulbParameter.GetParameterRealValue().ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Link parameters are cleared first and then set by HRID and text value only, without a real
    /// value or type.
    /// </summary>
    private static void Assign(this Rt_EDMS.IULB_ItemRevisionLink revisionLink, ALU_ItemRevisionLink aluRevisionLink)
    {
        Assign((Rt_EDMS.IEDM_Record)revisionLink, (ALU_Object)aluRevisionLink);
        revisionLink.SetChildItemRevisionGUID(aluRevisionLink.ChildItemRevisionGUID);
        revisionLink.SetParentItemRevisionGUID(aluRevisionLink.ParentItemRevisionGUID);
        revisionLink.SetChildVaultGUID(aluRevisionLink.ChildVaultGUID);
        revisionLink.SetParentVaultGUID(aluRevisionLink.ParentVaultGUID);
        revisionLink.SetLinkTypeGUID(aluRevisionLink.LinkTypeGUID);
        revisionLink.SetData(aluRevisionLink.Data);
        revisionLink.ClearParameters();
        foreach (ALU_ItemRevisionLinkParameter linkParameter in aluRevisionLink.LinkParameters)
        {
            revisionLink.SetParameter(linkParameter.HRID, linkParameter.ParameterValue);
        }
    }

    /// <summary>
    /// Existing folder parameters are removed first. Each ALU parameter then becomes a new
    /// factory-made ULB parameter that is filled and attached, so the factory must be non-null; it
    /// is checked in ToUlb.
    /// </summary>
    private static void Assign(this Rt_EDMS.IULB_Folder folder, ALU_Folder aluFolder)
    {
        Assign((Rt_EDMS.IEDM_Record)folder, (ALU_Object)aluFolder);
        folder.SetDescription(aluFolder.Description);
        folder.SetParentFolderGUID(aluFolder.ParentFolderGUID);
        folder.SetFolderTypeGUID(aluFolder.FolderTypeGUID);
        folder.SetIsShared(aluFolder.IsShared);
        folder.RemoveAllParameters();
        foreach (ALU_FolderParameter aluParameter in aluFolder.FolderParameters)
        {
            Rt_EDMS.IULB_FolderParameter ulbParameter = edesignDataServer.CreateFolderParameter();
            Assign(ulbParameter, aluParameter);
            folder.AddFolderParameter(ulbParameter);
        }
    }

    /// <summary>
    /// Mirrors the folder write-out; the parameter list is rebuilt from the host folder's indexed
    /// parameters.
    /// </summary>
    private static void Assign(this ALU_Folder folder, Rt_EDMS.IULB_Folder ulbFolder)
    {
        Assign((ALU_Object)folder, (Rt_EDMS.IEDM_Record)ulbFolder);
        folder.Description = ulbFolder.GetDescription();
        folder.ParentFolderGUID = ulbFolder.GetParentFolderGUID();
        folder.FolderTypeGUID = ulbFolder.GetFolderTypeGUID();
        folder.IsShared = ulbFolder.GetIsShared();
        folder.FolderParameters = new _ALU_FolderParameterList();
        IEnumerable<ALU_FolderParameter> parameters = FolderParameters(ulbFolder).Select(p => ToAlu(p));
        folder.FolderParameters.AddRange(parameters);
    }

    private static void Assign(this Rt_EDMS.IULB_FolderParameter parameter, ALU_FolderParameter aluParameter)
    {
        Assign((Rt_EDMS.IEDM_Record)parameter, (ALU_Object)aluParameter);
        parameter.SetFolderGUID(aluParameter.FolderGUID);
        parameter.SetDefaultValue(aluParameter.DefaultValue);
    }

    private static void Assign(this ALU_FolderParameter parameter, Rt_EDMS.IULB_FolderParameter ulbParameter)
    {
        Assign((ALU_Object)parameter, (Rt_EDMS.IEDM_Record)ulbParameter);
        parameter.FolderGUID = ulbParameter.GetFolderGUID();
        parameter.DefaultValue = ulbParameter.GetDefaultValue();
    }

    /// <summary>
    /// Copies every lifecycle state field; no reverse overload exists here, so states only flow
    /// towards the host.
    /// </summary>
    private static void Assign(this Rt_EDMS.IULB_LifeCycleState state, ALU_LifeCycleState aluState)
    {
        Assign((Rt_EDMS.IEDM_Record)state, (ALU_Object)aluState);
        state.SetDescription(aluState.Description);
        state.SetIndex(aluState.StateIndex);
        state.SetStageGUID(aluState.LifeCycleStageGUID);
        state.SetDefinitionGUID(aluState.LifeCycleDefinitionGUID);
        state.SetIsInitialState(aluState.IsInitialState);
        state.SetColor(aluState.Color);
        state.SetTextColor(aluState.TextColor);
        state.SetIsVisible(aluState.IsVisible);
        state.SetIsApplicable(aluState.IsApplicable);
    }

    private static void Assign(this Rt_EDMS.IULB_FolderType folderType, ALU_FolderType aluFolderType)
    {
        Assign((Rt_EDMS.IEDM_Record)folderType, (ALU_Object)aluFolderType);
        folderType.SetDescription(aluFolderType.Description);
    }

    /// <summary>
    /// Move records carry only a GUID and a parent GUID, so the shared record Assign is not used
    /// here.
    /// </summary>
    private static void Assign(this ALU_MoveFolder moveFolder, Rt_EDMS.IULB_MoveRecord ulbMoveRecord)
    {
        moveFolder.GUID = ulbMoveRecord.GetGUID();
        moveFolder.ParentFolderGUID = ulbMoveRecord.GetParentGUID();
    }

    private static void Assign(this ALU_MoveItem moveItem, Rt_EDMS.IULB_MoveRecord ulbMoveRecord)
    {
        moveItem.GUID = ulbMoveRecord.GetGUID();
        moveItem.FolderGUID = ulbMoveRecord.GetParentGUID();
    }

    /// <summary>
    /// Base result copy, reused by the record-result overload below.
    /// </summary>
    private static void Assign(this Rt_EDMS.IEDM_Result result, ALU_Result aluResult)
    {
        result.SetSuccess(aluResult.Success);
        result.SetMessage(aluResult.Message);
    }

    /// <summary>
    /// Fills the base result fields first, then adds the GUID of the edited record.
    /// </summary>
    private static void Assign(this Rt_EDMS.IEDM_RecordResult recordResult, ALU_EditResult aluEditResult)
    {
        Assign((Rt_EDMS.IEDM_Result)recordResult, (ALU_Result)aluEditResult);
        recordResult.SetGUID(aluEditResult.GUID);
    }
}
