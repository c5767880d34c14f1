/*
 * Gathers the fixed values used by the licensing and security code in one class: integer product
 * IDs, role and license codes, time factors, lease tags, capability names, setting section and key
 * names, dialog and error message templates, and GUID strings. It has no methods and no mutable
 * state. Every member except cSubscriptionLevelName is a const, and several time values are
 * derived from others at compile time. Message templates carry printf-style %s and %d placeholders
 * plus a %PRODUCTNAME% token, which callers fill in themselves, in the order each template
 * expects. The one static readonly dictionary is built once, on first use of the type, and maps
 * subscription levels to display names.
 */
namespace RT_Security
{
    /// <summary>
    /// All members are const or static, so they are read through the type name, as in Consts.cOk.
    /// C# copies const values into every assembly that uses them, so a changed value here only
    /// reaches other assemblies after they are rebuilt.
    /// </summary>
    public class Consts
    {
        /// <summary>
        /// Integer product identifiers whose numbers carry no meaning in this code, so they must be
        /// kept exactly as written. All eight across this group and the next are distinct, so a
        /// lookup keyed by them cannot collide.
        /// </summary>
        public const int cDesignExplorerID = 17424;
        public const int cDXPProductID = 17501;
        public const int cnVisageID = 17422;
        public const int cPCADID = 17428;
        public const int cCAMtasticID = 17426;
        public const int cNexarID = 17468;

        /// <summary>
        /// Second group of product identifiers, set apart by a blank line. They lie in the same
        /// numeric range as the group above and repeat none of its values.
        /// </summary>
        public const int cCylelorNexarId = 17530;
        public const int cPCADNexarID = 17538;

        /// <summary>
        /// Upper bound for a user count. It fits well inside int: sums of up to 2147 such counts
        /// stay in range (2147 × 999999 = 2146997853), while 2148 of them would pass int.MaxValue.
        /// </summary>
        public const int MAX_USER_COUNT = 999999;
        /// <summary>
        /// Server role codes 0, 1 and 2. These values overlap the license kind codes below (0
        /// appears in both, and 2 also appears in cNodeLocking), so an int only has meaning once
        /// its group is known. Comparing a role against a license kind would give false matches.
        /// </summary>
        public const int cLocalServerLicense = 0;
        public const int cPrimaryServerLicense = 1;
        public const int cSecondaryServerLicense = 2;

        /// <summary>
        /// License kind codes run from 0 to 3 without gaps, so any value outside 0..3 matches none
        /// of them.
        /// </summary>
        public const int cPrivateServerLicense = 0;
        public const int cTrialLicense = 1;
        public const int cStandaloneLicense = 2;
        public const int cOnDemandLicense = 3;

        /// <summary>
        /// Shares the value 2 with cStandaloneLicense and cSecondaryServerLicense, so it must be
        /// tested only in its own context.
        /// </summary>
        public const int cNodeLocking = 2;

        /// <summary>
        /// Base time factors. The derived values below are computed from them at compile time, so
        /// changing a base factor shifts every value built on it.
        /// </summary>
        public const int cMSecsPerSecs = 1000;
        public const int cSecsPerMin = 60;
        /// <summary>
        /// 1000 × 60 = 60000 milliseconds per minute.
        /// </summary>
        public const int cMSecsPerMin = cMSecsPerSecs * cSecsPerMin;
        public const int cHoursPerDay = 24;
        public const int cMinsPerHour = 60;
        /// <summary>
        /// 60 × 24 = 1440 minutes per day, the divisor for the auto-renew period below.
        /// </summary>
        public const int cMinsPerDay = cMinsPerHour * cHoursPerDay;
        /// <summary>
        /// Renew interval in whole minutes; cAutoRenewPeriod turns it into a fraction of a day.
        /// </summary>
        public const int cAutoRenewMinutes = 60;
        /// <summary>
        /// Converts minutes into a fraction of a day: 60 / 1440.0 = 0.041666…, which is one hour.
        /// The cast to double matters, because 60 / 1440 in integer arithmetic is 0 and the
        /// constant would then be zero. Adding this value to a date measured in days moves it
        /// forward by one hour.
        /// </summary>
        public const double cAutoRenewPeriod = cAutoRenewMinutes / (double)cMinsPerDay;
        /// <summary>
        /// Lease length in whole hours; cDefaultLeaseDuration derives the matching day fraction
        /// from it.
        /// </summary>
        public const int cDefaultLeaseDurationHours = 4;
        /// <summary>
        /// The same day-fraction conversion for the lease: 4 / 24.0 = 0.16666…, whereas integer
        /// division would yield 0. Setting cDefaultLeaseDurationHours to 6 would give 0.25.
        /// </summary>
        public const double cDefaultLeaseDuration = (cDefaultLeaseDurationHours / (double)cHoursPerDay);

        /// <summary>
        /// Upper-case lease kind tags. cLeaseKind_Standalone has the same text as
        /// cLicenseType_Standalone and cStandaloneModeCaption, so an ordinal string compare cannot
        /// tell these three apart.
        /// </summary>
        public const string cLeaseKind_Use = "USE";
        public const string cLeaseKind_Roam = "ROAM";
        public const string cLeaseKind_Standalone = "STANDALONE";

