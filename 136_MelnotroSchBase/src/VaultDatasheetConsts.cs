/*
 * Parameter name strings for vault datasheet links. The two ComponentLink names are composite
 * format strings whose {0} is filled by string.Format, so an argument of 1 yields
 * "ComponentLink1URL".
 */
namespace Melnotro.Sch.Base;

public static class VaultDatasheetConsts
{
    public const string CComponentLinkUrlParameter = @"ComponentLink{0}URL";
    public const string CComponentLinkDescriptionParameter = @"ComponentLink{0}Description";
    public const string CComponentItemGUID = @"ComponentItemGUID";
    public const string CItemGUID = @"ItemGUID";
    public const string CVaultGUID = @"VaultGUID";
    public const string CCaption = @"Caption";
    public const string CFileName = @"FileName";
}
