namespace Rt_EDMS
{
    /// <summary>
    /// Host enum TConfigItemType: the kinds of server configuration items the configuration
    /// manager lists (IDMS_ConfigurationManager.ConfigurationItemList), named as the template
    /// manager's providers call them.
    /// </summary>
    public enum TConfigItemType : int
    {
        EDMS_CT_CM_TEMPLATE = 0,
        EDMS_CT_CM_PROJECT_BASIC = 1,
        tCIType_BOMTemplate = 2,
        ITEM_CONFIGURATIONS = 3,
        ITEM_HARNESS_SCHEMATIC_TEMPLATE = 4,
        ITEM_HARNESS_DRAWING_TEMPLATE = 5
    }
}