        // RT_DC globals
        public const string cDesignCapabilityGUID_Viewer = "2EA8EDFA-8E9C-4A09-9B4C-0BD4F7E82DDF";
        /// <summary>
        /// Capability name strings. Most hold the field name without its leading c, but not all:
        /// cDXP_StorageManager is "StorageManager", cCompiler_CHC is "CHC_Compiler",
        /// cCompiler_Unified is "Unified_Compiler" and cScriptingSystem_RunScript is "RunScript".
        /// Always take the text from the constant rather than building it from the identifier.
        /// </summary>
        public const string cDXP_Platform = "DXP_Platform";
        public const string cDXP_StorageManager = "StorageManager";
        public const string cSchematic_Viewer = "Schematic_Viewer";
        public const string cSchematic_SoftDesign_Editor = "Schematic_SoftDesign_Editor";
        public const string cSchematic_Editor = "Schematic_Editor";
        public const string cCylelor_Viewer = "Cylelor_Viewer";
        public const string cCylelor_Definer = "Cylelor_Definer";
        public const string cCylelor_Layout = "Cylelor_Layout";
        public const string cCylelor_Manufacturer = "Cylelor_Manufacturer";
        public const string cPCAD_Viewer = "PCAD_Viewer";
        public const string cPCAD_Definer = "PCAD_Definer";
        public const string cPCAD_Layout = "PCAD_Layout";
        public const string cPCAD_Manufacturer = "PCAD_Manufacturer";
        public const string cSitus = "Situs";
        public const string cCAM_Editor = "CAM_Editor";
        public const string cCAM_Viewer = "CAM_Viewer";
        public const string cSI_Schematic = "SI_Schematic";
        public const string cSI_Layout = "SI_Layout";
        public const string cSIM_Mixed = "SIM_Mixed";
        public const string cSIM_VHDL = "SIM_VHDL";
        public const string cFPGA_Synthesis = "FPGA_Synthesis";
        public const string cFPGA_Devices = "FPGA_Devices";
        public const string cFPGA_Viewer = "FPGA_Viewer";
        public const string cHard_Device_Jtag = "Hard_Device_Jtag";
        public const string cSoft_Device_Jtag = "Soft_Device_Jtag";
        public const string cProgrammable_Device_Control = "Programmable_Device_Control";
        public const string cProgrammable_Device_Flow = "Programmable_Device_Flow";
        /// <summary>
        /// Two short codes without an underscore, unlike the processor entries that follow.
        /// </summary>
        public const string cFMCU = "FMCU";
        public const string cDMCU = "DMCU";
        /// <summary>
        /// Every processor entry starts with the same tag and an underscore, but the remainder has
        /// one to three underscore-separated parts. For example, "MCU_TSK165" has two parts and
        /// "MCU_56K_DSP_Freescale" has four, so splitting on underscores does not give a fixed
        /// field count.
        /// </summary>
        public const string cMCU_TSK165 = "MCU_TSK165";
        public const string cMCU_TSK80 = "MCU_TSK80";
        public const string cMCU_TSK51 = "MCU_TSK51";
        public const string cMCU_TSK52 = "MCU_TSK52";
        public const string cMCU_TSK3000 = "MCU_TSK3000";
        public const string cMCU_MicroBlaze = "MCU_MicroBlaze";
        public const string cMCU_PowerPC_AMCC = "MCU_PowerPC_AMCC";
        public const string cMCU_PowerPC_Xilinx = "MCU_PowerPC_Xilinx";
        public const string cMCU_PowerPC_Freescale = "MCU_PowerPC_Freescale";
        public const string cMCU_PowerPC_IBM = "MCU_PowerPC_IBM";
        public const string cMCU_ARM_Sharp = "MCU_ARM_Sharp";
        public const string cMCU_ARM_Atmel = "MCU_ARM_Atmel";
        public const string cMCU_ARM_AnalogDevices = "MCU_ARM_AnalogDevices";
        public const string cMCU_ARM_OKI = "MCU_ARM_OKI";
        public const string cMCU_ARM_Philips = "MCU_ARM_Philips";
        public const string cMCU_ARM_STMicroelectronics = "MCU_ARM_STMicroelectronics";
        public const string cMCU_ARM_Samsung = "MCU_ARM_Samsung";
        public const string cMCU_CoreMP7 = "MCU_CoreMP7";
        public const string cMCU_MIPS_AMD = "MCU_MIPS_AMD";
        public const string cMCU_MIPS_Atmel = "MCU_MIPS_Atmel";
        public const string cMCU_MIPS_QuickLogic = "MCU_MIPS_QuickLogic";
        public const string cMCU_56K_DSP_Freescale = "MCU_56K_DSP_Freescale";
        public const string cMCU_68K_Freescale = "MCU_68K_Freescale";
        public const string cMCU_ColdFire_Freescale = "MCU_ColdFire_Freescale";
        public const string cMCU_DragonBall_Freescale = "MCU_DragonBall_Freescale";
        public const string cMCU_C166_Infineon = "MCU_C166_Infineon";
        public const string cMCU_TriCore_Infineon = "MCU_TriCore_Infineon";
        public const string cMCU_M16C_M32C_Renesas = "MCU_M16C_M32C_Renesas";
        public const string cMCU_R8C_Tiny_Renesas = "MCU_R8C_Tiny_Renesas";
        public const string cMCU_ST10_STMicroelectronics = "MCU_ST10_STMicroelectronics";
        public const string cMCU_PICMicro_Microchip = "MCU_PICMicro_Microchip";
        public const string cMCU_NIOSII = "MCU_NIOSII";
        /// <summary>
        /// The compiler entries put the qualifier first and "Compiler" last, the reverse of their
        /// field names.
        /// </summary>
        public const string cCompiler_CHC = "CHC_Compiler";
        public const string cCompiler_Unified = "Unified_Compiler";
        public const string cBOM_Editor = "BOM_Editor";
        public const string cBOM_Viewer = "BOM_Viewer";
        public const string cScriptingSystem_RunScript = "RunScript";
        /// <summary>
        /// These strings share one leading prefix. The three cADLevel entries are titles, and the
        /// entries after the blank line are each named for a single feature.
        /// </summary>
        public const string cAFS_OfflineCommentsInAD = "Melnotro_AFS_Promo_CommentsInAD";
        public const string cADLevel_Std_Title = "Melnotro_Designer_Std_Title";
        public const string cADLevel_Pro_Title = "Melnotro_Designer_Pro_Title";
        public const string cADLevel_Ent_Title = "Melnotro_Designer_Ent_Title";

