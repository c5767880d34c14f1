/*
 * Property names for installation-level analytics context. Several mirror IAnalyticsService
 * properties, such as MCADType, MCADVersion, IsOnPermServer and PdmName, with an MCAD_ prefix
 * added.
 */
namespace Melnotro.Designer.Mechatronic.Contracts.Analitycs;

public static class InstallationProperties
{
    public const string MCADType = "MCAD_Type";
    public const string MCADVersion = "MCAD_Version";
    public const string MCADCoDesignerVersion = "MCAD_CoDesigner_Version";
    public const string MCADIsOnPermServer = "MCAD_IsOnPermServer";
    public const string MCADIsMelnotroUser = "MCAD_IsMelnotroUser";
    public const string MCADPdmName = "MCAD_PdmName";
    public const string MCADOrganization = "MCAD_Organization";
    public const string UserId = "UserId";
}
