/*
 * Holds shared constants and one interop set type for two namespaces. RT_Encryption.Consts gives
 * encryption key slot indexes and Windows CryptoAPI identifiers built from bit fields.
 * Rt_EDMSVault.Consts gives vault parameter keys, feature-support names, option section names and
 * user-facing texts. TEDMS_VaultCreateModeSet stores a set of TEDMS_VaultCreateMode values as a
 * byte array that marshals inline as a single byte. Every read, change and set operation on that
 * array goes through Basic.SetConverter, while equality and hashing are done by the struct itself.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Melnotro.Altova.RxSettings;
using Melnotro.Altova.RxSettings.Version1;
using DXPServerAPI_v1;
using Melnotro.Server.API.Defines;

namespace RT_Encryption
{
    public class Consts
    {
        /// <summary>
        /// Number of encryption key slots; the three index constants below run from 0 to 2, so each
        /// stays below this count.
        /// </summary>
        public const int cEncryptionKeyCount = 3;
        public const int cClientServerKeyIndex = 0;
        public const int cActivationKeyIndex = 1;
        public const int cLicenseeDetailsKeyIndex = 2;

        /// <summary>
        /// Name of the Windows library that supplies the CryptoAPI functions these identifiers
        /// belong to.
        /// </summary>
        public const string DLLName = "advapi32.dll";

        /// <summary>
        /// A CryptoAPI algorithm identifier is built by OR-ing three parts: a class field shifted
        /// left by 13, a type field shifted left by 9, and a sub-identifier in the low bits.
        /// </summary>
        public const int ALG_TYPE_ANY = (0);

        public const int ALG_SID_MD5 = 3;
        public const int ALG_SID_3DES_112 = 9;

        /// <summary>
        /// Block-cipher type field, 3 shifted into bit 9 (0x600).
        /// </summary>
        public const int ALG_TYPE_BLOCK = (3 << 9);

        /// <summary>
        /// Class fields shifted into bit 13: 3 &lt;&lt; 13 is 0x6000 for data encryption and 4
        /// &lt;&lt; 13 is 0x8000 for hashing.
        /// </summary>
        public const int ALG_CLASS_DATA_ENCRYPT = (3 << 13);
        public const int ALG_CLASS_HASH = (4 << 13);

        /// <summary>
        /// Worked values: CALG_MD5 is 0x8000 | 0 | 3 = 0x8003, and CALG_3DES_112 is 0x6000 | 0x600
        /// | 9 = 0x6609. Changing any of the fields above changes these results.
        /// </summary>
        public const int CALG_MD5 = (ALG_CLASS_HASH | ALG_TYPE_ANY | ALG_SID_MD5);
        public const int CALG_3DES_112 = (ALG_CLASS_DATA_ENCRYPT | ALG_TYPE_BLOCK | ALG_SID_3DES_112);


        /// <summary>
        /// Key-spec value for a signature key pair in the CryptoAPI key functions.
        /// </summary>
        public const int AT_SIGNATURE = 2;

        /// <summary>
        /// Blob type codes for key import and export: public key, private key, and a plaintext
        /// symmetric key.
        /// </summary>
        public const int PUBLICKEYBLOB = 6;
        public const int PRIVATEKEYBLOB = 7;
        public const int PLAINTEXTKEYBLOB = 8;

        /// <summary>
        /// Flag bit that lets a generated key be exported later.
        /// </summary>
        public const int CRYPT_EXPORTABLE = 0x00000001;

    }
}

namespace Rt_EDMSVault
{
    /// <summary>
    /// String names used by the vault code. Only the literal values count for matching, so a
    /// constant can be renamed, but editing a value changes the key or name itself.
    /// </summary>
    public class Consts
    {
        /// <summary>
        /// Names of individual vault properties (HRID, name, GUIDs, description, event channel)
        /// used as parameter keys.
        /// </summary>
        public const string cVaultParameter_HRID = "VaultHRID";
        public const string cVaultParameter_Name = "VaultName";
        public const string cVaultParameter_VaultGUID = "VaultGUID";
        public const string cVaultParameter_OwnerOrganizationGUID = "VaultOwnerOrganizationGUID";
        public const string cVaultParameter_Description = "VaultDescription";
        public const string cVaultParameter_EventChannel = "VaultEventChannel";

        /// <summary>
        /// Prefix for every cParam key below, e.g. cParam_ServerURL is "MelnotroVault_ServerURL".
        /// Changing it changes every derived key at once.
        /// </summary>
        public const string cMelnotroVaultID = @"MelnotroVault";
        /// <summary>
        /// Each cParam key is cMelnotroVaultID plus a suffix. The password appears both as plain
        /// and encrypted keys, and session and refresh-session IDs are kept as separate keys.
        /// </summary>
        public const string cParam_ServerURL = cMelnotroVaultID + "_ServerURL";
        public const string cParam_ServiceURL = cMelnotroVaultID + "_ServiceURL";
        public const string cParam_IDServiceURL = cMelnotroVaultID + "_IDServiceURL";
        public const string cParam_DiscoveryServiceURL = cMelnotroVaultID + "_DiscoveryServiceURL";
        public const string cParam_AcquisitionServiceURL = cMelnotroVaultID + "_AcquisitionServiceURL";
        public const string cParam_SearchServiceURL = cMelnotroVaultID + "_SearchServiceURL";
        public const string cParam_PartCatalogServiceURL = cMelnotroVaultID + "_PartCatalogServiceURL";
        public const string cParam_UsePortalLogin = cMelnotroVaultID + "_UsePortalLogin";
        public const string cParam_UseUnifiedLogin = cMelnotroVaultID + "_UseUnifiedLogin";
        public const string cParam_Username = cMelnotroVaultID + "_Username";
        public const string cParam_Password = cMelnotroVaultID + "_Password";
        public const string cParam_PasswordEncrypted = cMelnotroVaultID + "_PasswordEncrypted";
        public const string cParam_VaultMode = cMelnotroVaultID + "_Mode";
        public const string cParam_IsGlobal = cMelnotroVaultID + "_IsGlobal";
        public const string cParam_IsHidden = cMelnotroVaultID + "_IsHidden";
        public const string cParam_SessionID = cMelnotroVaultID + "_SessionID";
        public const string cParam_RefreshSessionID = cMelnotroVaultID + "_RefreshSessionID";
        public const string cParam_IsManaged = cMelnotroVaultID + "_IsManaged";
        public const string cParam_ReadOnly = cMelnotroVaultID + "_ReadOnly";
        public const string cParam_ProductVersion = cMelnotroVaultID + "_ProductVersion";

        /// <summary>
        /// Feature-support names. Most values end in "Support", but several do not (for example
        /// NewComponentName, SoftLocks, OptimizedSearch). So a value cannot be derived from its
        /// constant name and must be copied exactly.
        /// </summary>
        public const string cFeatureSupport_RawSearch = @"RawSearchSupport";
        public const string cFeatureSupport_RestSearchSupport = @"RestSearchSupport";
        /// <summary>
        /// This constant's name has no "Support_" segment, unlike its neighbours, so a search for
        /// cFeatureSupport_ will not find it.
        /// </summary>
        public const string cFeatureRawParamsSearchSupport = @"RawParamsSearchSupport";
        public const string cFeatureSupport_HiddenRevision = @"HiddenRevisionSupport";
        public const string cFeatureSupport_SystemFolder = @"SystemFolderSupport";
        public const string cFeatureSupport_Operations = @"OperationsSupport";
        public const string cFeatureSupport_ContentTypesLink = @"ContentTypesLinkSupport";
        public const string cFeatureSupport_ItemTypesLink = @"ItemTypesLinkSupport";
        public const string cFeatureSupport_Components = @"ComponentsSupport";
        public const string cFeatureSupport_PartRequests = @"PartRequestsSupport";
        public const string cFeatureSupport_AdvancedSearch = @"AdvancedSearchSupport";
        public const string cFeatureSupport_DataSheets = @"DataSheetsSupport";
        public const string cFeatureSupport_ExtendedProjectSearch = @"ExtendedProjectSearchSupport";
        public const string cFeatureSupport_FolderParentsHierarchy = @"FolderParentsHierarchySupport";
        public const string cFeatureSupport_ConvertVCSProjectToManaged = @"ConvertVCSProjectToManagedSupport";
        public const string cFeatureSupport_NewComponentName = @"NewComponentName";
        public const string cFeatureSupport_HRIDReservation = @"HRIDReservationSupport";
        public const string cFeatureSupport_DynamicDataInSearch = @"DynamicDataInSearch";
        public const string cFeatureSupport_OptimizedSearch = @"OptimizedSearch";
        public const string cFeatureSupport_PartCatalog2BatchMethods = @"PartCatalog2BatchMethods";
        public const string cFeatureSupport_PCLOperationSupport = @"PCLOperationSupport";
        public const string cFeatureSupport_Workflow = @"WorkflowSupport";
        public const string cFeatureSupport_SolidWorksPCBServices = @"SolidWorksPCBServicesSupport";
        public const string cFeatureSupport_Collaboration = @"CollaborationSupport";
        public const string cFeatureSupport_ItemParameter = @"ItemParameterSupport";
        public const string cFeatureSupport_UnifiedCommentsFeature = @"UnifiedCommentsFeatureSupport";
        public const string cFeatureSupport_HierarchicalDelete = @"HierarchicalDeleteSupport";
        public const string cFeatureSupport_InvitationSupport = @"InvitationSupport";
        public const string cFeatureSupport_SimpleSyncSupport = @"SimpleSyncSupport";
        public const string cFeatureSupport_UpdateModelToLatestSupport = @"UpdateModelToLatestSupport";
        public const string cFeatureSupport_NoneCategorySupport = @"NoneCategorySupport";
        public const string cFeatureSupport_GenerateServiceUrl = @"GenerateServiceUrlSupport";
        public const string cFeatureSupport_CheckOperationPermissions = @"CheckOperationPermissionsSupport";
        public const string cFeatureSupport_WhereUsedSupport = @"WhereUsedSupport";
        public const string cFeatureSupport_DetectExpiredSessions = @"DetectExpiredSessionsSupport";
        public const string cFeatureSupport_HRIDGenerationForClientSupport = @"HRIDGenerationForClientSupport";
        public const string cFeatureSupport_ServerWebReviewGeneration = @"ServerWebReviewGenerationForReleasedSources";
        public const string cFeatureSupport_DBLibSync = @"DBLibSyncSupport";
        public const string cFeatureSupport_SupplyChainCustomSources = @"SupplyChainCustomSources";
        public const string cFeatureSupport_DomainSpecificProjectHistory = @"DomainSpecificProjectHistory";
        public const string cFeatureSupport_SingleFileProjectHistorySupport = @"SingleFileProjectHistorySupport";
        public const string cFeatureSupport_AddProjectExtended = @"AddProjectExtendedSupport";
        public const string cFeatureSupport_MelnotroAFSWIPSharing = @"Melnotro_AFS_WIP_Sharing";
        public const string cFeatureSupport_SoftDelete = @"SoftDeleteSupport";
        public const string cFeatureSupport_SoftLocks = @"SoftLocks";
        public const string cFeatureSupport_Comments20Support = @"Comments20Support";
        public const string cFeatureSupport_AnnotationsSupport = @"AnnotationsSupport";
        public const string cFeatureSupport_GerberCompareSupport = @"GerberCompareSupport";
        public const string cFeatureSupport_VEProjectViewSupport = @"VEProjectViewSupport";
        public const string cFeatureSupport_ProjectRenameSupport = @"ProjectRenameSupport";
        public const string cFeatureSupport_AdvancedSharingSupport = @"AdvancedSharingSupport";
        public const string cFeatureSupport_LightWeightTasksSupport = @"LightWeightTasksSupport";
        public const string cFeatureSupport_ShareToOrganisationSupport = @"ShareToOrganisationSupport";
        public const string cFeatureSupport_DesignReuseSupport = @"DesignReuseSupport";
        public const string cFeatureSupport_LocalChangesCompareSupport = @"LocalChangesCompareSupport";
        public const string cFeatureSupport_SearchProjectsInNonSharedFoldersSupport = @"SearchProjectsInNonSharedFoldersSupport";
        public const string cFeatureSupport_GeneralTasksSupport = @"GeneralTasksSupport";
        public const string cFeatureSupport_DesignTagsSupport = @"DesignTagsSupport";
        public const string cFeatureSupport_ShareChangeOwnerSupport = @"ShareChangeOwnerSupport";
        public const string cFeatureSupport_PCLControlSupport = @"PCLControlSupport";
        public const string cFeatureSupport_ProjectHistoryExportSupport = @"ProjectHistoryExportSupport";
        public const string cFeatureSupport_DeleteRepositoryValidationSupport = "DeleteRepositoryValidationSupport";
        public const string cFeatureSupport_CommentsImagesSupport = "CommentsImagesSupport";
        public const string cFeatureSupport_DictionariesSupport = "DictionariesSupport";
        public const string cFeatureSupport_HarnessLibrarySupport = "HarnessLibrarySupport";
        public const string cFeatureSupport_HarnessReleaserSupport = "HarnessReleaserSupport";
        public const string cFeatureSupport_KeepLifecycleStateSupport = "KeepLifecycleStateSupport";
        public const string cFeatureSupport_MultipleAcquisitionSupport = "MultipleAcquisitionSupport";
        public const string cFeatureSupport_ComponentCertificationSupport = "ComponentCertificationSupport";
        public const string cFeatureSupport_CheckRevisionExSupport = "CheckRevisionExSupport";
        public const string cFeatureSupport_MelnotroAFSDesignReview = "Melnotro_AFS_DesignReview";
        public const string cFeatureSupport_WebView2Support = "WebView2Support"; 
        public const string cFeatureSupport_HierarchicalFacetsSupport = "HierarchicalFacetsSupport";
        public const string cFeatureSupport_PLMCSVImportPartChoiceSupport = "PLMCSVImportPartChoiceSupport";
        public const string cFeatureSupport_PLMCSVKeepLifecycleStateSupport = "PLMCSVKeepLifecycleStateSupport";
        public const string cFeatureSupport_ExtendedRevParamTypeSupport = "ExtendedRevParamTypeSupport";
        public const string cFeatureSupport_ConvertedPublicAclSupport = "ConvertedPublicAclSupport";
        public const string cFeatureSupport_PLMStartProcessWithVariables = "PLMStartProcessWithVariables";
        public const string cFeatureSupport_MergeCustomOffersSupport = "MergeCustomOffersSupport";
        public const string cFeatureSupport_ManagedPartsSearchSupport = "ManagedPartsSearchSupport";

        /// <summary>
        /// Identifiers for the local, EVS and private vault kinds, distinct from the
        /// cMelnotroVaultID prefix.
        /// </summary>
        public const string cLocalVaultID = "LocalVault";
        public const string cEVSVaultID = "EVSVault";
        public const string cPrivateVaultID = @"PrivateVault";

        /// <summary>
        /// Options sections ("Vaults", "Preferences") and the option keys read or written under
        /// them.
        /// </summary>
        public const string cOptionsSection_Vaults = "Vaults";
        public const string cOptionsSection_EDMSPreferences = "Preferences";
        public const string cOptionRevisionHRIDToReleaseFileName = "AppendRevisionHRIDToReleaseFileName";
        public const string cOptionAutoReleasePath = "AutoReleasePath";
        public const string cOptionAutoConnectContentVault = "AutoConnectContentVault";

        public const string cVaultExplorerLocksGroup = "AD.VaultExplorer.LocksGroup";
        /// <summary>
        /// The verbatim string doubles the quotes, so the text shown is: Please, click "On" to
        /// connect to this server.
        /// </summary>
        public const string cNeedLoginToDXPServerMessage = @"Please, click ""On"" to connect to this server";
        public const string cConnectionIsLimitedErrorText = "Connection not supported.";
    }

    /// <summary>
    /// Sequential layout with Unicode charset so the struct can cross the native boundary. Its
    /// whole state is the RawData array.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct TEDMS_VaultCreateModeSet
    {
        /// <summary>
        /// Marshalled as an inline array of exactly one byte. So the set is meant to fit in a
        /// single byte, and any RawData of another length does not match this layout.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public byte[] RawData;

        /// <summary>
        /// Builds RawData from any number of modes through SetConverter.SetToByteArray. What an
        /// empty argument list yields depends on that converter.
        /// </summary>
        public TEDMS_VaultCreateModeSet(params TEDMS_VaultCreateMode[] values) => RawData = Basic.SetConverter<TEDMS_VaultCreateMode>.SetToByteArray(values);

        /// <summary>
        /// Converts a SetWrapper into this struct by assigning the wrapper's RawData to the new
        /// value. Nothing else is carried over.
        /// </summary>
        public static implicit operator TEDMS_VaultCreateModeSet(Basic.SetWrapper<TEDMS_VaultCreateMode> source)
        {
            TEDMS_VaultCreateModeSet _result = default(TEDMS_VaultCreateModeSet);
            _result.RawData = source.RawData;
            return _result;
        }

        /// <summary>
        /// Both operators go through Equals(TEDMS_VaultCreateModeSet). Two default instances with
        /// null RawData therefore compare unequal with ==, and != returns true for them.
        /// </summary>
        public static bool operator ==(TEDMS_VaultCreateModeSet left, TEDMS_VaultCreateModeSet right) => left.Equals(right);
        public static bool operator !=(TEDMS_VaultCreateModeSet left, TEDMS_VaultCreateModeSet right) => !left.Equals(right);
        /// <summary>
        /// The set operators start from a default result whose RawData is null. They pass it by ref
        /// to SetConverter (Union for +, Except for -, Intersect for *), and the result holds
        /// whatever array the converter assigns. Neither operand is changed by this code.
        /// </summary>
        public static TEDMS_VaultCreateModeSet operator +(TEDMS_VaultCreateModeSet left, TEDMS_VaultCreateModeSet right)
        {
            TEDMS_VaultCreateModeSet _result = default(TEDMS_VaultCreateModeSet);
            Basic.SetConverter<TEDMS_VaultCreateMode>.Union(ref _result.RawData, left.RawData, right.RawData);
            return _result;
        }

        public static TEDMS_VaultCreateModeSet operator -(TEDMS_VaultCreateModeSet left, TEDMS_VaultCreateModeSet right)
        {
            TEDMS_VaultCreateModeSet _result = default(TEDMS_VaultCreateModeSet);
            Basic.SetConverter<TEDMS_VaultCreateMode>.Except(ref _result.RawData, left.RawData, right.RawData);
            return _result;
        }

        public static TEDMS_VaultCreateModeSet operator *(TEDMS_VaultCreateModeSet left, TEDMS_VaultCreateModeSet right)
        {
            TEDMS_VaultCreateModeSet _result = default(TEDMS_VaultCreateModeSet);
            Basic.SetConverter<TEDMS_VaultCreateMode>.Intersect(ref _result.RawData, left.RawData, right.RawData);
            return _result;
        }

        /// <summary>
        /// Set and Unset pass RawData by ref so the converter can change or replace the array.
        /// Because this is a struct, calling them on a copy (for example a value read from a
        /// property) changes only that copy.
        /// </summary>
        public void Set(TEDMS_VaultCreateMode value) => Basic.SetConverter<TEDMS_VaultCreateMode>.SetValue(value, ref RawData);

        public void Unset(TEDMS_VaultCreateMode value) => Basic.SetConverter<TEDMS_VaultCreateMode>.UnsetValue(value, ref RawData);

        /// <summary>
        /// Decodes RawData back into the list of modes it holds.
        /// </summary>
        public TEDMS_VaultCreateMode[] GetValues() => Basic.SetConverter<TEDMS_VaultCreateMode>.ByteArrayToSet(RawData);

        /// <summary>
        /// The mode is cast to byte before the lookup, so only the low 8 bits of its underlying
        /// value reach the converter.
        /// </summary>
        public bool ContainsValue(TEDMS_VaultCreateMode value) => Basic.SetConverter<TEDMS_VaultCreateMode>.ContainsValue((byte)value, RawData);

        /// <summary>
        /// Returns false for null and for objects of any other type. Otherwise it unboxes and uses
        /// the typed overload.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            return obj is TEDMS_VaultCreateModeSet && Equals((TEDMS_VaultCreateModeSet)obj);
        }

        /// <summary>
        /// Both sides must have a non-null RawData. If either is unallocated the result is false,
        /// even when both are, and that check comes before RawDataEquals, which reads both arrays.
        /// </summary>
        public bool Equals(TEDMS_VaultCreateModeSet value)
        {
            if (!(Allocated && value.Allocated))
                return false;
            return RawDataEquals(value.RawData);
        }

        /// <summary>
        /// An unallocated set hashes to 0. Otherwise the hash starts at 495 and, for each byte,
        /// multiplies by 397 and XORs the byte. Example: RawData {1} gives 495 * 397 = 196515, then
        /// 196515 ^ 1 = 196514. Equal arrays give equal hashes, as Equals requires.
        /// </summary>
        public override int GetHashCode()
        {
            if (!Allocated)
                return 0;
            return RawData.Aggregate(495, (current, item) => (current*397) ^ item);
        }

        /// <summary>
        /// True once RawData points to an array. A default(TEDMS_VaultCreateModeSet) is not
        /// allocated.
        /// </summary>
        public bool Allocated => RawData != null;

        /// <summary>
        /// Assumes both arrays are non-null, which Equals checks first. Arrays of different lengths
        /// are unequal. Otherwise it returns true only when no index holds differing bytes, so two
        /// empty arrays are equal.
        /// </summary>
        private bool RawDataEquals(byte[] value)
        {
            if (RawData.Length != value.Length)
                return false;
            return !RawData.Where((t, i) => t != value[i]).Any();
        }
    }
}