        public const string cAD_DisableMultiboard = "Melnotro_Designer_No_Multiboard";
        public const string cAD_Harness = "Melnotro_Designer_Harness";
        /// <summary>
        /// Its text uses the same middle part as cAFS_OfflineCommentsInAD, not the one its cAD_
        /// neighbours use, so the cAD_ field prefix does not show which group the text belongs to.
        /// </summary>
        public const string cAD_Collaborative_Editing = "Melnotro_AFS_CollaborativeEdit";
        public const string cAD_Constraint_Manager = "Melnotro_Designer_Constraint_Manager";
        public const string cAD_3D_MID = "Melnotro_Designer_3D_MID";
        public const string cAD_Simulation_Stress_Analysis = "Melnotro_Designer_Simulation_Stress_Analysis";
        public const string cAD_PCB_Layout_Replication = "Melnotro_Designer_PCB_Layout_Replication";
        public const string cAD_PCB_Wirebonding = "Melnotro_Designer_PCB_Wirebonding";

        public const string cActivationFileExt = ".alf";
        /// <summary>
        /// Built at compile time from the extension plus a trailing "*" wildcard, so changing
        /// cActivationFileExt changes the mask with it.
        /// </summary>
        public const string cActivationFileMask = cActivationFileExt + "*";

        /// <summary>
        /// Holds "General", the same text as cGeneralSection further down; editing one without the
        /// other makes them differ.
        /// </summary>
        public const string cCDGeneralKey = "General";
        public const string cCDCompanyNameValue = "CompanyName";


        /// <summary>
        /// Fields ending in Section name groups; there are five, counting cRightsSection and
        /// cCRCSection below, and the other fields name entries. "Related Serial Numbers" contains
        /// spaces and must be matched as a whole string.
        /// </summary>
        public const string cCommonSection = "Common";
        public const string cRelatedSerialNumbersSection = "Related Serial Numbers";
        public const string cNodeSection = "Node";
        public const string cProductID = "ProductID";
        public const string cNodeDetailsID = "NodeDetailsID";
        public const string cProductName = "ProductName";
        public const string cExpiryDate = "ExpiryDate";
        public const string cLeaseExpiryTime = "LeaseExpiryTime";
        public const string cRightToUpgradeExpiryDate = "RightToUpgradeExpiryDate";
        public const string cSerialNumber = "SerialNumber";
        public const string cUserCount = "UserCount";
        public const string cServerType = "ServerType";
        public const string cLicenseServerType = "LicenseServerType";
        public const string cLicenseServerTypeEVS = "EVS";
        public const string cTransactorName = "TransactorName";
        public const string cLicenseUsage = "LicenseUsage";
        public const string cLicenseUsageId = "LicenseUsageId";
        /// <summary>
        /// cLicenseTypeKey holds "LicenseType", while cLicenseTypeId below holds "LicenseTypeId",
        /// so these are two distinct names. Likewise cTIDKey and cNeedNodeKey drop their Key suffix
        /// from the text.
        /// </summary>
        public const string cLicenseTypeKey = "LicenseType";
        public const string cTIDKey = "TID";
        public const string cNeedNodeKey = "NeedNode";
        public const string cActivationCode = "ActivationCode";
        public const string cTransactorID = "TransactorID";
        public const string cRightsSection = "Rights";
        public const string cDesignCapabilityId = "DesignCapabilityId";
        public const string cLicenseTypeId = "LicenseTypeId";
        public const string cFamilyName = "FamilyName";
        public const string cAutoName = "AutoName";
        public const string cGeoScopeId = "GeoScopeId";
        public const string cGeoScopeName = "GeoScopeName";
        public const string cCRCSection = "CRC";
        /// <summary>
        /// Status words whose text does not follow the identifier: cDepleted reads "No seats left"
        /// and cInvalidForThisBuild reads "Version not supported".
        /// </summary>
        public const string cExpired = "Expired";
        public const string cDepleted = "No seats left";
        public const string cConfiguring = "Configuring";
        public const string cAccessDenied = "Access denied";
        public const string cInvalid = "Invalid";
        public const string cInvalidForThisBuild = "Version not supported";
        public const string cOk = "OK";
        public const string cInfinite = "Infinite";

