/*
 * Holds shared constants as one class of const fields with no logic: message and identifier
 * strings, parameter names, integer ids for the client and three servers, navigation addresses,
 * and size limits. The values are copied into calling code at compile time.
 */
using System;

namespace Rt_Consts;

public class Consts
{
    public const string cSessionExpiredMessage = "access denied!";

    public const string cClientName = "Client";

    public const string cIdent_VaultGUID = "VaultGUID";

    public const string cIdent_VaultRevisionGUID = "VaultRevisionGUID";

    public const string cOptionsLoaded = "OptionsLoaded";

    /// <summary>
    /// cTC2ConfigGUID's value is TC2ConfigItem, with no GUID in it, while the next key keeps GUID
    /// in its value.
    /// </summary>
    public const string cTC2ConfigGUID = "TC2ConfigItem";
    public const string cTC2ConfigLastItemGUID = "TC2ConfigLastItemGUID";

    public const string cSearchScopeNotDefined = "Search Scope not defined";

    #region Flags for database request Get/Set mouse configuration options
    public const int cSetMouseConfigurationOptions = 1;
    public const int cGetMouseConfigurationOptions = 2;
    #endregion

    #region Client and server ids
    /// <summary>
    /// The four ids run from 1 to 4 with no gaps or repeats, and the client takes 1.
    /// </summary>
    public const int
         cClientId = 1,
         cPCBServerId = 2,
         cSCHServerId = 3,
         cDraftsmanServerId = 4;
    #endregion

    /// <summary>
    /// 8192 is 8 × 1024, as the 8k in the name says.
    /// </summary>
    public const int cParameterSize8k = 8192;

    #region
    public const string cFootprintParamName = "Footprint";
    public const string cIsDefaultFootprintParamName = "IsDefaultFootprint";
    public const string cFootprintIndexParamName = "FootprintIndex";
    public const string cFootprintPinMapAsStringParamName = "PinMapAsString";
    public const string cStepFileNameParamName = "StepFileName";
    // Return Result Text (dialog text in report)
    public const string cResultParamName = "Result";
    // Return Message Text (dialog message at right-click)
    public const string cMessageTextParamName = "MessageText";
    #endregion

    public const string cParamName_OpenedFrom = "OpenedFrom";
    public const string cParamName_StartTime = "StartTime";
    public const string cParamName_Tooltip = "Tooltip";

    // Address for direct navigation in DesignSpace
    public const string cHomeAddress = "DXP://Home";
    public const string cLicenseManagementAddress = "DXP://MyAccount";
    public const string cCreateLicenseAddress = "DXP://CreateLicense";
    public const string cExtensionsAndUpdatesAddress = "DXP://Extensions";

    public const int cMaxPath = 260;

    #region Constants for Micro Precision Builder
    public const int cOverrideInternalOptions = 97;
    #endregion
}