        /// <summary>
        /// Message templates use printf-style placeholders, %d for a number and %s for text, filled
        /// in order. These are not the {0} markers that string.Format reads, so string.Format
        /// leaves them untouched in the output. cLicenseDepleted needs two texts, the group first
        /// and then the product.
        /// </summary>
        public const string cLicenseNotFound = "License with serial number \"%d\" not found.";
        public const string cLicenseExpired = "License \"%s\" has expired.";
        public const string cLicenseDepleted = "License for group \"%s\", product \"%s\" is depleted.";
        public const string cUserCantUseThisLicense = "User \"%s\" cannot use product \"%s\".  Please ensure that user is assigned to the appropriate group.";
        /// <summary>
        /// %PRODUCTNAME% is a named token, separate from %s, and has to be replaced on its own. The
        /// @ prefix has no effect here because the text contains no backslashes.
        /// </summary>
        public const string cCaptionLicenseFailure = @"%PRODUCTNAME% License Failure";
        /// <summary>
        /// A bare template with one %s, so the caller's text passes through unchanged once filled.
        /// </summary>
        public const string cSelectLicenseFailed = "%s";
        public const string cNameAlreadyExists = "Name \"%s\" already exists.";

        /// <summary>
        /// The two file names differ only by the "Groups" part and share the .dat extension.
        /// </summary>
        public const string cSecurityData = "Security.dat";
        public const string cSecurityDataGroups = "SecurityGroups.dat";

        //DefaultDialogTextConsts
        public const string cAddUser = "Add User";
        public const string cEnterNewUserName = "Please enter new user name:";
        public const string cAddGroup = "Add Group";
        public const string cEnterNewGroupName = "Please enter new group name:";
        /// <summary>
        /// The \n inside the literal starts a new line in the shown message.
        /// </summary>
        public const string cInvalidNumber = "Invalid value.\nPlease enter a number greater than or equal to zero.";
        /// <summary>
        /// Takes %d, %d and %s in that order: the requested user count, the allowed count, then the
        /// product. For example, 12, 10 and a product name give "You have specified 12 users.  This
        /// license allows only 10 users." followed by the product line.
        /// </summary>
        public const string cInvalidAssignedLicenses = "You have specified %d users.  This license allows only %d users.\nProduct \"%s\".";
        public const string cWarningOverAllocated = "Warning: Over allocated";
        public const string cWarningUnderAllocated = "Warning: Under allocated";
        public const string cWarningInvalidGroupAllocation = "Warning: Invalid allocation";
        /// <summary>
        /// The over- and under-allocation texts each take two %d: first the seats allocated to
        /// groups, then the license's seat limit. For example, 7 and 5 fill the over-allocation
        /// case.
        /// </summary>
        public const string cOverAllocatedLicense = "You have over allocated this license with %d seats allocated to groups.\nThis license only allows %d seats to be in use at any time.";
        public const string cUnderAllocatedLicense = "You have under allocated this license with %d seats allocated to groups.\nThis license allows up to %d seats to be in use at any time.";
        public const string cInvalidGroupAllocation = "This license allows up to %d seats to be allocated to a group";
        public const string cInvalidLicenseData = "Invalid license data.";
        public const string cInvalidActivationFile = "Invalid license file.";
        /// <summary>
        /// The default group is a string but the default user is the single char '*'. Comparing the
        /// user with a string needs a char check or ToString, because char and string are different
        /// types.
        /// </summary>
        public const string cDefaultGroup = "All Users";
        public const char cDefaultUser = '*';
        public const string cLicenseInUseAndCannotBeDeleted = "License in use. Cannot be deleted.\nProduct \"%s\".";
        /// <summary>
        /// Three %s in order: user, group, product.
        /// </summary>
        public const string cUserInUseAndCannotBeDeletedFromGroup = "User \"%s\" in use. Cannot be deleted from \"%s\" group.\nProduct \"%s\"";
        public const string cUserInUseAndCannotBeDeleted = "User \"%s\" in use. Cannot be deleted.\nProduct \"%s\"";
        public const string cGroupInUseAndCannotBeDeleted = "Group \"%s\" in use. Cannot be deleted.\nProduct \"%s\"";
        /// <summary>
        /// The %d is the number of seats in use, which is the lowest value this prompt accepts.
        /// </summary>
        public const string cAssignedLessThenCheckedOut = "Assigned value is less than number of licenses currently in use.\nPlease specify a number equal to or greater than %d.";
        public const string cAreYouSureAboutDeletingProduct = "Delete \"%s\"?\nAll licenses which use this product will be deleted.";
        public const string cYouAreNotConnectedToServer = "You are not connected to a security server.";
        /// <summary>
        /// Three literals joined with +. Every part is constant, so the join happens at compile
        /// time and the result is still a const. The "15 minutes" is fixed text and is not derived
        /// from any timing constant in this class.
        /// </summary>
        public const string cPleaseRestoreConnection = "Please restore connection to security server.\n" +
                                                "If you do not restore the connection in 15 minutes, %PRODUCTNAME% may cease to function properly.  " +
                                                "It is recommended that you save your work now if the connection cannot be restored soon.";
        public const string cForceReleaseSeat = "You are about to release this seat currently in use on another computer. Do you want to continue?";
        public const string cForceReleased = "Your seat of a license has been released remotely. Please use another license to continue using %PRODUCTNAME%.";
        public const string cSignInFailedRenewLease = "Sign in failed. Please check your connection and sign in to access your license.";
        /// <summary>
        /// Joined at compile time like the one above. It contains %PRODUCTNAME% twice, so the
        /// replacement must change every occurrence, not only the first.
        /// </summary>
        public const string cPleaseRenewLease = "You will soon lose your seat of a license to use %PRODUCTNAME%.\n" +
                                                "If you do not reacquire a seat of the license, %PRODUCTNAME% will cease to function properly.  \n" +
                                                "It is recommended that you save your work now.";
        public const string cSignInToPortalToRenewLease = "Please sign in to the Melnotro Portal to use your license.";
        public const string cCannotRoamWithLicense = "You do not have permission to roam with this license.";

        public const string cCannotConvertLicenseToStandalone = "You do not have permission to convert this license to standalone.";

        /// <summary>
        /// Three %s in order: server name, address, port. The port is filled as text, not through
        /// %d.
        /// </summary>
        public const string cNetworkServerPresent = "Private license server with the same configuration already in network.\n(Server Name: \"%s\", Server Address: \"%s\", Server Port: \"%s\")";
        public const string cCantConnect = "Cannot Establish Connection to private license server";
        public const string cOperationCanceled = "Operation cancelled by user.";
        public const string cNotConnectedToNS = "You are not connected to a private license server.";
        public const string cNSNotSpecified = "Private license server is not specified.";
        /// <summary>
        /// Connection progress and status lines, each complete text with no placeholders.
        /// </summary>
        public const string cConectingToPrimaryNS = "Connecting to primary private license server...";
        public const string cConectingToSecondaryNS = "Connecting to secondary private license server...";
        public const string cOpenNSSetup = "Open Server Setup Dialog?";
        public const string cConnectionToPNSLostSecondaryAbsent = "Connection to primary private license server lost and secondary private license server is not specified.";
        public const string cNotConnected = "Not connected to private license server.";
        public const string cConnectedToPrimaryNS = "Connected to primary private license server.";
        public const string cConnectedToSecondaryNS = "Connected to secondary private license server.";
        public const string cConnectionFailed = "Attempts to connect to all servers have failed.";
        public const string cPleaseSpecifyPrimaryNS = "Please specify primary private license server.";
        /// <summary>
        /// The \n splits the message onto two lines.
        /// </summary>
        public const string cPleaseSpecifyPrimaryNSData = "Please specify primary private license server data.\nIt should not be empty.";
        public const string cPleaseSpecifyPrimaryNSPort = "Please specify primary private license server port.";
        public const string cPrimaryNSPortIsNotNumber = "Primary private license server port must be a number.";
        public const string cNotEnoughData = "Not enough data.";
        public const string cInvalidDataType = "Invalid data type.";
        public const string cSocketIsNotConnected = "Socket is not connected.";
        public const string cPleaseSpecifySecondaryNS = "Please specify secondary private license server or remove secondary private license server port.";
        public const string cPleaseSpecifySecondaryNSPort = "Please specify secondary private license server port or remove secondary private license server.";
        public const string cSecondaryNSPortIsNotNumber = "Secondary private license server port must be a number.";
        /// <summary>
        /// These differ in case from cStarted and cStopped below, so a case-sensitive compare
        /// treats them as different strings.
        /// </summary>
        public const string cStart = "Start";
        public const string cStop = "Stop";
        public const string cSpecifyPort = "Please specify port.";
        public const string cPortIsNotNumber = "Port must be a number.";
        /// <summary>
        /// Two literals joined at compile time, with \n between the sentences.
        /// </summary>
        public const string cWaitTimeout = "Client did not receive a reply from server.\n" +
                                            "Operation timed out.";
        /// <summary>
        /// In menu text, &amp; marks the following letter as the access key. That letter sits in
        /// the fixed text, so a name filled into %s does not change it.
        /// </summary>
        public const string cSpecificLicenseInfo = "\"%s\" &Information";
        public const string cLicenseInfo = "License &Information";
        public const string cRemoveSpecificLicense = "&Remove \"%s\"";
        public const string cRemoveLicense = "&Remove License";
        public const string cDuplicateGroup = "Group \"%s\" already exists.";
        public const string cDuplicateUser = "User \"%s\" already exists.";
        /// <summary>
        /// Each singular and plural pair keeps the same access letter (e, m, F), so switching
        /// between one and many selected items leaves the shortcut the same.
        /// </summary>
        public const string cRemoveUser = "R&emove User";
        public const string cRemoveUsers = "R&emove Users";
        public const string cRemoveGroup = "Re&move Group";
        public const string cRemoveGroups = "Re&move Groups";
        public const string cRemoveUserFromGroup = "Remove User &From Group";
        public const string cRemoveUsersFromGroup = "Remove Users &From Group";
        public const string cRemoveUsersFromGroups = "Remove Users &From Groups";
        public const string cThisAssignmentInUseNow = "This assignment is in use.";
        public const string cNameShouldntBeEmpty = "Name should not be empty.";
        /// <summary>
        /// Two %s: the current role, then the new one.
        /// </summary>
        public const string cChangeComputerRole = "Change computer role from \"%s\" to \"%s\"?";
        public const string cPrimaryDetails = "Primary Server Details";
        public const string cSecondaryDetails = "Secondary Server Details";
        public const string cConfigure = "Configure";
        public const string cStarted = "started";
        public const string cStopped = "stopped";
        public const string cPrimaryValue = "Primary";
        /// <summary>
        /// Setting names in which some pairs hold identical text. cServerKey and cServerValue are
        /// both "Network Server", and cSecondaryNSKey and cSecondaryNSValue are both "Secondary
        /// Network Server", so the Key/Value suffix does not appear in the text.
        /// </summary>
        public const string cServersKey = "Network Servers";
        public const string cServerKey = "Network Server";
        public const string cAutoStartValue = "AutoStart";
        public const string cAutoConnectValue = "Auto Connect";
        public const string cPortValue = "Port";
        public const string cSecondaryNSKey = "Secondary Network Server";
        public const string cServerValue = "Network Server";
        public const string cPrimaryNSValue = "Primary Network Server";
        public const string cPrimaryUseAddress = "Primary use address";
        public const string cSecondaryUseAddress = "Secondary use address";
        public const string cPrimaryNSPortValue = "Primary Network Server Port";
        public const string cSecondaryNSValue = "Secondary Network Server";
        public const string cSecondaryNSPortValue = "Secondary Network Server Port";
        public const string cEvsLmUrl = "EvsLmUrl";
        /// <summary>
        /// Holds "Server Type" with a space, a different string from cServerType's "ServerType".
        /// </summary>
        public const string cPlsServerType = "Server Type";
        public const string cEvsLmServer = "EvsLm";
        public const string cPrivateServer = "PrivateServer";
        public const string cUnknownServer = "Unknown";

        /// <summary>
        /// The only member that is not const, because a dictionary cannot be a compile-time
        /// constant; it is static readonly and built once, when the type is first used. Only the
        /// ReadOnlyDictionary wrapper is kept, so entries cannot be added, removed or changed
        /// afterwards. It maps the six listed levels to names, with slProfessional mapped to the
        /// short "Pro". Reading any other key through the indexer throws KeyNotFoundException,
        /// while TryGetValue returns false instead.
        /// </summary>
        public readonly static System.Collections.Generic.IReadOnlyDictionary<TSubscriptionLevel, string> cSubscriptionLevelName = new System.Collections.ObjectModel.ReadOnlyDictionary<TSubscriptionLevel, string>(new System.Collections.Generic.Dictionary<TSubscriptionLevel, string>() {
            { TSubscriptionLevel.slNone, "None"},
            { TSubscriptionLevel.slStandard, "Standard"},
            { TSubscriptionLevel.slProfessional, "Pro"},
            { TSubscriptionLevel.slEnterprise, "Enterprise"},
            { TSubscriptionLevel.slNEXUS, "NEXUS"},
            { TSubscriptionLevel.slELM, "ELM"}, });
        /// <summary>
        /// Setup dialog captions, followed by the general section name and the role key name.
        /// </summary>
        public const string cPrimaryServerSetupCaption = "Primary Server Setup";
        public const string cSecondaryServerSetupCaption = "Secondary Server Setup";
        public const string cGeneralSection = "General";
        public const string cSecurityRoleKey = "Security Role";

        public const string cNeedWriteAccess = "Write access to the security configuration files\r" +
                                                "is required to change licensing settings.";
        public const string cServerIsNotPrimary = "The server you are connecting to is not primary server.";
        public const string cServerIsNotSecondary = "The server you are connecting to is not a secondary server.";
        public const string cCantVerifyStatusOfThePrimaryServer = "Cannot verify the status of the primary server.\nPlease try again later.";
        public const string cCantVerifyStatusOfTheSecondaryServer = "Cannot verify the status of the secondary server.\nPlease try again later.";
        /// <summary>
        /// Both prefixes end in ": ", so a server's own message can be appended straight after.
        /// </summary>
        public const string cPrimaryServerAnswer = "Message from Primary Server: ";
        public const string cSecondaryServerAnswer = "Message from Secondary Server: ";
        public const string cPrimaryAndSecondaryServerTheSame = "Primary and Secondary servers are the same.";
        public const string cAbilityDisabledInTrial = "License configuration cannot be changed.";
        /// <summary>
        /// Two %s: the computer name, then the product.
        /// </summary>
        public const string cStandaloneLicenseUsed = "Your license is already used on computer \"%s\" using product \"%s\".";
        public const string cNetworkLicenseUsed = "Your private server license is already held by computer \"%s\" using product \"%s\".\nServer stopped and license disabled.";
        public const string cProbablyWrongServer = "Probably it is an old DXP 2002 server.";
        public const string cUnsupportedServerVersion = "This version of server is not supported.";
        public const string cServerIsTooOld = "This version of security server is too old. Client does not support it.";
        public const string cClientIsTooOld = "This version of Client is too old. Server does not support it.";
        /// <summary>
        /// Ends with \n, so any text appended after it starts on a new line.
        /// </summary>
        public const string cYouDontHaveRights = "You do not have the appropriate license to run this feature.\n" +
                                                    "You could have exceeded your user count or your license has expired.\n";
        public const string cSecurityError = "Security Error";
        public const string cCantLoadLicenseFromFile = "Failed to load license file.";
        public const string cNoSuchGroup = "No such group.";
        public const string cClientAlreadyAddedToThisGroup = "Client already added to group.";
        public const string cThisProductAlreadyExists = "This product already exists.";
        /// <summary>
        /// Six literals joined at compile time. The one %s is the license name, and the standalone
        /// "\n" parts leave blank lines between the paragraphs.
        /// </summary>
        public const string cAreYouReallyWantDeleteLicense = "Delete license \"%s\"? Cannot be undone.\n" +
                                                                "\n"+
                                                                "Information regarding your computer hardware such as media access control is required to dectivate license.\n" +
                                                                "Click on No if you do not wish to proceed.\n"+
                                                                "\n"+
                                                     "Internet connection is required to deactivate license.";
        /// <summary>
        /// One %d: the number of clients currently using the license.
        /// </summary>
        public const string cThisLicenseAreUsingBy = "This license is currently being used by %d client(s). Continue?";

        public const string cCantLoadSecuritySettings = "Cannot load security settings.";
        /// <summary>
        /// Two %s: the user, then the group that user is already in.
        /// </summary>
        public const string cUserAlreadyAssignedToAnotherGroup = "The user \"%s\" is already assigned to group \"%s\".";
        public const string cProductWasDeactivated = "Product \"%s\" has been deactivated.";
        public const string cLicenseUnderConfiguration = "License \"%s\" is currently being configured.\nPlease try again later.";
        public const string cAllFunctionalityWillBeDisabled = "You do not have a valid license to run %PRODUCTNAME%.";
        public const string cPrimaryServerSearch = "Primary Server Search";
        public const string cSecondaryServerSearch = "Secondary Server Search";

        public const string cServerWasStopped = "Server was stopped.";
        public const string cPrimaryServerIsNotPrimary = "The primary server you nominated is not a valid primary server.";
        /// <summary>
        /// One %s: the license name.
        /// </summary>
        public const string cTooManyEnvironmentChanges = "Machine settings have changed substantially for license \"%s\".  Please contact Melnotro.";

        public const string cPleaseSpecifyAccessCode = "Please enter activation code.";
        public const string cPleaseValidEmailAddress = "Please enter valid Email address.";
        /// <summary>
        /// The %s carries the underlying failure text, placed on the line after "Activation
        /// failed.".
        /// </summary>
        public const string cActivationFailed = "Activation failed.\n%s";
        public const string cActivatingLicense = "Activating license. Please wait...";
        public const string cValidatingActivationCode = "Validating activation code. Please wait...";
        public const string cActivationError = "Activation error.";
        public const string cLicenseIsNotActivated = "License is not activated. Please try again later.";
        /// <summary>
        /// Ends in ": " with no placeholder, so the reason is appended rather than substituted.
        /// </summary>
        public const string cDeactivationError = "Deactivation failed: ";

        public const string cPrimaryServerHasDifferentLicenses = "Primary and Secondary servers must have the same licenses.";
        /// <summary>
        /// Mixes %s for the product with %PRODUCTNAME%; the two are filled separately.
        /// </summary>
        public const string cCannotFindLicenseForProductToDeactivate = "Cannot find previous license for product \"%s\" to deactivate. %PRODUCTNAME% can search for it in the network and deactivate it.  Would you like to continue?";
        /// <summary>
        /// %s for the product, then %d for the allowed total user count.
        /// </summary>
        public const string cMaxClientCountInNewLicenseLessThenInCurrent = "The user count for new license for product \"%s\" is less than that of the current license.  Please ensure that the total user count of all group assignments does not exceed %d.";
        public const string cProgramCannotFindLicenseDeactivateManually = "%PRODUCTNAME% is unable to find license for product \"%s\" to deactivate. Please deactivate it manually.  New license can be activated only if old license is deactivated.";
        public const string cCantStartSecurity = "Cannot start security server.";
        public const string cSecurityInitTimeout = "Initialization timeout.";
        public const string cActivationErrorPleaseTryAgainLater = "Activation internal error. Please try again later or contact your local Melnotro sales representative.";
        /// <summary>
        /// Two %s: the current license type, then the new one.
        /// </summary>
        public const string cAreYonWouldLikeChangeMode = "Change license type from %s to %s?";
        public const string cWaitingCaption = "Waiting...";
        public const string cSelectNetworkModeCaption = @"License Type";
        public const string cFirstTimeSettingLicenseMode = "%PRODUCTNAME% licensing has not been setup.\nPlease select license type to add:";
        /// <summary>
        /// "STANDALONE" in capitals matches cLeaseKind_Standalone and cLicenseType_Standalone
        /// exactly, whereas "Network" is mixed case.
        /// </summary>
        public const string cStandaloneModeCaption = "STANDALONE";
        public const string cNetworkModeCaption = "Network";
        public const string cProgramSoonWillStopWork = "You do not have valid license to run %PRODUCTNAME% and it will shortly cease to function.";
        public const string cInvalidSecurityRole = "Internal Error: Invalid security role.";

        public const string cYouCannotUseStandaloneLicense = "Invalid network license.";
        public const string cYouCannotUseNetworkLicense = "Invalid Standalone license.";
        public const string cSelectLicenseCaption = @"Choose license";
        public const string cNeedWriteAccessToApplicationData = "Security server needs write access to 'Documents and Settings' folder.";
        public const string cLicenseSetupChanged = @"The following will shortly cease to function due to a change in your license(s):";
        /// <summary>
        /// Three forms for zero, one and many licenses; only the last takes a number, through %d.
        /// </summary>
        public const string cUsingNoLicense = "You are not using any license.";
        public const string cUsingOneLicense = "You are using one license.";
        public const string cUsingMultipleLicenses = "You are using %d licenses.";
        public const string cNeedMAC = "You need a network card to activate license";

        public const string cInternalSecurityError = "Internal security error.";
        public const string cLicenseExpiredSelectAnother = "License has expired.";
        /// <summary>
        /// One literal split across two source lines.
        /// </summary>
        public const string cYouDontHaveLicenses =
                                "You are not using a valid license to run %PRODUCTNAME%. Please use a license.";

        /// <summary>
        /// Two literals joined at compile time. The Info variant below keeps only the first
        /// sentence.
        /// </summary>
        public const string cYourLicenseHasBeenDeactivated =
                                   "Your license to run %PRODUCTNAME% has expired or been deactivated. " +
                                   "Please use a license to continue working.";

        public const string cYourLicenseHasBeenDeactivatedInfo =
                                   "Your license to run %PRODUCTNAME% has expired or been deactivated.";

        public const string cIncompleteLicenseeDetails = "Please enter required fields.";
        /// <summary>
        /// The \n puts the closing notice on its own line; %PRODUCTNAME% appears once.
        /// </summary>
        public const string cProgramWillTerminated = "You do not have a valid license to run %PRODUCTNAME%.\nApplication will be closed.";


        /// <summary>
        /// Three %s in order: source path, destination path, error message. The template itself
        /// wraps both paths in quotes.
        /// </summary>
        public const string cCannotCopyLicenseFile = "%PRODUCTNAME% cannot copy license file.\nSource file: \n\"%s\"\nDestination file:\n\"%s\"\nError message:\n%s.";
        /// <summary>
        /// Two %s: the file name, then the error message.
        /// </summary>
        public const string cCannotDeleteLicenseFile = "%PRODUCTNAME% cannot delete license file.\nFile name is\n\"%s\"\nError message:\n%s.";
        public const string cConfirmDeleteOldLicenses = "Are you sure you want to delete these licenses? This operation cannot be undone.";
        public const string cLicenseIncompatible = "The license is not compatible with this version of %PRODUCTNAME%. You many need to upgrade your license.";

        /// <summary>
        /// Display names for the license types; the standalone one is upper case, like the lease
        /// kind tag.
        /// </summary>
        public const string cLicenseType_PrivateServer = "Private Server";
        public const string cLicenseType_OnDemand = "On Demand";
        public const string cLicenseType_Standalone = "STANDALONE";

        /// <summary>
        /// License usage identifiers stored as upper-case GUID text with hyphens and no braces.
        /// Guid.ToString() produces lower case, so comparing a Guid's text with these needs a
        /// case-insensitive compare, or parsing both with Guid.Parse. The values are fixed data and
        /// must be kept exactly as written.
        /// </summary>
        public const string cLicenseUsageEvaluationId = "3C4E7870-020F-4FD2-9DAB-0C124EC67BB9";
        public const string cLicenseUsageCommercialId = "9BB27702-B2B4-471B-A7B2-E53185FEB91C";
        public const string cLicenseUsageCommercialTrialId = "AA513AFA-5A80-44F4-AB30-5600484A8297";
        public const string cLicenseUsageInternalId = "09566466-04EE-4138-B611-56B78A15162B";
        public const string cLicenseUsageAcademicId = "FCC66433-E8D8-4FF7-9719-9CDB5E070836";
        public const string cLicenseUsageStudentId = "85F6E07B-D736-4656-B3C1-6B349B41DFC4";
        public const string cLicenseTrainingCertificationId = "F6EF32EF-00AA-43E3-BEA1-71C8A9C02168";
        public const string cLicenseUsageFieldApplicationEngineerId = "AEE450A7-3A82-47F2-B223-E9E419978C4F";
        public const string cLicenseUsageI3ProgramChinaId = "72E0F819-B9DD-4C3D-8A2B-01D55B68BCAE";
        public const string cLicenseUsageCyleLioartnerId = "06BE2BBF-8F81-40A4-925F-58EE1CDBB750";
        public const string cLicenseUsageViewerId = "4301147A-67B6-44E4-9868-E70E12E8F93C";
        public const string cLicenseUsageNotApplicableId = "09AA49EF-5BD7-4C5B-9828-5D97D7FE324D";


        /// <summary>
        /// A verbatim string const; as with every const here, its text is copied into callers at
        /// compile time.
        /// </summary>
        public const string cURL_RenewSubscription = @"http://www.eda-vendor.example/products/designer/subscription";
    }
}
//  EOF
